using UnityEngine;

public class carTrouble : MonoBehaviour
{
	public float Timer = 120;
	LevelSelector Controller;

	void Start()
	{
		Controller = GameObject.Find("GameController").GetComponent<LevelSelector>();
		Controller.TimerImage.SetActive(true);
	}

	void Update()
	{
		if(Timer > 0)
		{
			Timer = Mathf.Max(Timer - Time.deltaTime, 0);
			Controller.TimerTxt.text = ((int)Timer).ToString();
			if(Timer == 0)
			{
				// Offers the extra time reward; it sets Timer to 60 again.
				Controller.RewardTimerbool = true;
			}
		}
	}
}
