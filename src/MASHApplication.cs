/*
 * Defers scene loads: the target name is stored in PlayerPrefs and the loading scene's
 * MASHInGameLoading reads it back and loads it.
 */
using UnityEngine;

public class MASHApplication  {

	public static int MainMenuDisplayCount = 0;
	public static void LoadLevel(string name)
	{
		PlayerPrefs.SetString("MASHSceneToLoadName",name);
		Application.LoadLevel("MASHInGameLoading");
	}
}
