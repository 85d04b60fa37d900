/*
 * Holds one game moment's ad settings, a serializable record that the settings can fill, and picks
 * which network to show there. RefreshAdvertisementRandomRangeLimits turns each entry's Percentage
 * into a back-to-back [start, end) slice. It must run before GetRandomAdTypeShownThisTime rolls a
 * number across the total. A per-event skip counter in PlayerPrefs can suppress most calls.
 */
using System;

using UnityEngine;

public enum AdvertisementEventType
{
    GameplayStart,
    GamePause,
    GameComplete,
    GameFail,
    PlayButtonPress,
    MainMenu,
    AppStart,
    GameStart,
    GameResume,
    GameplayHome,
    MainMenuExitDialogue,
    GameplayExitDialogue,
    InAppSucess,
    BackToMainMenu,
    LevelStart,
    LevelComplete,
    LevelFail,
    PausedGame,
    ResumedGame,
    GiveMeCoinsScene,
    CharacterSelectionScene,
    AbilitySelectionScene,
    OtherGameSelect,
    StoreScene,
    SelectionScene,
    Default
};

[Serializable]
public class AdvertisementEvent
{
    public string RawName;
    public AdvertisementEventType DefinedName;
    public AdvertisementInfo[] Advertisements;
    public Int32 MaximumPercentage;
    public int SkipCount;

    /// <summary>
    /// Lays the entries end to end. For example, percentages 50, 30 and 20 give [0,50), [50,80) and
    /// [80,100), with MaximumPercentage set to 100. An empty array throws on the final line.
    /// </summary>
    public void RefreshAdvertisementRandomRangeLimits()
    {
        Int32 _tempStart = 0;
        for (int i = 0; i < Advertisements.Length; i++)
        {
            Advertisements[i].RandomRangeStart = _tempStart;
            Advertisements[i].RandomRangeEnd = Advertisements[i].RandomRangeStart + Advertisements[i].Percentage;
            _tempStart = Advertisements[i].RandomRangeEnd;
        }
        MaximumPercentage = Advertisements[Advertisements.Length - 1].RandomRangeEnd;
    }

    public AdvertisementType GetRandomAdTypeShownThisTime()
    {
        //Skip Logic
        string skipLogicString;
        int skipCount;
        // With SkipCount N, the stored counter goes 1 to N and then resets to 0, and an ad is
        // rolled only on the reset call. For example, N = 2 returns NONE twice and then rolls, so
        // an ad can appear on every third call, starting with the third.
        if (SkipCount != 0)
        {
            skipLogicString = DefinedName.ToString() + "SkipCount";
            skipCount = PlayerPrefs.GetInt(skipLogicString);
            skipCount = skipCount + 1;
            if (skipCount > SkipCount)
            {
                skipCount = 0;
                Debug.Log("Have To Skip Ad " + (SkipCount - skipCount) + " Times");
            }
            PlayerPrefs.SetInt(skipLogicString, skipCount);
            if (skipCount != 0)
            {
                return AdvertisementType.NONE;
            }
        }
        
        //Generate A Random Number And Show A Random Ad....
        Int32 _tempPercentage = UnityEngine.Random.Range(0,MaximumPercentage);
        // Range excludes MaximumPercentage, so every roll lands in exactly one slice. Entries with
        // 0 percent get empty slices and are never picked.
        for (int i = 0; i < Advertisements.Length; i++)
        {
            if (_tempPercentage >= Advertisements[i].RandomRangeStart && _tempPercentage < Advertisements[i].RandomRangeEnd)
            {
                Debug.Log("Random Number Was " + _tempPercentage + " And Generating Ad " + Advertisements[i].Type);
                return Advertisements[i].Type;
            }
        }
        // Reached when the total is 0 or the ranges were never refreshed.
        return AdvertisementType.NONE;
    }
}
