// Stand-in for the Unity engine's services that the game's scripts call: time, input, saved
// prefs, the log, the device (platform, language, memory, quality, activity indicator), audio,
// lighting, colliders, and Social, a sign-in and leaderboard service that is not rebuilt: it
// signs in at once and keeps the best score of each board in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public enum RuntimePlatform { Android, IPhonePlayer }

    public enum KeyCode { Escape }

    public enum AndroidActivityIndicatorStyle { Small, InversedLarge }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
        Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
        Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public static class Input
    {
        static readonly HashSet<string> pressed = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        static readonly HashSet<string> released = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        static readonly HashSet<string> down = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        static readonly HashSet<string> up = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        static bool joystick;

        public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString());
        public static bool GetKeyDown(string name) => down.Contains(name);
        public static bool GetKeyUp(string name) => up.Contains(name);
        public static string[] GetJoystickNames() => joystick ? new[] { "Gamepad" } : new string[0];

        /// <summary>The host's key or gamepad button, down in the next frame.</summary>
        public static void Press(string key) => pressed.Add(key);
        public static void Release(string key) => released.Add(key);
        public static void Connect(bool gamepad) => joystick = gamepad;

        internal static void Reset()
        {
            pressed.Clear();
            released.Clear();
            NextFrame();
            joystick = false;
        }

        internal static void NextFrame()
        {
            down.Clear();
            down.UnionWith(pressed);
            pressed.Clear();
            up.Clear();
            up.UnionWith(released);
            released.Clear();
        }
    }

    public static class Application
    {
        /// <summary>Android, the game's target, unless the host sets another.</summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static SystemLanguage systemLanguage = MachineLanguage();

        /// <summary>
        /// Only logs the address, where Unity opens it in the browser or another app.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.Quit = true;
        }

        internal static SystemLanguage MachineLanguage()
        {
            CultureInfo culture = CultureInfo.CurrentUICulture;
            if (culture.TwoLetterISOLanguageName == "zh")
                return culture.Name.Contains("Hant") || culture.Name.EndsWith("TW") || culture.Name.EndsWith("HK") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
            string language = new CultureInfo(culture.TwoLetterISOLanguageName).EnglishName.Split(' ')[0];
            return Enum.TryParse(language, out SystemLanguage l) ? l : SystemLanguage.Unknown;
        }
    }

    public static class SystemInfo
    {
        /// <summary>In megabytes: this machine's, unless the host sets another.</summary>
        public static int systemMemorySize = MachineMemory();

        internal static int MachineMemory() => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
    }

    public static class QualitySettings
    {
        static int level;

        public static void SetQualityLevel(int index) => level = index;
        public static int GetQualityLevel() => level;
    }

    public static class Handheld
    {
        static AndroidActivityIndicatorStyle style;

        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle s) => style = s;
        /// <summary>
        /// Only logs, where Unity shows the spinning indicator on the device.
        /// </summary>
        public static void StartActivityIndicator() => Debug.Log("Activity indicator on (" + style + ")");
        public static void StopActivityIndicator() => Debug.Log("Activity indicator off");
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Held in memory for this run only, unlike Unity, which saves prefs to disk.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static bool HasKey(string key) => ints.ContainsKey(key);
        public static void DeleteAll() => ints.Clear();
    }

    public static class Debug
    {
        /// <summary>Standard output; a message repeated frame after frame is printed once with its count.</summary>
        public static void Log(object message) => Engine.Log(message?.ToString() ?? "Null");
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioClip : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Material : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop, whereas in Unity it turns false when a clip that does
        /// not loop ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;

        /// <summary>
        /// Plays nothing and leaves isPlaying unchanged, where Unity plays the clip once on this
        /// source.
        /// </summary>
        public void PlayOneShot(AudioClip oneShot)
        {
        }
    }

    public class Light : Behaviour
    {
        public Color color;
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class MeshRenderer : Renderer
    {
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static Color ambientSkyColor, ambientEquatorColor, ambientGroundColor;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
    }

    public class Collision
    {
        public Collision(GameObject other) => gameObject = other;

        public GameObject gameObject { get; }
    }

    public static class Social
    {
        static readonly SortedDictionary<string, long> boards = new SortedDictionary<string, long>();

        public static LocalUser localUser { get; private set; } = new LocalUser();

        /// <summary>Keeps the best score of each board.</summary>
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!boards.TryGetValue(board, out long best) || score > best)
                boards[board] = score;
            callback(true);
        }

        public static void ShowLeaderboardUI() => Debug.Log("Leaderboards:" + string.Concat(boards.Select(b => " " + b.Key + "=" + b.Value)));

        internal static void Reset()
        {
            boards.Clear();
            localUser = new LocalUser();
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public class LocalUser
    {
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            Debug.Log("Signed in");
            callback(true);
        }
    }
}
