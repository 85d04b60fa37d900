using UnityEngine;
using System;

[Serializable]
public class RandomCardTier   {
	
	public int[] ProductIds;
	public int[] Diamonds;
	public int[] Coins;
	
	public int TierId;
	
	public void Init()
	{
		
	}

	/// <summary>
	/// Picks product, coins or diamonds with equal chance; Range with ints excludes the upper bound
	/// 3.
	/// </summary>
	public string GiveRandomGift()
	{

		int huinToGive = UnityEngine.Random.Range(0,3);


		string giftName = string.Empty;
		if(huinToGive == 0)
		{
			// The chosen list must not be empty or the index throws.
			int pId = UnityEngine.Random.Range(0,ProductIds.Length);
			int val1 = ProductIds[pId];
			// Requires a ProductsPurchaseHandler in the scene, and each id must index its Products
			// array.
			ProductsPurchaseHandler Purchase = GameObject.FindObjectOfType<ProductsPurchaseHandler>().GetComponent<ProductsPurchaseHandler>();
			ProductInfo Info = Purchase.Products[val1];

			// A gifted product counts as a purchase even for an already owned non-consumable.
			Info.UpdatePurchase();
			giftName = "Congratulations You Have Recieved " + Info.ProductName;
		}
		if(huinToGive == 1)
		{
			int CoinVal = UnityEngine.Random.Range(0,Coins.Length);
			int val1 = Coins[CoinVal];

			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + val1);

			giftName =  "Congratulations You Have Recieved " + val1 + " Coins";

		}
		if(huinToGive == 2)
		{
			int DiamondVal = UnityEngine.Random.Range(0,Diamonds.Length);
			int val1 = Diamonds[DiamondVal];
			PlayerPrefs.SetInt("TotalDiamonds",PlayerPrefs.GetInt("TotalDiamonds") + val1);

			
			giftName =  "Congratulations You Have Recieved " + val1 + " Diamonds";
		}
		Debug.Log(giftName);
		return giftName;
	}
}
