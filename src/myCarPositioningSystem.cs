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

    void calculatePositions()
    {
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
