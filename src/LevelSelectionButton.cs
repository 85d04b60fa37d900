/*
 * Locks or unlocks a level button by setting interactable on whichever Button or Toggle is
 * attached and showing or hiding the Lock overlay, which must be assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionButton : MonoBehaviour {

	public GameObject Lock;
	private Text buttonText;

	// Use this for initialization
	void Start () {
	
	}


	public void LockButton()
	{

		if(GetComponent<Button>() != null)
		{
			GetComponent<Button>().interactable = false;
		}
		if(GetComponent<Toggle>() != null)
		{
			GetComponent<Toggle>().interactable = false;
		}
		Lock.SetActive(true);
	}
	public void UnlockButton()
	{
		if(GetComponent<Button>() != null)
		{
			GetComponent<Button>().interactable = true;
		}
		if(GetComponent<Toggle>() != null)
		{
			GetComponent<Toggle>().interactable = true;
		}
		Lock.SetActive(false);
	}
			
	// Update is called once per frame
	void Update () {
	
	}
}
