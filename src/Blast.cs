/*
 * When the player enters this trigger, it shows its first child, hides the player and reports
 * mission failure to the GameController's LevelSelector after 0.15 seconds.
 */
using UnityEngine;

public class Blast : MonoBehaviour
{
	public LevelSelector Controller; 

    void Start()
    {
		Controller=GameObject.Find("GameController").GetComponent<LevelSelector>();
    }

    

    // Update is called once per frame
    void Update()
    {
        
    }

	void OnTriggerEnter(Collider c)
	{
		if(c.gameObject.tag=="Player")
		{
			
			this.gameObject.transform.GetChild(0).gameObject.SetActive(true);
			c.gameObject.SetActive(false);
			Invoke("Over",0.15f);
		}
	}
	void Over()
	{
		Controller.MissionFailed();
	}

	void OnCollisionEnter(Collision c)
	{
		if(c.gameObject.tag=="Player")
		{
			// A solid collision also fails the mission, but leaves the player visible and the
			// child hidden.
			Invoke("Over",0.1f);
		}
	}
		
}
