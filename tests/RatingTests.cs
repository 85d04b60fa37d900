/*
 * Tests the rating prompts: launch-count and event dialogues, rating, remind-me-later and
 * disabling. It also checks the main menu's link buttons and that coins survive a store visit.
 */
using UnityEngine;
using Xunit;

public class RatingTests : GameTest
{
    [Fact]
    public void ALaunchCountReachingTheLimitShowsTheLaunchCountDialogueUnlessRatingIsDisabled()
    {
        // A launch count of 5 reaches the limit, so the dialogue opens and the count is reset to
        // 0.
        PlayerPrefs.SetInt("LaunchedCount", 5);
        Load("MainMenu");
        Assert.Equal(RatingDialogueType.LaunchCountBased, Find<RatingDialogueHandler>().Type);
        Assert.Equal(0, PlayerPrefs.GetInt("LaunchedCount"));

        PlayerPrefs.SetInt("LaunchedCount", 5);
        // With rating disabled, the same count opens no dialogue after a relaunch.
        PlayerPrefs.SetInt("RatingSystemDisabled", 1);
        Launch();
        Load("MainMenu");
        Assert.Null(Find<RatingDialogueHandler>());
    }

    [Fact]
    public void AnEventReachingItsLimitShowsTheEventDialogue()
    {
        Load("MainMenu");
        // Four GameFail events stay under the limit, and the fifth opens the event dialogue and
        // resets its counter.
        for (int i = 0; i < 4; i++) RatingSystem.Instance.EventDidOccur("GameFail");
        Assert.Null(Find<RatingDialogueHandler>());

        RatingSystem.Instance.EventDidOccur("GameFail");
        Assert.Equal(RatingDialogueType.EventBaseds, Find<RatingDialogueHandler>().Type);
        Assert.Equal(0, PlayerPrefs.GetInt("GameFail"));
    }

    [Fact]
    public void RateOpensTheStorePageAndDisablesThePrompts()
    {
        PlayerPrefs.SetInt("LaunchedCount", 5);
        Load("MainMenu");
        // The open dialogue slows time to 0.1.
        Assert.Equal(0.1f, Time.timeScale);

        Find<RatingDialogueHandler>().RateButtonPressed();
        // The frame lets the dialogue close and time return to 1.
        Host.Frame();

        Assert.Equal(1, Count("[OpenURL] https://play.google.com/store/apps/details?id=" + AdInitializer.GetbundleIdentifier()));
        Assert.Null(Find<RatingDialogueHandler>());
        Assert.Equal(1f, Time.timeScale);
        // After rating, even five GameFail events open no dialogue.
        for (int i = 0; i < 5; i++) RatingSystem.Instance.EventDidOccur("GameFail");
        Assert.Null(Find<RatingDialogueHandler>());
    }

    [Theory]
    [InlineData(RatingDialogueType.LaunchCountBased, 1, 0)]
    [InlineData(RatingDialogueType.DayBased, 0, 1)]
    [InlineData(RatingDialogueType.EventBaseds, 1, 1)]
    public void RemindMeLaterStartsTheRemindersOfItsType(RatingDialogueType type, int launchReminder, int dayReminder)
    {
        PlayerPrefs.SetInt("LaunchedCount", 5);
        Load("MainMenu");
        RatingDialogueHandler dialogue = Find<RatingDialogueHandler>();
        // The type is overridden after the dialogue opens, so only the button's handling of the
        // type is tested.
        dialogue.Type = type;

        dialogue.RemindMeLatterButtonPressed();

        Assert.Equal(launchReminder, PlayerPrefs.GetInt("LaunchCountRemindMeLatterStarted"));
        Assert.Equal(dayReminder, PlayerPrefs.GetInt("DayBasedRatingRemindMeLatterStarted"));
        Assert.Null(Find<RatingDialogueHandler>());
    }

    [Fact]
    public void MainMenuButtonsOpenTheirPages()
    {
        Load("MainMenu");
        MainMenuButtons buttons = Find<MainMenuButtons>();

        buttons.MoreAppsButtonClick();
        buttons.MoreAppsCBButtonClick();
        buttons.openThisURL("https://example.org/");

        Assert.Equal(1, Count("[OpenURL] " + AdInitializer.MORE_APPS_URL_MASH));
        Assert.Equal(1, Count("[Chartboost] showing more apps at Default"));
        Assert.Equal(1, Count("[OpenURL] https://example.org/"));
    }

    [Fact]
    public void CoinsSurviveTheStoreAndItsVisitIsLogged()
    {
        PlayerPrefs.SetInt("TotalCoins", 700);
        Open("Store");
        Assert.Equal(700, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(1, Count("[Text Coins] 700"));
        // The store logs its visit to Flurry with the bundle version.
        Assert.Equal(1, Count("[Flurry] event Store Scene v " + AdInitializer.GetbundleVersion()));
    }
}
