/*
 * Drives scenes through the test host and checks their effects through PlayerPrefs, found
 * components and logged output lines. Each test opens or loads a scene and calls the same entry
 * points the UI would. Where work is deferred it settles the host, then asserts on time scale,
 * button states, banner calls and Android bridge calls. Show activates an object that may be
 * inactive and settles, so dialogues can be tested after they appear.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneTests : GameTest
{
    /// <summary>
    /// Settling right after activation lets the following asserts see its effects, such as the
    /// paused time scale in the exit dialogue tests.
    /// </summary>
    static void Show(string name) { Host.FindAny(name).SetActive(true); Host.Settle(); }

    [Fact]
    public void LoadLevelGoesThroughTheLoadingScene()
    {
        // LoadLevel does not go straight to the target: the log must show the loading scene loaded
        // directly before Store, on consecutive lines joined by the platform newline.
        MASHApplication.LoadLevel("Store");
        Host.Settle();
        Assert.Contains("[Scene] MASHInGameLoading loaded" + Environment.NewLine + "[Scene] Store loaded", Output.ToString());
        Assert.NotNull(Find<StoreSceneHandler>());
    }

    [Fact]
    public void SingletonsFoundThroughInstanceBeforeTheirAwakeSurviveTheNextLoad()
    {
        // All three components are created and Instance is read inside the scene setup, before
        // their Awake has had a chance to run, and both singletons must still exist after Store
        // replaces this scene.
        Host.Scene("Singletons", () =>
        {
            new GameObject("UnitySingleton").AddComponent<UnitySingleton>();
            new GameObject("RatingSystem").AddComponent<RatingSystem>();
            new GameObject("Test").AddComponent<UnitySingletonGetTest>().GetInstance();
            Assert.NotNull(RatingSystem.Instance);
        });
        Load("Singletons");
        Load("Store");
        Assert.NotNull(Find<UnitySingleton>());
        Assert.NotNull(Find<RatingSystem>());
        // After two scene loads LaunchedCount is still 1.
        Assert.Equal(1, PlayerPrefs.GetInt("LaunchedCount"));
    }

    [Theory]
    [InlineData(3, 3)]
    [InlineData(0, 1)]
    public void LevelSelectionUnlocksTheStoredCountAndLocksTheRest(int stored, int unlocked)
    {
        // With stored 3, buttons 0 to 2 are interactable and 3 to 9 show their lock; with stored 0
        // the first level is still unlocked and the stored count is rewritten to 1.
        PlayerPrefs.SetInt("UnlockedLevelsCount", stored);
        Open("LevelSelection");
        GameObject[] buttons = Find<SelectionSceneButtons>().LevelButtons;
        Assert.Equal(10, buttons.Length);
        for (int i = 0; i < buttons.Length; i++)
        {
            Assert.Equal(i < unlocked, buttons[i].GetComponent<Button>().interactable);
            Assert.Equal(i >= unlocked, buttons[i].GetComponent<LevelSelectionButton>().Lock.activeSelf);
        }
        Assert.Equal(unlocked, PlayerPrefs.GetInt("UnlockedLevelsCount"));
    }

    [Fact]
    public void ASelectedLevelAndNextStartThatLevel()
    {
        Open("LevelSelection");
        // Selecting index 4 and pressing Next stores 4 as SelectedLevel, and the LevelNo text
        // reads Level 4 once, so the index passes through unchanged.
        Find<SelectionSceneButtons>().LevelDidSelected(4);
        Find<SelectionSceneButtons>().NextButtonPressed();
        Host.Settle();
        Assert.Equal(4, PlayerPrefs.GetInt("SelectedLevel"));
        Assert.Equal(1, Count("[Text LevelNo] Level 4"));
    }

    [Fact]
    public void BackKeysAndBanners()
    {
        // Escape means something different per scene: back to the main menu from Store and
        // LevelSelection, but the Android exit bridge from Gameplay. The banner shown in Store is
        // hidden once Gameplay loads.
        Open("Store");
        Assert.Equal(1, Count("[AdMob] showing banner YOUR_ADMOB_BANNER_AD_UNIT_ID"));
        Host.PressKey(KeyCode.Escape);
        Assert.NotNull(Find<MainMenuButtons>());

        Load("Gameplay");
        Assert.Equal(1, Count("[AdMob] hiding banner YOUR_ADMOB_BANNER_AD_UNIT_ID"));
        Host.PressKey(KeyCode.Escape);
        Assert.Equal(1, Count("[Android] org.roid.sharp.ILBridge.exit(com.unity3d.player.UnityPlayer.currentActivity)"));

        Load("LevelSelection");
        Host.PressKey(KeyCode.Escape);
        Assert.NotNull(Find<MainMenuButtons>());
    }

    [Fact]
    public void AFailedAdMobBannerShowsTheAppLovinBanner()
    {
        // With AdMob forced to return no fill, the main menu falls back to an AppLovin banner.
        GoogleMobileAds.Api.AdRequest.NoFill = true;
        Load("MainMenu");
        Assert.Equal(1, Count("[AppLovin] showing banner"));
    }

    [Theory]
    [InlineData("MainMenu", "MainMenuExitDialogue")]
    [InlineData("Gameplay", "GameplayExitDialogue")]
    public void ExitDialoguesPauseAndNoResumes(string scene, string adEvent)
    {
        Open(scene);
        // Showing the dialogue sets the time scale to 0 and requests the scene-specific ad event
        // once.
        Show("ExitDialogue");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(1, Count("Get Ad Type " + adEvent));

        // RequireReceiver makes the call fail if nothing on the object handles the message; No
        // restores time scale 1 and removes the dialogue.
        GameObject.Find("ExitDialogue").SendMessage("ExitGameplayNoPressed", SendMessageOptions.RequireReceiver);
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Host.FindAny("ExitDialogue"));
    }

    [Fact]
    public void YesOnTheGameplayExitDialogueGoesToTheMainMenu()
    {
        Open("Gameplay");
        Show("ExitDialogue");
        // Yes also resets the time scale to 1 before leaving, and logs the GameplayHome ad event.
        Find<ExitButtonGameplayHandler>().ExitGameplayYesPressed();
        Host.Settle();
        Assert.Equal(1f, Time.timeScale);
        Assert.NotNull(Find<MainMenuButtons>());
        Assert.Equal(1, Count("Get Ad Type GameplayHome"));
    }

    [Fact]
    public void TheSoundButtonSwitchesTheMusicAndItsLabels()
    {
        Load("MainMenu");
        // The rate-us handler acts as the sound toggle: the first click sets CloseSound to 1,
        // starts bgm.mp3 and writes one text to the shadow label; the second sets 2, stops
        // playback and writes the other text to the main label.
        Find<MainMenuButtons>().RateUsButtonClick();
        Assert.Equal(1, PlayerPrefs.GetInt("CloseSound"));
        Assert.Equal(1, Count("[Android] org.roid.util.MediaSwitcher.play(com.unity3d.player.UnityPlayer.currentActivity, bgm.mp3)"));
        Assert.Equal(1, Count("[Text Rate Us Shadow] 音乐：开"));

        Find<MainMenuButtons>().RateUsButtonClick();
        Assert.Equal(2, PlayerPrefs.GetInt("CloseSound"));
        Assert.Equal(1, Count("[Android] org.roid.util.MediaSwitcher.stop()"));
        Assert.Equal(1, Count("[Text Rate Us Label] 音乐：关"));
    }

    [Fact]
    public void TheAdsTestSceneRollsEveryEventAndShowsARewardedVideo()
    {
        Load("MainMenu");
        Find<MainMenuHandler>().LoadAdsTestSceneWithLoadingScreen();
        Host.Settle();
        Find<AdvertisementSettingsReadTest>().ShowAllAds();
        // Splitting on the marker yields one more piece than occurrences, so 4 rolls give 5
        // pieces.
        Assert.Equal(4, Output.ToString().Split("Random Number Was").Length - 1);

        // ClickGUI returns true when a GUI button with that caption was found and clicked; the
        // reward is then logged once.
        Assert.True(Host.ClickGUI("Show Ad"));
        Assert.Equal(1, Count("Incentivize User"));
    }
}
