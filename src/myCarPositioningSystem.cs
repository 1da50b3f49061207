using UnityEngine;

public class myCarPositioningSystem : MonoBehaviour
{
    [Header("Car Settings")]
    public GameObject playerCar;
    public GameObject[] aiCars;
    public GameObject[] carsGameObject;
    private int totalVehicles;

    public Material[] positionsMat;//Assign in editor material for car position represnetation

    [Header("Path Settings")]
    public Transform[] pathPoints;

    [Header("Results")]
    public int[] carPositions;


    // Start is called before the first frame update
    void Start()
    {
        // One slot per AI car plus one for the player.
        totalVehicles = aiCars.Length + 1;

        carPositions = new int[totalVehicles];
    }

    // Update is called once per frame
    void Update()
    {
        calculatePositions();
        showPositions();
    }

    /// <summary>
    /// Slots are aiCars in order, then playerCar. Progress is the index of the nearest path
    /// point; on the same point, the car nearer the next one leads. 0 is the leader's place.
    /// </summary>
    void calculatePositions()
    {
        int[] point = new int[totalVehicles];
        float[] toNext = new float[totalVehicles];
        for (int i = 0; i < totalVehicles; i++)
        {
            Vector3 car = (i < aiCars.Length ? aiCars[i] : playerCar).transform.position;
            for (int p = 1; p < pathPoints.Length; p++)
            {
                if (Vector3.Distance(car, pathPoints[p].position) < Vector3.Distance(car, pathPoints[point[i]].position))
                {
                    point[i] = p;
                }
            }
            toNext[i] = Vector3.Distance(car, pathPoints[Mathf.Min(point[i] + 1, pathPoints.Length - 1)].position);
        }

        for (int i = 0; i < totalVehicles; i++)
        {
            carPositions[i] = 0;
            for (int j = 0; j < totalVehicles; j++)
            {
                if (point[j] > point[i] || (point[j] == point[i] && toNext[j] < toNext[i]))
                {
                    carPositions[i]++;
                }
            }
        }
    }

    /// <summary>
    /// carsGameObject must have no more entries than carPositions, and every value in carPositions
    /// must be a valid index into positionsMat.
    /// </summary>
    void showPositions()
    {
        int i = 0;

        foreach (GameObject go in carsGameObject)
        {
            go.GetComponent<MeshRenderer>().material = positionsMat[carPositions[i++]];
        }
    }

    public void getPosition(GameObject gameObject)
    {
    }
}
