using UnityEngine;


public class BackHandler : MonoBehaviour {

	
	/// <summary>
	/// The scene loaded when Escape is pressed. It can be overridden in the inspector.
	/// </summary>
	public string BackSceneName = "MainMenu";
	
	
	// Use this for initialization
	void Start () {

		AdInitializer.ShowBannerView ();

	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame, so one Escape press loads BackSceneName once.
		if (Input.GetKeyDown(KeyCode.Escape)){


			Debug.Log("selectionscene Back1 ");
			Application.LoadLevel(BackSceneName);
		
			Debug.Log("selectionscene Back 2");


		
		}





	}
}
