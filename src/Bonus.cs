/*
 * Shows the bonus point at the index held in the saved "count" preference, so points appear one at
 * a time as they are collected.
 */
using UnityEngine;

public class Bonus : MonoBehaviour {


	public int count;
	public GameObject []Points;

	void Start ()
	{
		if(PlayerPrefs.GetInt("count") <= 7){
			
				Points[PlayerPrefs.GetInt("count")].SetActive(true);

		}
	}



	void Update ()
	{
		
	}

	public void Activate ()
	{
		// A count at or past the array's end shows nothing.
		if(PlayerPrefs.GetInt("count") >= Points.Length)
		{
		}
		else
		{
			Points[PlayerPrefs.GetInt("count")].SetActive(true);
		}
	}
}
