/*
 * Sets the handler's level-fail flag when this trigger touches an object tagged Terren.
 */
using UnityEngine;

public class CargoFallTriggerScript : MonoBehaviour {

	public Gameplay_Script_Handler gph;

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Terren") {
			Debug.Log ("level failed");
			gph.level_fail_test = true;
		}
	}
}
