/*
 * Holds the UI references ProductInfo.RefreshUI writes to; null entries are skipped where
 * RefreshUI checks for them.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProductUI : MonoBehaviour {

	public Text PriceInCoins;
	public Text PriceInDiamonds;
	public Text Name;
	public Text ConsumablePurchasedCount;
	public GameObject NonConsumableLockedImage;
	public GameObject NonConsumablePurchasedImage;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
