using UnityEngine;

public class HeliActive   : MonoBehaviour {


	public GameObject heli;

	void OnTriggerEnter(Collider c1)
	{
		
	}
}
