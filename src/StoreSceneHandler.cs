/*
 * Reports store entry to the ad code and returns to the scene saved under StoreBackScene.
 */
using UnityEngine;

public class StoreSceneHandler : MonoBehaviour
{	
	void Start () {
		AdInitializer.StoreSceneEntred();
	}
	
	public void StoreBackPressed()
	{
		MASHApplication.LoadLevel(	PlayerPrefs.GetString("StoreBackScene"));
	}
	
	void Update () {
	
	}
}
