/*
 * Each frame moves the object forward by speed units a second; sliderValueChanged sets speed to
 * the slider value times topSpeed.
 */
using UnityEngine;
using UnityEngine.UI;

public class controllSpeed : MonoBehaviour
{
	public Slider slider;
	public float topSpeed = 10;
	public float speed;

	public void sliderValueChanged()
	{
		speed = slider.value * topSpeed;
	}

	void Update()
	{
		transform.position = transform.position + transform.forward * (speed * Time.deltaTime);
	}
}
