/*
 * Exits through a Java bridge. The exit button and the Android back key, read as Escape, both pass
 * the current Unity activity to the static exit method of the same Java class.
 */
using UnityEngine;

public class MainMenuBackHandler : MonoBehaviour {

		public GameObject ExitDialogue;
		private GameObject ExitDialogueInstance;
	void Start () {
	
	}


	public void GameExitButtonPressed()
	{
		Debug.Log("Instantiating Exit Dialogue");

		// The UnityPlayer class exposes the running activity as a static field, which is passed to
		// exit.
		AndroidJavaClass jc = new AndroidJavaClass("org.roid.sharp.ILBridge");
		AndroidJavaClass jclass=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jobject=jclass.GetStatic<AndroidJavaObject>("currentActivity");
		jc.CallStatic("exit",jobject);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			AndroidJavaClass jc = new AndroidJavaClass("org.roid.sharp.ILBridge");
			AndroidJavaClass jclass=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jobject=jclass.GetStatic<AndroidJavaObject>("currentActivity");
			jc.CallStatic("exit",jobject);
		}
	}
}
