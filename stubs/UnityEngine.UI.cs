// Stand-in for Unity's UI components (UnityEngine.UI) and scene loading (UnityEngine.SceneManagement).
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Scrollbar : Behaviour
    {
        public float size;
    }

    public class Slider : Behaviour
    {
        float current;

        /// <summary>Wired in the scene, as the Inspector's On Value Changed list.</summary>
        public Action<float> onValueChanged;

        public float value
        {
            get => current;
            set
            {
                float v = Math.Clamp(value, 0, 1);
                if (v == current)
                    return;
                current = v;
                onValueChanged?.Invoke(v);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    /// <summary>Loads happen at the next frame, from the builders that the host registers by build index.</summary>
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            Engine.loads.Add((sceneBuildIndex, mode == LoadSceneMode.Additive, null));
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var operation = new AsyncOperation();
            Engine.loads.Add((sceneBuildIndex, false, operation));
            return operation;
        }
    }
}
