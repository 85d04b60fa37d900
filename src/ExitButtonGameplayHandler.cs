/*
 * Exit dialog: Start pauses the game with timeScale 0 and shows an ad. Both answers restore
 * timeScale 1, then either destroy the dialog or load the main menu.
 */
using UnityEngine;

public class ExitButtonGameplayHandler : MonoBehaviour {

	public string GameplayExitSceneName;


	// Use this for initialization
	void Start () {
		Time.timeScale = 0;

		AdInitializer.ShowGameplayExitDialogueAdd ();

		GameplayExitSceneName = MASHGameplaySettings.getMAIN_MENU_NAME ();
	}
	
	public void ExitGameplayNoPressed(){
		Time.timeScale = 1;
		DestroyObject (this.gameObject);
	}


	public void ExitGameplayYesPressed(){

		Time.timeScale = 1;
		
		MASHApplication.LoadLevel (GameplayExitSceneName);

		AdInitializer.ShowBackToMainMenuScreenAdd ();

	}


	// Update is called once per frame
	void Update () {
	
	}
}
