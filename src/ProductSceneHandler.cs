using UnityEngine;

public class ProductSceneHandler : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}

	public void StoreBackPressed()
	{
		// Returns to the scene saved before entering the product scene.
		MASHApplication.LoadLevel(PlayerPrefs.GetString("ProductBackScene"));
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
