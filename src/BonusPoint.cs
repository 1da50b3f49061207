/*
 * On player contact, it either completes the mission once the saved count reaches the parent
 * Bonus's point total, or advances the count and shows the next point; both paths add 5000 to the
 * saved total score.
 */
using UnityEngine;

public class BonusPoint : MonoBehaviour 
{

	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void OnTriggerEnter(Collider c)
	{
		if(c.gameObject.tag=="Player"){
			if(PlayerPrefs.GetInt("count") >= this.transform.parent.GetComponent<Bonus>().Points.Length)
			{
				GameObject.Find("GameController").gameObject.GetComponent<LevelSelector>().MissionComplete();
			}
			else
			{
				// Incrementing before Activate makes the parent show the next point; for example,
				// count 2 becomes 3 and Points[3] appears.
				PlayerPrefs.SetInt("count",PlayerPrefs.GetInt("count")+1);
				this.transform.parent.GetComponent<Bonus>().Activate ();
			}
			PlayerPrefs.SetInt("TotalScoreDB",PlayerPrefs.GetInt("TotalScoreDB")+5000);
				this.gameObject.SetActive (false);
			this.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
		}
	}

}
