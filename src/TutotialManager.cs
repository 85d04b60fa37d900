/*
 * Shows tutorial help objects one at a time, each after its delay, resuming from the index saved
 * as HelpToShow. A help is hidden and the next one scheduled only when TutorialHelpDidCompleted
 * reports the current index.
 */
using UnityEngine;

public class TutotialManager : MonoBehaviour
{
	public	TutorialHelp[]	Tutorial;
	public	int		CurrentHelpToShowShownIndex;
	public bool	EnableTutorial;
	public GameObject TutorialUIParent;
	void Start ()
	{
		if(!EnableTutorial)
		{
			if(TutorialUIParent!=null)
			{
				TutorialUIParent.gameObject.SetActive(false);
			}
			return;
		}
		TutorialUIParent.gameObject.SetActive(true);
		for(int i=0; i<Tutorial.Length; i++)
		{
			Tutorial[i].HelpGO.SetActive(false);
		}
		
		ScheduleHelpWithIndex(PlayerPrefs.GetInt("HelpToShow"));
	}
	
	/// <summary>
	/// An index at or past the end ends the tutorial; ShowHelp reads the current index when the
	/// delay expires.
	/// </summary>
	public void ScheduleHelpWithIndex(int ind)
	{
		if(ind>=Tutorial.Length)
		{
			return;
		}
		CurrentHelpToShowShownIndex = ind;
		Invoke("ShowHelp",Tutorial[CurrentHelpToShowShownIndex].Delay);
	}
	
	public void ShowHelp()
	{
		Tutorial[CurrentHelpToShowShownIndex].HelpGO.SetActive(true);
	}
	
	public void TutorialHelpDidCompleted(int ind)
	{
		// Reports for any other index are ignored.
		if(CurrentHelpToShowShownIndex == ind )
		{
			Tutorial[CurrentHelpToShowShownIndex].HelpGO.SetActive(false);
			CurrentHelpToShowShownIndex++;
			PlayerPrefs.SetInt("HelpToShow",CurrentHelpToShowShownIndex);
			ScheduleHelpWithIndex(CurrentHelpToShowShownIndex);
			
		}
	}
	
	void Update ()
	{
	}
}
