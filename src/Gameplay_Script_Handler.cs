using UnityEngine;

/// <summary>
/// The gameplay scene's handler: the level being played and the level-failed dialog.
/// </summary>
public class Gameplay_Script_Handler : MonoBehaviour {

	public static Gameplay_Script_Handler gsh;

	public GameObject[] totalLevels;
	public int selectedLevel_Prefs;
	public bool level_fail_test;
	public GameObject levelFail_Dialog;

	void Awake(){
		gsh = this;
		selectedLevel_Prefs = GameConstants.currentLevel;
	}

	void Update(){
		if (level_fail_test) {
			level_fail_test = false;
			level_fail_dailoug ();
		}
	}

	public void level_fail_dailoug(){
		GameConstants.levelFailed = true;
		levelFail_Dialog.SetActive (true);
	}
}
