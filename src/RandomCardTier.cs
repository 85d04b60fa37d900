/*
 * Describes one gift tier as pools of product indices, diamond amounts and coin amounts.
 * GiveRandomGift picks one of the three kinds with equal chance, picks an entry from that pool and
 * applies it to the saved totals or the product's purchase count. It returns the text shown to the
 * player.
 */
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

	public string GiveRandomGift()
	{

		// The integer Range excludes its upper bound, so giftType is 0, 1 or 2.
		int giftType = UnityEngine.Random.Range(0,3);


		string giftName = string.Empty;
		if(giftType == 0)
		{
			int productIndex = UnityEngine.Random.Range(0,ProductIds.Length);
			// Treated as an index into ProductsPurchaseHandler.Products, which matches ProductId
			// because that handler sets ProductId to the array index.
			int productId = ProductIds[productIndex];
			ProductsPurchaseHandler Purchase = GameObject.FindObjectOfType<ProductsPurchaseHandler>().GetComponent<ProductsPurchaseHandler>();
			ProductInfo Info = Purchase.Products[productId];

			// Grants the product through UpdatePurchase, with no price or CanPurchase check, so an
			// owned non-consumable's count still rises.
			Info.UpdatePurchase();
			giftName = "Congratulations You Have Recieved " + Info.ProductName;
		}
		if(giftType == 1)
		{
			int coinIndex = UnityEngine.Random.Range(0,Coins.Length);
			int coins = Coins[coinIndex];

			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + coins);

			giftName =  "Congratulations You Have Recieved " + coins + " Coins";

		}
		if(giftType == 2)
		{
			int diamondIndex = UnityEngine.Random.Range(0,Diamonds.Length);
			int diamonds = Diamonds[diamondIndex];
			PlayerPrefs.SetInt("TotalDiamonds",PlayerPrefs.GetInt("TotalDiamonds") + diamonds);

			
			giftName =  "Congratulations You Have Recieved " + diamonds + " Diamonds";
		}
		Debug.Log(giftName);
		return giftName;
	}
}
