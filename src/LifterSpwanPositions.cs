using UnityEngine;

public class LifterSpwanPositions : MonoBehaviour
{
    public Transform[] positions;
    // Start is called before the first frame update
    void Start()
    {
        // LevelsPlayed indexes positions, so it must stay below the array length. Afterwards the
        // spawn-point parent and this component are destroyed.
        gameObject.transform.position = positions[PlayerPrefs.GetInt("LevelsPlayed")].position;
        gameObject.transform.rotation = positions[PlayerPrefs.GetInt("LevelsPlayed")].rotation;

        Destroy(positions[0].parent.gameObject);
        Destroy(GetComponent<LifterSpwanPositions>());
    }

    // Update is called once per frame
    void Update()
    {

    }
}
