/*
 * Fires a rocket from a UI button and runs a cooldown fill on the button's first child image. A
 * click locks the button, resets the fill to 0 and starts a coroutine that plays a sound and
 * spawns the rocket a second later, while LateUpdate refills the image until it reaches 1 and
 * unlocks the button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LauncherMechanics_Handler : MonoBehaviour {

	public bool rocketLaunched;
	public GameObject rocketSpawn_Point;
	public GameObject rocket;
	public GameObject rocketLaunch_Button;
	public float refillRate;

	public void rocketLauncher_Clicked()
	{
		rocketLaunched = true;
		rocketLaunch_Button.transform.GetChild(0).gameObject.SetActive(true);
		rocketLaunch_Button.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
		rocketLaunch_Button.GetComponent<Button>().interactable = false;
		StartCoroutine(delayedRocketFire());
	}

	void LateUpdate()
	{
		if(rocketLaunched)
		{
			if(rocketLaunch_Button.transform.GetChild(0).GetComponent<Image>().fillAmount < 1)
			{
				// The increase is per frame and not scaled by time, so a refillRate of 0.01 takes
				// about 100 frames.
				rocketLaunch_Button.transform.GetChild(0).GetComponent<Image>().fillAmount += refillRate;
			}
			else if (rocketLaunch_Button.transform.GetChild(0).GetComponent<Image>().fillAmount > 0.9f)
			{
				rocketLaunched = false;
				rocketLaunch_Button.GetComponent<Button>().interactable = true;
				rocketLaunch_Button.transform.GetChild(0).gameObject.SetActive(false);
				rocketLaunch_Button.transform.GetChild(0).GetComponent<Image>().fillAmount = 1;
			}
		}
	}

	IEnumerator delayedRocketFire()
	{
		GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds(1f);

		// The rocket takes both the position and the rotation of the spawn point.
		Instantiate(rocket, rocketSpawn_Point.transform.position, rocketSpawn_Point.transform.rotation);
	}
}
