using UnityEngine;

public class MASHInGameLoading : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Reads the name stored by MASHApplication.LoadLevel and opens that scene.
		Application.LoadLevel(PlayerPrefs.GetString("MASHSceneToLoadName"));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
