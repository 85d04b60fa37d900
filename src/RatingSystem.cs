/*
 * Decides at startup whether to show a rating dialogue and counts named in-game events that can
 * show it later, keeping all counters, flags and timestamps in PlayerPrefs so they survive
 * restarts. Awake does the launch bookkeeping once, for the persistent instance. It derives the
 * hours since the last launch and since the day-based timer started, increments the launch count,
 * then calls TestLaunchConditions, which may reset whichever counter fired. The Start/Stop
 * RemindMeLatter methods set flags that make TestLaunchConditions use the larger reminder
 * thresholds instead of the first limits.
 */
using UnityEngine;
using System;

public class RatingSystem : MonoBehaviour
{

	/// <summary>
	/// Each entry pairs a name passed to EventDidOccur with the number of occurrences needed before
	/// the dialogue shows.
	/// </summary>
	public RateEvent[] RatingEvents;
	[HideInInspector]
	public float HoursSinceLastLaunch;
	[HideInInspector]
	public float HoursSinceDayBasedRatingStarted; 
	[HideInInspector]
	public int LaunchCount;
	
	private static RatingSystem instance;
	/// <summary>
	/// Hours since DayBasedRatingTimeStart needed by the day test while its reminder flag is 0;
	/// OnLaunchDayReminder applies when the flag is 1.
	/// </summary>
	public int OnLaunchDayLimit = 4;
	public int OnLaunchDayReminder = 6;
	
	/// <summary>
	/// Launch counts used the same way as the day limits: the limit while the launch reminder flag
	/// is 0, the reminder value while it is 1.
	/// </summary>
	public int OnLaunchLaunchLimit = 6;
	public int OnLaunchLaunchReminder = 12;

	
	public GameObject	RatingDialoguePrefab;
	[HideInInspector]
	public GameObject	RatingDialogueInstance;
	/// <summary>
	/// AND needs both the day and launch tests to pass, OR needs either.
	/// </summary>
	public ConditionType LaunchConditionType = ConditionType.OR;
	

