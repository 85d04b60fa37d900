/*
 * Describes one store product and keeps its purchase count in PlayerPrefs under "Product" plus
 * ProductId, so ProductId 3 uses "Product3". Init loads the count, and the Try methods check the
 * price against the saved coin or diamond balance and CanPurchase, then record the purchase and
 * deduct the balance. RefreshUI writes name, count and prices to the linked ProductUI only when
 * DoesContainsUI is set.
 */
using UnityEngine;
using System;

[Serializable]
public class ProductInfo  {

	public int ProductId;
	public string ProductName;
	public bool Consumeable;
	public int PurchasedCount;
	public bool PurchaseWithCoins;
	public bool PurchaseWithDiamonds;
	public int PriceInCoins;
	public int PriceInDiamonds;
	public ProductUI Product;
	public bool DoesContainsUI = false;

	public void Init()
	{
		Debug.Log("Counstructor");
		string pid = "Product" + ProductId;
		PurchasedCount = PlayerPrefs.GetInt(pid);

		RefreshUI();
	}

	public bool TryPurchaseWithCoins()
	{
		int totalCoins = PlayerPrefs.GetInt("TotalCoins");
		Debug.Log("Trying To Purchase " + ProductId + " Price  " + PriceInCoins +  " Total Coins " + totalCoins);
		if(!PurchaseWithCoins)
		{
			Debug.Log("Out 1");
			return false;
		}

		// Coin check: PriceInCoins 50 with 40 TotalCoins returns false and changes nothing.
		if(PriceInCoins > totalCoins)
		{
			Debug.Log("Out 2");
			return false;
		}

		if(!CanPurchase())
		{
			Debug.Log("Out 3");
			return false;
		}


		UpdatePurchase();


		// Reads the balance again after UpdatePurchase and subtracts, so 120 coins minus a 50
		// price stores 70.
		PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") - PriceInCoins);
		
		RatingSystem.Instance.EventDidOccur("AnyCoinPurchase");
		return true;
	}
	
	public bool TryPurchaseWithDiamonds()
	{
		Debug.Log("Trying To Purchase " + ProductId + " Price  " + PriceInDiamonds);
		if(!PurchaseWithDiamonds)
		{
			Debug.Log("Out 1");
			return false;
		}

		int totalDiamonds = PlayerPrefs.GetInt("TotalDiamonds");
		if(PriceInDiamonds > totalDiamonds)
		{
			Debug.Log("Out 2");
			return false;
		}


		if(!CanPurchase())
		{
			Debug.Log("Out 3");
			return false;
		}


		// Unlike the coin path, diamonds are deducted before the count is raised, and no rating
		// event is sent.
		PlayerPrefs.SetInt("TotalDiamonds",PlayerPrefs.GetInt("TotalDiamonds") - PriceInDiamonds);
		UpdatePurchase();
		return true;
	}

	public void UpdatePurchase()
	{
		string pid = "Product" + ProductId;
		// Raises the count and refreshes the UI before saving; it does no price or CanPurchase
		// check, so callers handle that.
		PurchasedCount ++;
		RefreshUI();
		PlayerPrefs.SetInt(pid,PurchasedCount);
		Debug.Log("Updating Product " + pid + PlayerPrefs.GetInt(pid));
	}

	public void RefreshUI()
	{
		if(!DoesContainsUI)
		{
			return;
		}


		Product.Name.text = ProductName;
		if(Consumeable)
		{
			Product.ConsumablePurchasedCount.text = PurchasedCount.ToString();
			if (Product.NonConsumableLockedImage != null)
			{
				Product.NonConsumableLockedImage.SetActive(false);
			}
			if (Product.NonConsumablePurchasedImage != null)
			{
				Product.NonConsumablePurchasedImage.SetActive(false);
			}
		}else
		{
			if(Product.ConsumablePurchasedCount != null)
			{
				Product.ConsumablePurchasedCount.gameObject.SetActive(false);
			}
			// Non-consumables show the purchased image once the count is nonzero and have no count
			// label.
			if(PurchasedCount != 0)
			{
				Product.NonConsumableLockedImage.SetActive(false);
				Product.NonConsumablePurchasedImage.SetActive(true);
			}else
			{
				Product.NonConsumablePurchasedImage.SetActive(false);
			}
		}


		// Price labels for currencies the product can't be bought with are hidden, not left blank.
		if(PurchaseWithCoins)
		{
			Product.PriceInCoins.text = PriceInCoins.ToString();
		}else
		{
			if(Product.PriceInCoins != null)
			{
				Product.PriceInCoins.gameObject.SetActive(false);
			}
		}
		if(PurchaseWithDiamonds)
		{
			Product.PriceInDiamonds.text = PriceInDiamonds.ToString();
		}else
		{
			if(Product.PriceInDiamonds != null)
			{
				Product.PriceInDiamonds.gameObject.SetActive(false);
			}	
		}
	}
	
	public bool CanPurchase()
	{
	
		// Consumables can be bought any number of times; non-consumables only while the count is
		// 0.
		if(!Consumeable)
		{
			if(PurchasedCount != 0)
			{
				Debug.Log("Non-Consumable Already Purchased, Cannot Purchase More");
				return false;
			}
		}

		return true;
	}
}
