/*
 * Owns the product list. Start sets each ProductId to its array index and loads it, so reordering
 * Products changes which PlayerPrefs key each product uses.
 */
using UnityEngine;

public class ProductsPurchaseHandler : MonoBehaviour {

	public ProductInfo[]  Products;
	void Start () {
	
		for(int i = 0; i< Products.Length; i++)
		{
			Products[i].ProductId = i;
			Products[i].Init();
		}
	}

	public void PurchaseProductWithCoinsWithProductId(int ind)
	{
		// Only the element whose index equals ind is tried; an out-of-range ind does nothing and
		// the result is discarded.
		for(int i = 0; i< Products.Length; i++)
		{
			if(ind == i)
			{
				Products[i].TryPurchaseWithCoins();
			}
		}
	}
	
	public void PurchaseProductWithDiamondsWithProductId(int ind)
	{
		for(int i = 0; i< Products.Length; i++)
		{
			if(ind == i)
			{
				Products[i].TryPurchaseWithDiamonds();
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
