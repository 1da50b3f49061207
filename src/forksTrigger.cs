/*
 * Turns this box collider into a trigger while it touches a ForkTrigger object, and makes it solid
 * again when that object leaves.
 */
using UnityEngine;

public class forksTrigger : MonoBehaviour  
{
	void OnCollisionStay (Collision c)
	{
		if(c.gameObject.tag=="ForkTrigger")
		{
			this.gameObject.GetComponent<BoxCollider>().isTrigger=true;
		}
	}

	void OnTriggerExit (Collider c)
	{
		if(c.gameObject.tag=="ForkTrigger")
		{
			this.gameObject.GetComponent<BoxCollider>().isTrigger=false;
		}
	}
}
