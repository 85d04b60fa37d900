/*
 * Runs the rating prompt. Start slows time to 0.1, and every button ends in DoneRating, which
 * restores normal time and destroys the dialogue. The buttons tell RatingSystem to stop or restart
 * its reminders according to Type.
 */
using UnityEngine;

public class RatingDialogueHandler : MonoBehaviour {

	public RatingDialogueType Type;

	void Start () {

		Time.timeScale = 0.1f;
	}

	void OnDestroy()
	{
		MonoBehaviour.print("Script was destroyed");
		// Also restores time when the dialogue is destroyed some other way, such as a scene
		// change.
		DoneRating();
	}


	public void DoneRating()
	{
		Time.timeScale = 1f;
		Destroy(this.gameObject);
	}

	public void RateButtonPressed()
	{
		
		AdInitializer.RateUsButtonPress();

		DoneRating();
		if(Type == RatingDialogueType.DayBased)
		{
			RatingSystem.Instance.StopDayBasedRatingRemindMeLatter();
		}
		if(Type == RatingDialogueType.LaunchCountBased)
		{
			RatingSystem.Instance.StopLaunchCountRemindMeLatter();
		}
		
		// Set only when the player chooses to rate; Not Now just stops the current reminder.
		PlayerPrefs.SetInt("RatingSystemDisabled",1);
	}
	
	public void NotNowButtonPressed()
	{
		
		DoneRating();
		if(Type == RatingDialogueType.DayBased)
		{
			RatingSystem.Instance.StopDayBasedRatingRemindMeLatter();
		}
		if(Type == RatingDialogueType.LaunchCountBased)
		{
			RatingSystem.Instance.StopLaunchCountRemindMeLatter();
		}
	}

	public void RemindMeLatterButtonPressed()
	{
		
		if(Type == RatingDialogueType.LaunchCountBased)
		{
			RatingSystem.Instance.StartLaunchCountRemindMeLatter();
		}
		if(Type == RatingDialogueType.DayBased)
		{
			RatingSystem.Instance.StartDayBasedRatingRemindMeLatter();
		}
		// An event-based prompt restarts both the launch-count and the day-based reminders.
		if(Type == RatingDialogueType.EventBaseds)
		{
			RatingSystem.Instance.StartLaunchCountRemindMeLatter();
			RatingSystem.Instance.StartDayBasedRatingRemindMeLatter();
		}
		DoneRating();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
