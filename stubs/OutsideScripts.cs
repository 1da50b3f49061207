// Stand-ins for the outside scripts and services that the game uses: Google Play Games (sign-in
// platform, not rebuilt), the Standard Assets' SmoothFollow camera, a minimap asset's item, a car
// controller asset's mobile buttons, and the ad service of the gameplay scene (not rebuilt).
using System.Linq;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static bool DebugLogEnabled;

        public static void Activate() => Debug.Log("Play Games is the active social platform");
    }
}

namespace UnityStandardAssets.Utility
{
    /// <summary>Enabled by CarChaseCamera; nothing of it is called.</summary>
    public class SmoothFollow : MonoBehaviour
    {
    }
}

public class bl_MiniMapItem : MonoBehaviour
{
    /// <summary>Takes the item off the minimap.</summary>
    public void HideItem()
    {
        enabled = false;
    }
}

public class RCC_MobileButtons : MonoBehaviour
{
    public static bool joystickConnectedbool;

    void Update()
    {
        joystickConnectedbool = Input.GetJoystickNames().Any(n => n != "");
    }
}

/// <summary>
/// The ad service: takes the requests that LevelSelector raises in PlayerPrefs, logs and clears
/// each, and answers a rewarded one as watched.
/// </summary>
public class AdService : MonoBehaviour
{
    static readonly string[] requests = { "PauseAdCallDB", "LvlFailedAdCallDB", "LvlCompleteAdCallDB", "RewardAdCallDB" };

    void Update()
    {
        foreach (string request in requests)
            if (PlayerPrefs.GetInt(request) == 1)
            {
                PlayerPrefs.SetInt(request, 0);
                Debug.Log("Ad shown for " + request);
                if (request == "RewardAdCallDB")
                    PlayerPrefs.SetInt("RewardWacthed", 1);
            }
    }
}
