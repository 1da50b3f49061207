using UnityEngine;

/// <summary>
/// Holds no fields or logic of its own.
/// </summary>
public class PalletPosition : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
