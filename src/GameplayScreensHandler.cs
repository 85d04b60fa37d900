/*
 * Drives the gameplay overlay screens (pause, level complete, level fail, random card gift) and
 * the end-of-level buttons. Start sets the static Instance and finds any unassigned screens by
 * name and hides them, so the static completion and failure calls depend on it having run. A
 * completed level either opens the card screen, which returns through GiftDidGivenNonStatic, or
 * goes straight to the complete screen, which saves level progress to PlayerPrefs.
 */
using UnityEngine;

public class GameplayScreensHandler : MonoBehaviour {

	public GameObject PauseScreen;
	public GameObject GCScreen; // Games complete screen
	public GameObject GFScreen; // Games Fail screen
	public GameObject RandomCardScreen;

	public static GameplayScreensHandler Instance;

	/// <summary>
	/// When true, LevelDidCompleted opens RandomCardScreen and the complete screen waits for
	/// GiftDidGivenNonStatic.
	/// </summary>
	public bool GiveCardOnLevelComplete = false;

	

	void Start () {


		Instance = this;
		
		if(PauseScreen == null)
		{
			PauseScreen = GameObject.Find("PauseScreen");
		}
		if(GCScreen == null)
		{
			GCScreen = GameObject.Find("GameCompleteScreen");
		}
		if(GFScreen == null)
		{
			GFScreen = GameObject.Find("GameFailScreen");
		}
		if(GCScreen != null)
		{
			GCScreen.SetActive(false);
		}
		if(PauseScreen != null)
		{
			PauseScreen.SetActive(false);
		}

		if(GFScreen != null)
		{
			GFScreen.SetActive(false);
		}
	}

	public void PauseButtonPressed()
	{
		// Slows game time to one percent rather than zero; the activeSelf check stops repeated
		// presses from showing the pause ad again.
		Time.timeScale = 0.01f;
		if(!PauseScreen.activeSelf)
		{
			PauseScreen.SetActive(true);
			AdInitializer.ShowGamePausedAdd();
		}
	}

	public void ResumeButtonPressed()
	{
		Time.timeScale = 1f;
		if(PauseScreen.activeSelf)
		{
			PauseScreen.SetActive(false);
		}
	}

	public static void LevelDidCompleted()
	{
		Time.timeScale = 0.01f;
		if(Instance.GiveCardOnLevelComplete)
		{
			Instance.RandomCardScreen.SetActive(true);
		}
		else
		{
			ShowLevelCompleteScreen();
		}
	}
	public static void ShowLevelCompleteScreen()
	{
		if(!Instance.GCScreen.activeSelf)
		{
			// Increase Level Count

			int unlockedLevelsCount = PlayerPrefs.GetInt("UnlockedLevelsCount");
			int selectedLevel = PlayerPrefs.GetInt("SelectedLevel");
			int totalLevels = PlayerPrefs.GetInt("TotalLevels");

			// Unlocks one more level only when the newest unlocked level was finished and a later
			// one exists: UnlockedLevelsCount 3, SelectedLevel 2, TotalLevels 10 gives 4;
			// replaying level 0 or finishing level 9 of 10 changes nothing.
			if(selectedLevel +1 == unlockedLevelsCount && selectedLevel +1 < totalLevels)
			{
				PlayerPrefs.SetInt("UnlockedLevelsCount",unlockedLevelsCount + 1);
			}


			// End Increase

			Instance.GCScreen.SetActive(true);
			AdInitializer.ShowGameCompleteScreenAdd();
		}
	}
	public void LevelDidCompletedNonStatic()
	{
		LevelDidCompleted();
	}

	public void GiftDidGivenNonStatic()
	{
		Debug.Log("Gift Did Given Non Static");
		RandomCardScreen.SetActive(false);
		ShowLevelCompleteScreen();
	}
	public void LevelDidFailedNonStatic()
	{
		LevelDidFailed();
	}

	public static void LevelDidFailed()
	{
		if(!Instance.GFScreen.activeSelf)
		{
			Instance.GFScreen.SetActive(true);
			Time.timeScale = 0.01f;
			AdInitializer.ShowGameFaillScreenAdd();
		}
	}

	public void RestartButtonPressed()
	{
		Time.timeScale = 1f;
		MASHApplication.LoadLevel("Gameplay");
	}
	public void HomeButtonPressed()
	{
		Time.timeScale = 1f;
		MASHApplication.LoadLevel("LevelSelection");
		AdInitializer.ShowBackToMainMenuScreenAdd();
	}
	public void NextLevelButtonPressed()
	{
		int selectedLevel = PlayerPrefs.GetInt("SelectedLevel");
		int totalLevels = PlayerPrefs.GetInt("TotalLevels");

		// SelectedLevel is zero-based, so on the last level the same level is reloaded.
		if(selectedLevel < totalLevels -1)
		{
			PlayerPrefs.SetInt("SelectedLevel",selectedLevel + 1);
		}

		RestartButtonPressed();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
