/*
 * An empty behaviour; the level scenes add it to the camera disabled.
 */
using UnityEngine;

public class cameraAdjuster : MonoBehaviour
{
}
