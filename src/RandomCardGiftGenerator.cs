/*
 * Grants a random gift after a level. The tier is picked either from the selected level or from
 * the index a button passes in, the gift text is shown, the gift buttons hide and the done button
 * appears. GiftMessage then sends Message to the receiver object.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomCardGiftGenerator : MonoBehaviour {

	public Text CardResultShowText;
	public GameObject[] Buttons;
	public RandomCardTier[] Tiers;
	public GameObject GameObjectToRecieveMessageAfterGiftRecieve;
	public string Message;
	public GameObject DoneButton;

	public bool HideButtonsOnGiftGive = true;
	
	void Start () {
	
		if(DoneButton != null)
		{
			DoneButton.SetActive(false);
		}
		// An object named RandomCardResult in the scene replaces any assigned result text.
		GameObject tobj = GameObject.Find("RandomCardResult");
		if(tobj != null)
		{
			CardResultShowText = tobj.GetComponent<Text>();

					}
		
	}

	public void GiveRandomGiftFromTier(int t)
	{
		Debug.Log("Tier " + t);
		string giftName = Tiers[t].GiveRandomGift();
		if(CardResultShowText != null)
		{
			CardResultShowText.text = giftName;
		}

		if(HideButtonsOnGiftGive)
		{
		for(int i =0; i< Buttons.Length; i++)
		{
			Buttons[i].SetActive(false);
		}
		}

		Debug.Log("Gift Message 1");

		if(DoneButton != null)
		{
			DoneButton.SetActive(true);
		}
	}

	public void GiftMessage()
	{
		Debug.Log("Gift Message 2");
		// DontRequireReceiver: no error if the target has no method named Message.
		GameObjectToRecieveMessageAfterGiftRecieve.SendMessage(Message,SendMessageOptions.DontRequireReceiver);
	}

	public void GiveRandomGiftWithSelectedLevel()
	{
		int selectedLevel = PlayerPrefs.GetInt("SelectedLevel");
		int totalLevels = PlayerPrefs.GetInt("TotalLevels");

		// Maps level progress to a tier by truncation: level 4 of 10 with 3 tiers gives 0.4 × 3 =
		// 1.2, so tier 1; while SelectedLevel stays below TotalLevels the result is below the tier
		// count.
		float levelFraction = (float)selectedLevel/totalLevels;
		float tier = levelFraction*GetTotalTiersCount();
		Debug.Log("Selected Tier is " + selectedLevel  + "  Tier " + totalLevels);
		GiveRandomGiftFromTier((int)tier);
	}

	public int GetTotalTiersCount()
	{
		return Tiers.Length;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
