/*
 * Button handlers for trying the singleton: one fetches UnitySingleton.Instance, the other loads
 * the main menu.
 */
using UnityEngine;

public class UnitySingletonGetTest : MonoBehaviour {

	void Start () 
	{
	
	}

	public void GetInstance()
	{
		UnitySingleton US = UnitySingleton.Instance;
	}

	
	public	void	GoToMainMenuButtonPressed()
	{
		MASHApplication.LoadLevel("MainMenu");
	}
	void Update () 
	{
	
	}
}
