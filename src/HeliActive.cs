/*
 * Activates the assigned heli object when the player enters this trigger.
 */
using UnityEngine;

public class HeliActive   : MonoBehaviour {


	public GameObject heli;

	void OnTriggerEnter(Collider c1)
	{
		if(c1.gameObject.tag=="Player")
		{
			heli.SetActive(true);
		}
	}
}
