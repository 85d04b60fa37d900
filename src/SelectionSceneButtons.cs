/*
 * Builds the level selection screen: it shows one button layout chosen by the gameplay settings,
 * then locks or unlocks its buttons from the unlocked level count in PlayerPrefs. LevelDidSelected
 * records the chosen level, and NextButtonPressed saves it as SelectedLevel before loading the
 * gameplay scene. The other buttons switch scenes, first saving where the store or purchase scene
 * should return.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectionSceneButtons : MonoBehaviour {

	int sLevelNo;
	GameObject LevelButtonsParent;
	public GameObject[] LevelButtons;
	int TotalLevels = 10;
	int UnlockedLevelsCount;
	
	public GameObject[]	LevelButtonStyleParents;
	[Tooltip("Overrides MASH->Gameplay Settings Values")]
	public int	SelectedLevelButtonStyle;
	bool NotUsed;

	// Use this for initialization
	void Start () 
	{
		SelectedLevelButtonStyle = MASHGameplaySettings.getButtonsTypeInLevelSelectionIndex();
		NotUsed = true;
		for(int i =0;i<LevelButtonStyleParents.Length;i++)
		{
			if(LevelButtonStyleParents[i]!=null)
			{
				NotUsed = false;
			}
		}
		// With no style parent assigned, the screen is left untouched.
		if(NotUsed)
		{
			return;
		}
		for(int i =0;i<LevelButtonStyleParents.Length;i++)
		{
			if(LevelButtonStyleParents[i]!=null)
			{
				LevelButtonStyleParents[i].SetActive(false);
			}
		}
		// The settings index must lie within LevelButtonStyleParents and point to a non-null
		// entry.
		LevelButtonsParent = LevelButtonStyleParents[SelectedLevelButtonStyle];
		LevelButtonsParent.SetActive(true);
	
		TotalLevels = PlayerPrefs.GetInt("TotalLevels");
		Debug.Log("Getting Total Levels "+TotalLevels);
		UnlockedLevelsCount = PlayerPrefs.GetInt("UnlockedLevelsCount");
		// A count of 0 (nothing saved) is raised to 1 so the first level is always unlocked.
		if(UnlockedLevelsCount ==0)
		{
			UnlockedLevelsCount =1;
			PlayerPrefs.SetInt("UnlockedLevelsCount",UnlockedLevelsCount);

		}
		// The chosen parent needs exactly TotalLevels children, each with a LevelSelectionButton,
		// taken in hierarchy order.
		LevelButtons = new GameObject[TotalLevels];
		
		int	c =0;
		
		foreach (Transform buttonT in LevelButtonsParent.transform) {
			LevelButtons[c] = buttonT.gameObject;
			c++;
		}
			for(int i =0;i<TotalLevels;i++)
			{
			GameObject buttonG = LevelButtons[i];
			LevelSelectionButton	LSB = buttonG.GetComponent<LevelSelectionButton>();
			// E.g. UnlockedLevelsCount 3 unlocks buttons 0 to 2 and locks the rest.
			if(i<UnlockedLevelsCount)
			{
				LSB.UnlockButton();
			}
			else
			{
				LSB.LockButton();
			}
		}
	}

	public void StoreButtonPressed()
	{
		PlayerPrefs.SetString("StoreBackScene","LevelSelection");
		MASHApplication.LoadLevel("Store");
	}

	public void ProductsPurchaseButtonPressed()
	{
		PlayerPrefs.SetString("ProductBackScene","MainMenu");
		MASHApplication.LoadLevel("ProductPurchase");
	}
	
	public void BackButtonPress()
	{
		MASHApplication.LoadLevel("MainMenu");
	}

	/// <summary>
	/// Saves 0 if LevelDidSelected was never called.
	/// </summary>
	public void NextButtonPressed()
	{
		PlayerPrefs.SetInt("SelectedLevel",sLevelNo);
		MASHApplication.LoadLevel("Gameplay");
	}

	public void LevelDidSelected(int no)
	{
		sLevelNo = no;
	}

	void Update ()
	{
	
	}
}
