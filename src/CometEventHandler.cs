/*
 * When an object with a SplineWalker enters, activates the fourth child of the selected level's
 * object in the handler's level list.
 */
using UnityEngine;
using GallaDex.TrackAndTrainFramework;
public class CometEventHandler : MonoBehaviour {
	void OnTriggerEnter(Collider col) {
		if(col.transform.GetComponent<SplineWalker>() )
		{
			Gameplay_Script_Handler.gsh.totalLevels [Gameplay_Script_Handler.gsh.selectedLevel_Prefs].transform.GetChild (3).gameObject.SetActive (true);
			Debug.Log ("tfjghfdla");
		}
	}
}
