/*
 * Start hides the banner and shows the gameplay-start ad. Pressing Escape calls a static exit
 * method on a Java bridge class, passing the current Unity activity.
 */
using UnityEngine;

public class GamePlaySceneBackHandler : MonoBehaviour {

	
	public GameObject ExitDialogue;
	private GameObject ExitDialogueInstance;	

	// Use this for initialization
	void Start () {
		
		AdInitializer.HideBannerView ();

		AdInitializer.ShowGamePlayStartAdd ();
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown(KeyCode.Escape)) {
			
			Debug.Log("Escape Button Pressed");
			
			AndroidJavaClass ajc = new AndroidJavaClass("org.roid.sharp.ILBridge");
			// The activity is read from UnityPlayer's static currentActivity field.
			AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
			ajc.CallStatic("exit", activity);
		}
		

	}
}
