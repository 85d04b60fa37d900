/*
 * Test component: Start fetches the shared handler, loading its settings on first use, and presets
 * the event to GameComplete. Button methods start a download coroutine or query the handler.
 */
using UnityEngine;
using System.Collections;

public class AdvertisementSettingsReadTest : MonoBehaviour {


	public AdvertisementHandler Handler;
	public AdvertisementEventType AtEvent;
	public AdvertisementType AdShowingThisTime;
	public string FileData;

	public string url = "http://images.earthcam.com/ec_metros/ourcams/fridays.jpg";

	// Use this for initialization
	void Start () {
		Handler = AdvertisementHandler.GetInstance ();
		AtEvent = AdvertisementEventType.GameComplete;
	}

	public void GetOnlineFileDataButtonClick(){
		Debug.Log ("Get File");
		StartCoroutine (GetOnlineFileData ());
	}
	
	public IEnumerator GetOnlineFileData () {
	
		Debug.Log ("File Data 1");
		// The request is awaited and then disposed, with only logging around it.
		WWW www = new WWW (url);
		yield return www;
		Debug.Log ("File Data 2");
		www.Dispose ();
	}

	public void ShowAllAds(){
		Handler.ShowAllAds();
	}

	public void TestAdToShowAtSelectedEvent(){
		// Stores the pick so it appears in the inspector field.
		AdShowingThisTime = Handler.GetAdTypeToShowAtAdEvent (AtEvent);
	}


	void Update () {
	
	}
}
