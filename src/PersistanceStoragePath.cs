using UnityEngine;

public class PersistanceStoragePath : MonoBehaviour {

	public string PPath;
	void Start () {
		// Copies the path at Start so it can be seen in the inspector.
		PPath = Application.persistentDataPath;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
