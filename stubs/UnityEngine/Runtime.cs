// Stand-in for the game engine (UnityEngine): time, input, saved settings, log, materials and the
// plain components the game reads. The host (the example) sets the time step and the keys.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Seconds of the current frame; the host sets it.
        /// </summary>
        public static float deltaTime = 0.0f;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum CursorLockMode
    {
        None
    }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState = CursorLockMode.None;
    }

    public enum KeyCode
    {
        Tab = 9,
        Escape = 27,
        PageUp = 280,
        PageDown = 281
    }

    public static class Input
    {
        /// <summary>
        /// Keys that go down and up in the coming frame; the host fills it and clears it after the frame.
        /// </summary>
        public static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return pressed.Contains(key);
        }
    }

    /// <summary>
    /// Saved settings, kept in memory for as long as the program runs.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Application
    {
        /// <summary>
        /// The build index of the current scene; -1 for a scene loaded by name.
        /// </summary>
        public static int loadedLevel
        {
            get { return SceneManager.GetActiveScene().buildIndex; }
        }

        public static void LoadLevelAsync(int index)
        {
            SceneManager.LoadScene(index);
        }
    }

    public class Shader : Object
    {
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }
    }

    /// <summary>
    /// Colours by shader property name; color is "_Color".
    /// </summary>
    public class Material : Object
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Material(Shader shader)
        {
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public void SetColor(string name, Color value)
        {
            colors[name] = value;
        }

        public Color GetColor(string name)
        {
            Color value;
            colors.TryGetValue(name, out value);
            return value;
        }
    }

    public class Camera : Behaviour
    {
    }

    public class Collider : Component
    {
    }

    public class WheelCollider : Collider
    {
        public float suspensionDistance = 0.3f;
    }

    public enum TextAlignment
    {
        Left
    }

    public enum TextAnchor
    {
        LowerCenter
    }

    public class TextMesh : Component
    {
        public string text;
        public TextAlignment alignment;
        public TextAnchor anchor;
        public int fontSize;
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
        public Color color;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        /// <summary>
        /// The name it was loaded by, or its build index as text.
        /// </summary>
        public string name;
        public int buildIndex;
    }

    public enum LoadSceneMode
    {
        Single
    }

    /// <summary>
    /// A load destroys every object that DontDestroyOnLoad does not keep, makes the new scene
    /// current and raises sceneLoaded, on which the host builds the scene's objects.
    /// </summary>
    public static class SceneManager
    {
        private static Scene activeScene = new Scene { name = "0" };

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return activeScene;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Load(new Scene { name = sceneBuildIndex.ToString(), buildIndex = sceneBuildIndex });
        }

        public static void LoadScene(string sceneName)
        {
            Load(new Scene { name = sceneName, buildIndex = -1 });
        }

        public static void LoadSceneAsync(int sceneBuildIndex)
        {
            LoadScene(sceneBuildIndex);
        }

        private static void Load(Scene scene)
        {
            foreach (GameObject go in GameObject.all.ToArray())
            {
                if (!go.transform.parent && !go.keep) go.DestroyNow();
            }
            activeScene = scene;
            if (sceneLoaded != null) sceneLoaded(scene, LoadSceneMode.Single);
        }
    }
}
