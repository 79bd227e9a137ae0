// Plain stand-in for the Unity engine's renderer, speaker, GUI, application, saved settings and
// scene manager, not the engine: what would be drawn, played or opened is logged.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
        public bool flipX;
    }

    // Art and sound are named blank placeholders.
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Engine.Log("sound " + clip.name);
        }
    }

    public class GUIStyle
    {
    }

    public static class GUI
    {
        public static void Label(Rect position, string text, GUIStyle style)
        {
            Engine.labels.Add(text);
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.Log("quit");
            Engine.quit = true;
        }

        // Fetches nothing.
        public static void OpenURL(string url)
        {
            Engine.Log("open " + url);
        }
    }

    // Kept for the run.
    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The host's builder for each build index.
        public static Dictionary<int, Action> builders = new Dictionary<int, Action>();
        internal static int pending = -1;

        // Loads at the end of the frame.
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.Log("scene " + sceneBuildIndex);
            pending = sceneBuildIndex;
        }
    }
}
