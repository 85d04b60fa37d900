using UnityEngine;
using UnityEngine.UI;

public class CoinsDiamondsDisplayCount : MonoBehaviour {
	public Text CoinsCountDisplay;
	public Text DiamondsCountDisplay;

	// Use this for initialization
	void Start () {
		// Every time this component starts, TotalCoins is reset to 0 in PlayerPrefs. TotalDiamonds
		// is left as it is.
		PlayerPrefs.SetInt("TotalCoins", 0);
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
