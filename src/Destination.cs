/*
 * Fails the mission when this trigger touches anything tagged Ground, looking up the controller
 * again each time it is enabled.
 */
using UnityEngine;

public class Destination : MonoBehaviour
{
	public LevelSelector Controller; 

    void OnEnable()
    {
		Controller=GameObject.Find("GameController").GetComponent<LevelSelector>();
    }

	void OnTriggerEnter(Collider c)
	{
		if(c.gameObject.tag=="Ground")
		{
			
			Controller.MissionFailed();
		}
	}
			
}
