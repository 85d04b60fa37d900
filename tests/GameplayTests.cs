/*
 * Tests the gameplay scene's pause, complete, fail, next-level, gift card and tutorial flows
 * through GameplayScreensHandler and related components. Play sets the selected level and the
 * unlocked count before opening Gameplay by way of the main menu, so that the scene starts with
 * those values and with ads running.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests : GameTest
{
    /// <summary>
    /// The prefs must be set before Open, because the scene reads them when it loads.
    /// </summary>
    GameplayScreensHandler Play(int selected, int unlocked)
    {
        PlayerPrefs.SetInt("SelectedLevel", selected);
        PlayerPrefs.SetInt("UnlockedLevelsCount", unlocked);
        Open("Gameplay");
        return Find<GameplayScreensHandler>();
    }

    [Fact]
    public void PauseAndResume()
    {
        GameplayScreensHandler screens = Play(0, 1);
        screens.PauseButtonPressed();
        Assert.True(screens.PauseScreen.activeSelf);
        // Pausing slows time to 0.01 rather than stopping it.
        Assert.Equal(0.01f, Time.timeScale);
        Assert.Equal(1, Count("Get Ad Type GamePause"));

        screens.ResumeButtonPressed();
        Assert.False(screens.PauseScreen.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Theory]
    [InlineData(0, 1, 2)]
    [InlineData(0, 3, 3)]
    [InlineData(9, 10, 10)]
    public void CompletingTheNewestLevelUnlocksTheNextOnce(int selected, int unlocked, int after)
    {
        GameplayScreensHandler screens = Play(selected, unlocked);
        // With the card turned off, completion goes straight to the complete screen.
        screens.GiveCardOnLevelComplete = false;

        screens.LevelDidCompletedNonStatic();
        // A second completion neither unlocks again nor asks for another GameComplete ad.
        screens.LevelDidCompletedNonStatic();

        Assert.True(screens.GCScreen.activeSelf);
        Assert.Equal(after, PlayerPrefs.GetInt("UnlockedLevelsCount"));
        Assert.Equal(1, Count("Get Ad Type GameComplete"));
    }

    [Fact]
    public void TheCardScreenComesBeforeTheCompleteScreen()
    {
        GameplayScreensHandler screens = Play(0, 1);
        screens.LevelDidCompletedNonStatic();
        // The card screen appears only after a frame.
        Host.Frame();
        Assert.True(screens.RandomCardScreen.activeSelf);
        Assert.False(screens.GCScreen.activeSelf);
        // The unlock waits until the gift message is dismissed.
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevelsCount"));

        RandomCardGiftGenerator gift = Find<RandomCardGiftGenerator>();
        gift.GiveRandomGiftFromTier(0);
        Assert.True(gift.DoneButton.activeSelf);
        Assert.All(gift.Buttons, b => Assert.False(b.activeSelf));
        gift.GiftMessage();
        Assert.False(screens.RandomCardScreen.activeSelf);
        Assert.True(screens.GCScreen.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevelsCount"));
    }

    [Fact]
    public void FailShowsTheFailScreen()
    {
        GameplayScreensHandler screens = Play(0, 1);
        screens.LevelDidFailedNonStatic();
        Assert.True(screens.GFScreen.activeSelf);
        Assert.Equal(0.01f, Time.timeScale);
        Assert.Equal(1, Count("Get Ad Type GameFail"));
    }

    [Theory]
    [InlineData(3, 4)]
    [InlineData(9, 9)]
    public void NextLevelStopsAtTheLast(int selected, int next)
    {
        Play(selected, 10).NextLevelButtonPressed();
        // Settle runs the scene reload, so Gameplay is loaded twice in total.
        Host.Settle();
        Assert.Equal(next, PlayerPrefs.GetInt("SelectedLevel"));
        Assert.Equal(2, Count("[Scene] Gameplay loaded"));
    }

    [Fact]
    public void AGiftCreditsWhatItsTextSays()
    {
        GameplayScreensHandler screens = Play(5, 6);
        screens.LevelDidCompletedNonStatic();
        Host.Frame();
        RandomCardGiftGenerator gift = Find<RandomCardGiftGenerator>();
        RandomCardTier tier = gift.Tiers[1];
        ProductInfo[] products = Find<ProductsPurchaseHandler>().Products;
        bool coins = false, diamonds = false, product = false;
        // Draws are random, and 60 tier-1 draws are relied on to produce coins, diamonds and a
        // product at least once each.
        for (int i = 0; i < 60; i++)
        {
            int totalCoins = PlayerPrefs.GetInt("TotalCoins"), totalDiamonds = PlayerPrefs.GetInt("TotalDiamonds");
            int[] counts = products.Select(p => PlayerPrefs.GetInt("Product" + p.ProductId)).ToArray();
            gift.GiveRandomGiftFromTier(1);
            string[] words = gift.CardResultShowText.text.Split(' ');
            string last = words[words.Length - 1];
            // Only one currency changes per draw, so the sum of both deltas is the amount won.
            int won = PlayerPrefs.GetInt("TotalCoins") - totalCoins + PlayerPrefs.GetInt("TotalDiamonds") - totalDiamonds;
            if (last == "Coins") { coins = true; Assert.Contains(won, tier.Coins); Assert.Equal(totalDiamonds, PlayerPrefs.GetInt("TotalDiamonds")); }
            else if (last == "Diamonds") { diamonds = true; Assert.Contains(won, tier.Diamonds); Assert.Equal(totalCoins, PlayerPrefs.GetInt("TotalCoins")); }
            else
            {
                product = true;
                Assert.Equal(0, won);
                // A product card names its product at the end of the text, and exactly one product
                // must match.
                ProductInfo p = products.Single(x => gift.CardResultShowText.text.EndsWith(x.ProductName));
                Assert.Equal(counts[p.ProductId] + 1, PlayerPrefs.GetInt("Product" + p.ProductId));
            }
            if (last == "Coins" || last == "Diamonds") Assert.Equal(won.ToString(), words[words.Length - 2]);
        }
        Assert.True(coins && diamonds && product);

        gift.GiveRandomGiftWithSelectedLevel();
        // That makes 60 from the loop and one from the selected-level call, so selected level 5
        // draws from tier 1.
        Assert.Equal(61, Count("Tier 1"));
    }

    [Fact]
    public void TutorialHintsShowInTurn()
    {
        Play(0, 1);
        TutotialManager tutorial = Find<TutotialManager>();
        GameObject first = tutorial.Tutorial[0].HelpGO, second = tutorial.Tutorial[1].HelpGO;
        Assert.False(first.activeSelf);
        // The first hint appears after about one second.
        Host.Advance(1.1f);
        Assert.True(first.activeSelf);

        // Completing hint 1 before hint 0 does not advance the tutorial.
        tutorial.TutorialHelpDidCompleted(1);
        Assert.Equal(0, PlayerPrefs.GetInt("HelpToShow"));
        tutorial.TutorialHelpDidCompleted(0);
        Assert.False(first.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("HelpToShow"));
        // The second hint appears between 1.5 and 2.1 seconds after the first is completed.
        Host.Advance(1.5f);
        Assert.False(second.activeSelf);
        Host.Advance(0.6f);
        Assert.True(second.activeSelf);
    }

    [Fact]
    public void ADisabledTutorialHidesItsParent()
    {
        // A scene holding only a TutorialUI parent with no hints shows that such a tutorial hides
        // its parent on load.
        Host.Scene("Tutorial", () =>
        {
            GameObject parent = new GameObject("TutorialUI");
            parent.AddComponent<TutotialManager>().TutorialUIParent = parent;
        });
        Load("Tutorial");
        Assert.False(Host.FindAny("TutorialUI").activeSelf);
    }
}
