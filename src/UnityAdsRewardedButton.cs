/*
 * Draws an on-screen button whose label tracks ad readiness; clicking it requests an incentivized
 * ad and logs when the callback reports success.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsRewardedButton : MonoBehaviour
{
	public string zoneId;
	private static System.Action<bool> mv;

	public int rewardQty = 250;

	void Start()
	{
	}

	void OnGUI()
	{
		if (string.IsNullOrEmpty(this.zoneId)) 
		{
			this.zoneId = null;
		}

		Rect rect = new Rect (10f, 10f, 250f, 200f);
		// OnGUI runs on every GUI event, so this label is recomputed from the current readiness
		// each time.
		string text = (!Advertisement.IsReady(this.zoneId)) ? "Waiting..." : "Show Ad";

		if (GUI.Button(rect, text))
		{
			AdInitializer.ShowUnityAdIncentivized (delegate (bool result) 
				{
					if (result)
					{
						Debug.Log("Incentivize User");
					}
				}
			);
		}
	}
}
