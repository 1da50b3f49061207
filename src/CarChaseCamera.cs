/*
 * If an object tagged Chase exists, this camera copies its position and rotation, then after three
 * seconds enables cameraAdjuster and SmoothFollow and disables itself.
 */
using UnityStandardAssets.Utility;
using UnityEngine;

public class CarChaseCamera : MonoBehaviour
{
	void Start () 
	{
		GameObject ChaseCam =GameObject.FindGameObjectWithTag("Chase");
		// Without a Chase object, this script never enables the follow components.
		if(ChaseCam!=null)
		{
		this.gameObject.transform.position=ChaseCam.transform.position;
		this.gameObject.transform.rotation=ChaseCam.transform.rotation;
		Invoke("Disable",3);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void Disable()
	{
		this.gameObject.GetComponent<cameraAdjuster>().enabled=true;
		this.gameObject.GetComponent<SmoothFollow>().enabled=true;
		this.gameObject.GetComponent<CarChaseCamera>().enabled=false;
	}
}
