/*
 * Exercises the product purchase scene and the in-app purchase callbacks, reading results from
 * PlayerPrefs counters and logged UI text. A coin or diamond purchase either deducts the price and
 * raises the product's owned count, or logs an Out code and leaves balances unchanged. The
 * callbacks on AdInitializer credit fixed packs, disable ads for later scenes and unlock all
 * levels.
 */
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
    [Fact]
    public void BuyingWithCoinsTakesThePriceAndCountsThePurchase()
    {
        PlayerPrefs.SetInt("TotalCoins", 6000);
        Open("ProductPurchase");
        ProductsPurchaseHandler shop = Find<ProductsPurchaseHandler>();

        // 6000 coins minus the 5000 price of product 0 leaves 1000 and an owned count of 1; a
        // second attempt with only 1000 logs Out 2 and changes nothing.
        shop.PurchaseProductWithCoinsWithProductId(0);
        Assert.Equal(1000, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Product0"));
        Assert.Equal(1, Count("[Text Extra Life Count] 1"));

        shop.PurchaseProductWithCoinsWithProductId(0);
        Assert.Equal(1, Count("Out 2"));
        // Product 1 shows no coin price, and buying it with coins logs Out 1 without charging
        // anything.
        shop.PurchaseProductWithCoinsWithProductId(1);
        Assert.Equal(1, Count("Out 1"));
        Assert.Equal(1000, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Product0"));
        Assert.Equal(0, PlayerPrefs.GetInt("Product1"));
    }

    [Fact]
    public void ANonConsumableIsBoughtWithDiamondsOnce()
    {
        PlayerPrefs.SetInt("TotalDiamonds", 120);
        Open("ProductPurchase");
        ProductInfo car = Find<ProductsPurchaseHandler>().Products[1];
        Assert.True(car.Product.NonConsumableLockedImage.activeSelf);

        // 120 diamonds minus the car's 50 leave 70, and the locked image swaps for the purchased
        // one.
        Find<ProductsPurchaseHandler>().PurchaseProductWithDiamondsWithProductId(1);
        Assert.Equal(70, PlayerPrefs.GetInt("TotalDiamonds"));
        Assert.False(car.Product.NonConsumableLockedImage.activeSelf);
        Assert.True(car.Product.NonConsumablePurchasedImage.activeSelf);

        // The repeat is refused with Out 3 even though 70 still covers 50, so ownership, not
        // balance, blocks it.
        Find<ProductsPurchaseHandler>().PurchaseProductWithDiamondsWithProductId(1);
        Assert.Equal(1, Count("Out 3"));
        Assert.Equal(70, PlayerPrefs.GetInt("TotalDiamonds"));
        Assert.Equal(1, PlayerPrefs.GetInt("Product1"));
    }

    [Fact]
    public void ProductsShowTheirNamesPricesAndOnlyTheirLabels()
    {
        Open("ProductPurchase");
        ProductUI car = Find<ProductsPurchaseHandler>().Products[1].Product;
        Assert.Equal(1, Count("[Text Extra Life Name] Extra Life"));
        Assert.Equal(1, Count("[Text Extra Life Coins] 5000"));
        Assert.Equal(1, Count("[Text Extra Life Diamonds] 5"));
        Assert.Equal(1, Count("[Text Golden Car Diamonds] 50"));
        // The non-consumable car hides its coin price, its count and its purchased image until it
        // is bought.
        Assert.False(car.PriceInCoins.gameObject.activeSelf);
        Assert.False(car.ConsumablePurchasedCount.gameObject.activeSelf);
        Assert.False(car.NonConsumablePurchasedImage.activeSelf);
    }

    [Fact]
    public void PurchasesCreditTheirPacksRemoveAdsAndUnlockLevels()
    {
        Load("MainMenu");
        AdInitializer.PurchaseCoinsOne();
        AdInitializer.PurchaseCoinsTwo();
        AdInitializer.PurchaseCoinsThree();
        AdInitializer.PurchaseCoinsFour();
        AdInitializer.PurchaseCoinsFive();
        AdInitializer.PurchaseDiamondsOne();
        AdInitializer.PurchaseDiamondsTwo();
        AdInitializer.PurchaseDiamondsThree();
        AdInitializer.PurchaseDiamondsFour();
        AdInitializer.PurchaseDiamondsFive();
        // Together the ten pack callbacks leave 5330000 coins and 175 diamonds.
        Assert.Equal(5330000, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(175, PlayerPrefs.GetInt("TotalDiamonds"));

        // DisableAllAds sets RemoveAds and hides the current banner, and the flag keeps Store from
        // showing one later.
        AdInitializer.DisableAllAds();
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        Assert.Equal(1, Count("[AdMob] hiding banner YOUR_ADMOB_BANNER_AD_UNIT_ID"));
        Load("Store");
        Assert.Equal(0, Count("[AdMob] showing banner YOUR_ADMOB_BANNER_AD_UNIT_ID"));

        AdInitializer.UnlockAllLevels();
        // UnlockAllLevels stores 10, matching the ten level buttons.
        Assert.Equal(10, PlayerPrefs.GetInt("UnlockedLevelsCount"));
    }
}
