/*
 * Runs a scripted session through Program.Run and checks that it unlocks level two and reaches the
 * complete screen. An unknown object or command is logged, and the script carries on.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ExampleTests : GameTest
{
    [Fact]
    public void CommandsPlayFromTheSplashToACompletedFirstLevel()
    {
        Program.Run(new StringReader(string.Join("\n",
            "wait 2",
            "click MainMenu StartButtonPressed",
            "click LevelSelection LevelDidSelected 0",
            "click LevelSelection NextButtonPressed",
            "click GameplayScreens LevelDidCompletedNonStatic",
            "click RandomCardScreen GiveRandomGiftWithSelectedLevel",
            "click RandomCardScreen GiftMessage",
            "click Nowhere Nothing",
            "jump")));

        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevelsCount"));
        Assert.True(Find<GameplayScreensHandler>().GCScreen.activeSelf);
        // Bad lines are reported once each and do not stop the commands before them.
        Assert.Equal(1, Count("No object Nowhere"));
        Assert.Equal(1, Count("Unknown command: jump"));
    }
}
