/*
 * On Awake, instantiates the Levels prefab and parents it under the object tagged search.
 */
using UnityEngine;

public class LoadScene : MonoBehaviour
{
    public GameObject Levels;
    public GameObject Env;

    void Awake()
    {
        GameObject level = Instantiate(Levels);
        Env = GameObject.FindGameObjectWithTag("search");
        level.transform.parent = Env.transform;
    }
}
