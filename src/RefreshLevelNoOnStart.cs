/*
 * Sets this object's Text to LevelPrefix plus the SelectedLevel saved in PlayerPrefs, or 0 if
 * unset.
 */
using UnityEngine;
using UnityEngine.UI;

public class RefreshLevelNoOnStart : MonoBehaviour {

	
	Text Label;
	public string LevelPrefix = "Level ";
	
	void Start () {
		int	level =	PlayerPrefs.GetInt("SelectedLevel");
		Label = gameObject.GetComponent<Text>();
		Label.text = LevelPrefix+level.ToString();
	}
	

	void Update () {

	}
}
