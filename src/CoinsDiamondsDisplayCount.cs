using UnityEngine;
using UnityEngine.UI;

public class CoinsDiamondsDisplayCount : MonoBehaviour {
	public Text CoinsCountDisplay;
	public Text DiamondsCountDisplay;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Null checks let the component drive only one of the two labels.
		if (CoinsCountDisplay != null) {
			CoinsCountDisplay.text = PlayerPrefs.GetInt("TotalCoins").ToString ();
				}
		
		if (DiamondsCountDisplay != null) {
			DiamondsCountDisplay.text = PlayerPrefs.GetInt("TotalDiamonds").ToString ();
				}
		
	}
}
