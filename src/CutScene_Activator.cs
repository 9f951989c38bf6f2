/*
 * On the first SplineWalker entry, shows the cutscene for six seconds, then hides it and activates
 * the enemy.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GallaDex.TrackAndTrainFramework;
public class CutScene_Activator : MonoBehaviour {
	public GameObject cutScene, enemy;
	/// <summary>
	/// Blocks repeat entries so the coroutine starts only once.
	/// </summary>
	bool once = false;
	void OnTriggerEnter(Collider col) {
		if(col.transform.GetComponent<SplineWalker>() && once == false)
		{
			once = true;
			StartCoroutine(delayedExecute());
		}
	}
	IEnumerator delayedExecute(){
		cutScene.SetActive (true);
		yield return new WaitForSeconds (6);
		cutScene.SetActive (false);
		enemy.SetActive (true);
	}
}
