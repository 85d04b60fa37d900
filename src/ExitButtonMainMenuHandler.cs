using UnityEngine;

public class ExitButtonMainMenuHandler : MonoBehaviour {


	
	// Use this for initialization
	void Start () {
		// Pauses the game while the exit dialog is shown.
		Time.timeScale = 0;

		AdInitializer.ShowMainMenuExitDialogueAdd ();
	}
	
	public void ExitGameplayNoPressed(){
		Time.timeScale = 1;
		DestroyObject (this.gameObject);
	}
	
	
	public void ExitGameplayYesPressed(){
		
		Time.timeScale = 1;

		Debug.Log ("Quting Application");
		// Application.Quit has no effect in the editor, so only the log line shows there.
		Application.Quit ();
		
	}
	
	
	// Update is called once per frame
	void Update () {
		
	}
}
