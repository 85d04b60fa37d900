using UnityEngine;

public class MainMenuHandler : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		// Asks for the game-start ad each time the main menu scene starts.
		AdInitializer.ShowGameStartedAdd();
	}

	public void LoadAdsTestSceneWithLoadingScreen()
	{
		// Goes through the loading scene like other scene changes.
		MASHApplication.LoadLevel("AdsTestScene");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
