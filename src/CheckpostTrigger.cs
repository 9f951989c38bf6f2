/*
 * Plays an opening animation on the checkpost object when the player enters this trigger, and a
 * closing one when the player leaves.
 */
using UnityEngine;

public class CheckpostTrigger : MonoBehaviour {
	public GameObject CheckpostTriger;
	private Animation Anim;

    void Start()
    {
        
        Anim = CheckpostTriger.GetComponent<Animation>();
    }

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			Anim.Play("CheckpostAnim");
		}
  }

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			Anim.Play("ChekpostCloseAnim");
		}
  }

}
