using UnityEngine;

public class AdsTestSceneHandler : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Returns to the MainMenu scene from the ad test scene.
    /// </summary>
    public void BackButtonPressed()
    {
        MASHApplication.LoadLevel("MainMenu");
    }
	
	// Update is called once per frame
	void Update () {
	
	}

}
