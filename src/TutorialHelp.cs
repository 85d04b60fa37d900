/*
 * Pairs a help object with the seconds to wait before showing it.
 */
using UnityEngine;

[System.Serializable]
public class TutorialHelp
{
	public	GameObject	HelpGO;
	public	float		Delay;
}
