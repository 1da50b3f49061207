/*
 * Sets the level's look and music at start. The saved LevelNo picks a night or day skybox, ambient
 * colours and main light colour, and a random pick chooses which of two audio sources plays.
 */
using UnityEngine;

public class Lighting : MonoBehaviour {

	public Material night, day;

	public AudioSource a1, a2;

	int Counter;

	// Use this for initialization
	void Start () {

		// Random.Range with int arguments excludes the maximum, so Counter is 0 or 1.
		Counter = Random.Range (0, 2);


		if (PlayerPrefs.GetInt ("Sound") == 0) {
			AudioListener.volume = 0f;
		} else {
			AudioListener.volume = 1f;
		}

		// LevelNo values in this list get the night setup; every other level gets day.
		if (PlayerPrefs.GetInt ("LevelNo") == 7 || PlayerPrefs.GetInt ("LevelNo") == 10 || PlayerPrefs.GetInt ("LevelNo") == 12 || PlayerPrefs.GetInt ("LevelNo") == 14 || PlayerPrefs.GetInt ("LevelNo") == 17 || PlayerPrefs.GetInt ("LevelNo") == 19 || PlayerPrefs.GetInt ("LevelNo") == 22 || PlayerPrefs.GetInt ("LevelNo") == 25 || PlayerPrefs.GetInt ("LevelNo") == 28 || PlayerPrefs.GetInt ("LevelNo") == 31 || PlayerPrefs.GetInt ("LevelNo") == 34 || PlayerPrefs.GetInt ("LevelNo") == 37 || PlayerPrefs.GetInt ("LevelNo") == 40 || PlayerPrefs.GetInt ("LevelNo") == 43 || PlayerPrefs.GetInt ("LevelNo") == 46 || PlayerPrefs.GetInt ("LevelNo") == 49 || PlayerPrefs.GetInt ("LevelNo") == 51 || PlayerPrefs.GetInt ("LevelNo") == 53 || PlayerPrefs.GetInt ("LevelNo") == 56 || PlayerPrefs.GetInt ("LevelNo") == 59 || PlayerPrefs.GetInt ("LevelNo") == 62 || PlayerPrefs.GetInt ("LevelNo") == 66 || PlayerPrefs.GetInt ("LevelNo") == 70) {

			RenderSettings.skybox = night;
			RenderSettings.ambientSkyColor = new Color(0.55f,0.53f,0.51f);
			RenderSettings.ambientEquatorColor = new Color(0.25f,0.25f,0.25f);

			// The light is found by name on each use, so the scene needs an object named exactly
			// Directional Light that has a Light component.
			GameObject.Find ("Directional Light").GetComponent <Light>().color = new Color (0.16f, 0.1f, 0.011f, 1.0f);


		} else {
			RenderSettings.skybox = day;
			RenderSettings.ambientSkyColor = new Color(0.76f,0.76f,0.76f);
			RenderSettings.ambientEquatorColor = new Color(0.41f,0.41f,0.41f);


			GameObject.Find ("Directional Light").GetComponent <Light>().color = new Color (1.0f, 0.95686275f, 0.8392157f, 1.0f);
		}

		// Level 17 is in the night list, so this replaces its light colour after the night setup.
		if (PlayerPrefs.GetInt ("LevelNo") == 17) {
			GameObject.Find ("Directional Light").GetComponent <Light> ().color = new Color (0.13333334f, 0.21176471f, 0.20784314f, 1.0f);
		}


		if (Counter == 1) {
			// Only a Music value of 1 changes the sources; any other value keeps whatever enabled
			// state the scene gives them.
			if (PlayerPrefs.GetInt ("Music") == 1) {
				a1.enabled = true;
				a2.enabled = false;
			}


		} else {
			if (PlayerPrefs.GetInt ("Music") == 1) {
				a1.enabled = false;
				a2.enabled = true;
			}
		}

        //Set Ambient Ground Color
        RenderSettings.ambientGroundColor = new Color(0.047f, 0.043f, 0.035f);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
