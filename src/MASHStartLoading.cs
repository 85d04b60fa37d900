/*
 * Loads SceneToLoad once the intro animation has had time to play.
 */
using UnityEngine;

public class MASHStartLoading : MonoBehaviour {

	public string SceneToLoad = "MainMenu";
	public float AnimationTime = 1f;
	void Start () {
		// Waits AnimationTime plus 0.2 seconds, so the default 1 gives 1.2 seconds.
		Invoke("StartLoading",AnimationTime + 0.2f);
	}

	void StartLoading()
	{
		Application.LoadLevel(SceneToLoad);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
