/*
 * Handles main menu buttons. Start closes the dialogue, counts menu displays and hides two objects
 * by name. The store buttons save a return scene before going through MASHApplication's loading
 * scene, and the music button toggles background music through a Java class.
 */
using UnityEngine;
using UnityEngine.UI;
public class MainMenuButtons : MonoBehaviour {

	public GameObject RateusDialogue;

	void Start () {

		if(RateusDialogue == null)
		{
			RateusDialogue = GameObject.Find("RateUsDialogue");
		}
		CloseRateUs();

		// Static, so the count lasts across scene loads for the whole session.
		MASHApplication.MainMenuDisplayCount++;

		// GameObject.Find only returns active objects, so MoreApps and Logo must exist and be
		// active here or this throws.
		GameObject.Find("MoreApps").SetActive(false);
		GameObject.Find("Logo").SetActive(false);
	}

	public void ShowGameCompleteAd()
	{
		AdInitializer.ShowGameCompleteScreenAdd();
	}
	
	public void StoreButtonPressed()
	{
		// The store scene reads StoreBackScene to know where to return.
		PlayerPrefs.SetString("StoreBackScene","MainMenu");
		MASHApplication.LoadLevel("Store");
	}
	public void ProductsPurchaseButtonPressed()
	{
		PlayerPrefs.SetString("ProductBackScene","MainMenu");
		MASHApplication.LoadLevel("ProductPurchase");
	}
	public void StartButtonPressed()
	{
		AdInitializer.ShowStartButtonPressAdd();
		MASHApplication.LoadLevel("LevelSelection");
	}
	public void CloseRateUs()
	{
		if(RateusDialogue == null)
		{
			return;
		}
		RateusDialogue.SetActive(false);
	}
	public void MoreAppsButtonClick()
	{
		AdInitializer.MoreAppsButtonPress();
	}
	public void RateUsButtonClick()
	{
		
        int closeSound = PlayerPrefs.GetInt("CloseSound");

        Debug.Log("音乐开关");        
        AndroidJavaClass audioClass = new AndroidJavaClass("org.roid.util.MediaSwitcher");
        AndroidJavaClass jclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jobject = jclass.GetStatic<AndroidJavaObject>("currentActivity");


        // CloseSound flips between 1 and 2; an unset key reads 0 and takes the else branch, so the
        // first press plays music and stores 1.
        if (closeSound == 1){
			
            PlayerPrefs.SetInt("CloseSound",2);
            audioClass.CallStatic("stop");
            Text[] texts = GameObject.Find("Rate Us").GetComponentsInChildren<Text>();
            foreach(Text text in texts){
                text.text = "音乐：关";
            }
			
		}else
		{
            PlayerPrefs.SetInt("CloseSound",1);
            // Playing needs the current activity plus the file name, while stopping needs neither.
            audioClass.CallStatic("play",jobject,"bgm.mp3");
            Text[] texts = GameObject.Find("Rate Us").GetComponentsInChildren<Text>();
            foreach(Text text in texts){
                text.text = "音乐：开";
            }
		}
	}
	public void MoreAppsCBButtonClick()
	{
		AdInitializer.ShowCBMoreApps();
	}
	public void openThisURL(string st)
	{
		Application.OpenURL(st);
	}
	
	public void FBButtonClick()
	{
		AdInitializer.FBButtonClick();
	}
	public void TwitterButtonClick()
	{
		AdInitializer.TwitterButtonClick();
	}
	public void GPlusButtonClick()
	{
		AdInitializer.GPlusButtonClick();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
