/*
 * Subtracts damage from health, shows the remaining ratio as the bar's fill, calls the level-fail
 * dialog at zero or below, and shows fires when health is low.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityStandardAssets.ImageEffects;
using UnityStandardAssets.Effects;
using GallaDex.TrackAndTrainFramework;

public class CarHealthExtension : MonoBehaviour {

	public float healthLeft;
	public float totalHealth;

	public Image playerSliderHealth;

	public GameObject fires;

	void OnEnable(){
		updateHealthBar ();
	}
	public void applyDamage(float damage){
		healthLeft -= damage;
		updateHealthBar ();
		if (healthLeft <= 0) {
			Gameplay_Script_Handler.gsh.level_fail_dailoug ();
			Debug.Log ("level failed");
		}

		// The threshold is absolute, not a ratio, so 20 health left hides the fires and 15 shows
		// them.
		if(healthLeft <= 15){
			fires.SetActive (true);
		}
		else{
			fires.SetActive (false);
		}
	}

	void updateHealthBar(){
		playerSliderHealth.fillAmount = healthLeft / totalHealth;

	}
	
}