	/// <summary>
	/// Returns the stored component, else one found in the scene, else a new GameObject given this
	/// component.
	/// </summary>
	public static RatingSystem Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<RatingSystem>();
				if (instance == null)
				{
					// Create GameObject
					GameObject container = new GameObject();
					container.name = typeof(RatingSystem).Name;
					instance = container.AddComponent<RatingSystem>();
				}
			}
			
			return instance;
		}
	}

	public virtual void Awake()
	{
		// Only the first instance does the launch bookkeeping and survives scene loads; any later
		// copy is destroyed.
		if (instance == null || instance == this)
		{
			Debug.Log("This Will Get Called One Time Only, No Matter What Happens");
			instance = this;
			DontDestroyOnLoad (gameObject);
			gameObject.transform.parent = null;
			DateTime dt =System.DateTime.Now;
			string LastLaunch =PlayerPrefs.GetString("LastLaunchTime");
			string DialogBaseRating =PlayerPrefs.GetString("DayBasedRatingTimeStart");
			Debug.Log("Last Saved Time"+LastLaunch);
			// An empty LastLaunchTime means no launch was recorded, so the day timer starts now
			// and both hour fields stay 0.
			if(LastLaunch == string.Empty)
			{
				Debug.Log("Game Is Launching For The First Time");
				PlayerPrefs.SetString("DayBasedRatingTimeStart",dt.ToString());
			}
			else
			{
				DateTime last = DateTime.Now;
				DateTime.TryParse(LastLaunch,out last);
				TimeSpan t =dt.Subtract(last);
				HoursSinceLastLaunch =(float)t.TotalHours;
				DateTime dbr = DateTime.Now;
				DateTime.TryParse(DialogBaseRating,out dbr);
				t =dt.Subtract(dbr);
				HoursSinceDayBasedRatingStarted =(float)t.TotalHours;
			}
			Debug.Log("Hours Since Last Launch"+HoursSinceLastLaunch);
			Debug.Log("Hours Since HoursSinceDayBasedRatingStarted"+HoursSinceDayBasedRatingStarted);
			// The count is incremented before testing, so the sixth launch is tested with
			// LaunchCount = 6.
			PlayerPrefs.SetInt("LaunchedCount",PlayerPrefs.GetInt("LaunchedCount")+1);
			LaunchCount = PlayerPrefs.GetInt("LaunchedCount");
			RatingDialogueType launchType = TestLaunchConditions();
			if(launchType!=RatingDialogueType.None)
			{
				Debug.Log("Launch Conditions passed");
				// The test has already reset its counters here even when RatingSystemDisabled is 1
				// and no dialogue is shown.
				if(PlayerPrefs.GetInt("RatingSystemDisabled") !=1)
				{
					ShowRatingUnconditionaly();
					RatingDialogueInstance.GetComponent<RatingDialogueHandler>().Type = launchType;
				}
			}
			PlayerPrefs.SetString("LastLaunchTime",dt.ToString());
		}
		else
		{
			Debug.Log("Destroying");
			Destroy(gameObject);
		}
		
	}


	public void ResetDayBasedRatingTimeStart()
	{
		PlayerPrefs.SetString("DayBasedRatingTimeStart",System.DateTime.Now.ToString());
	}


	public void ResetLaunchCount()
	{
		PlayerPrefs.SetInt("LaunchedCount",0);
	}


	/// <summary>
	/// Clearing the flag sends the day test back to OnLaunchDayLimit; the AndReset variant also
	/// restarts the timer.
	/// </summary>
	public void StopDayBasedRatingRemindMeLatter()
	{
		PlayerPrefs.SetInt("DayBasedRatingRemindMeLatterStarted",0);

	}
	public void StopDayBasedRatingRemindMeLatterAndReset()
	{
		ResetDayBasedRatingTimeStart();
		PlayerPrefs.SetInt("DayBasedRatingRemindMeLatterStarted",0);
	}
	/// <summary>
	/// Restarts the day timer and switches the day test to OnLaunchDayReminder.
	/// </summary>
	public void StartDayBasedRatingRemindMeLatter()
	{
		ResetDayBasedRatingTimeStart();
		PlayerPrefs.SetInt("DayBasedRatingRemindMeLatterStarted",1);
		
	}


	public void StopLaunchCountRemindMeLatter()
	{
		PlayerPrefs.SetInt("LaunchCountRemindMeLatterStarted",0);
		
	}
	public void StopLaunchCountRemindMeLatterAndReset()
	{
		ResetLaunchCount();
		PlayerPrefs.SetInt("LaunchCountRemindMeLatterStarted",0);
	}
	/// <summary>
	/// Zeroes the launch count and switches the launch test to OnLaunchLaunchReminder.
	/// </summary>
	public void StartLaunchCountRemindMeLatter()
	{
		ResetLaunchCount();
		PlayerPrefs.SetInt("LaunchCountRemindMeLatterStarted",1);
		
	}


	/// <summary>
	/// Example with the default limits, OR and both flags 0: 5 hours and LaunchCount 3 pass only
	/// the day test, so it returns DayBased and restarts the day timer.
	/// </summary>
	public RatingDialogueType  TestLaunchConditions()
	{

		RatingDialogueType type= RatingDialogueType.None;
		bool	OnLaunchDayTestResult= false;
		bool	OnLaunchLaunchResult=false;

		int	OnLaunchDayWasInDisplay = PlayerPrefs.GetInt("DayBasedRatingRemindMeLatterStarted");
		
		if(HoursSinceDayBasedRatingStarted >=OnLaunchDayLimit	&& OnLaunchDayWasInDisplay == 0)		
		{
			OnLaunchDayTestResult =true;
		}
		if(HoursSinceDayBasedRatingStarted >=OnLaunchDayReminder  && OnLaunchDayWasInDisplay ==1)
		{
			OnLaunchDayTestResult =true;
		}


		int OnLaunchLaunchWasInDisplay = PlayerPrefs.GetInt("LaunchCountRemindMeLatterStarted");
		if(LaunchCount>=OnLaunchLaunchLimit &&  OnLaunchLaunchWasInDisplay == 0)
		{
			OnLaunchLaunchResult =true;
		}
		if(LaunchCount>=OnLaunchLaunchReminder  && OnLaunchLaunchWasInDisplay==1)
		{
			OnLaunchLaunchResult =true;
		}
		bool	isSuccess = false;
		if(LaunchConditionType == ConditionType.AND)
		{
			if(OnLaunchDayTestResult)
			{
				if(OnLaunchLaunchResult)
				{
					isSuccess = true;
				}
			}
		}

		if(LaunchConditionType == ConditionType.OR)
		{
			if(OnLaunchDayTestResult || OnLaunchLaunchResult)
			{
				isSuccess = true;
			}
		}
		// Counters reset only on success, so under AND a single passing test resets nothing. When
		// both pass, both reset and the later assignment makes the type LaunchCountBased.
		if(isSuccess)
		{

			if(OnLaunchDayTestResult)
			{
				type= RatingDialogueType.DayBased;
				ResetDayBasedRatingTimeStart();
			}

			if(OnLaunchLaunchResult)
			{
				type = RatingDialogueType.LaunchCountBased;
				ResetLaunchCount();
			}
		}
		
		Debug.Log("Testing Launch Conditions"+type);
		return type;
	}


	private void ShowRatingUnconditionaly()
	{
		Debug.Log("Showing Rating ");
		RatingDialogueInstance = Instantiate(RatingDialoguePrefab) as GameObject;

	}

	public void ResetEventWithEventName(string eventName)
	{
		PlayerPrefs.SetInt(eventName,0);
	}
	/// <summary>
	/// Counts are stored in PlayerPrefs under the event name itself. Example: with RateEventLimit
	/// 3, the third call reaches 3, zeroes the count and shows the dialogue unless
	/// RatingSystemDisabled is 1.
	/// </summary>
	public void EventDidOccur(string eventName) 
	{
		bool	isSuccess = false;
		for(int i =0;i<RatingEvents.Length;i++)
		{
			RateEvent re = RatingEvents[i];
			if(re.RateEventName.CompareTo(eventName) ==0)
			{
				int eventrep = PlayerPrefs.GetInt(eventName);
				eventrep++;


				PlayerPrefs.SetInt(eventName,eventrep);
				Debug.Log("Events Occured "+eventrep+" Total Events To Occor "+re.RateEventLimit+" Event Name is "+eventName);
				if(eventrep>=re.RateEventLimit)
				{
					isSuccess = true;
					break;
				}
			}
		}
		if(isSuccess)
		{
			ResetEventWithEventName(eventName);
			Debug.Log("Showing Event Based Rating Dialogue");
			int ratingDisableState = PlayerPrefs.GetInt("RatingSystemDisabled");
			if(ratingDisableState !=1)
			{	
				ShowRatingUnconditionaly();
			}

			if(RatingDialogueInstance !=null)
			{
				RatingDialogueInstance.GetComponent<RatingDialogueHandler>().Type = RatingDialogueType.EventBaseds;
			}
		}

	}
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
