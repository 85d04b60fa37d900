/*
 * Shows the banner and selection-screen ads on entry, and loads MainMenuSceneName when Escape is
 * pressed.
 */
using UnityEngine;

public class SelectionScreenBackHandler : MonoBehaviour {

	public string MainMenuSceneName = "MainMenu";
	// Use this for initialization
	void Start () 
	{
		AdInitializer.ShowBannerView();
		AdInitializer.ShowSelectionScreenEntredAd();
	}
	
	void Update () 
	{
	
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Debug.Log("selectionscene Back1 ");
			Application.LoadLevel(MainMenuSceneName);
			Debug.Log("selectionscene Back 2");
		}
	}
}
