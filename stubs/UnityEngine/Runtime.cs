// Stand-in for the Unity engine: time, input, screen, scenes, prefs, log, sound, assets and IMGUI.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
    }

    public static class Screen
    {
        public static int width => 720;
        public static int height => 1280;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public enum KeyCode { P }
    public enum TouchPhase { Moved }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 deltaPosition;
    }

    // The host says what happens in the next frame; a key or button is down for that frame only.
    public static class Input
    {
        internal static bool mouseDown;
        static KeyCode? key;
        static Touch? touch;
        public static Vector3 mousePosition { get; private set; }

        public static bool GetKeyDown(KeyCode k) => key == k;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static int touchCount => touch.HasValue ? 1 : 0;
        public static Touch GetTouch(int index) => touch.Value;

        public static void PressKey(KeyCode k) => key = k;
        public static void Click(Vector2 screenPoint) { mousePosition = screenPoint; mouseDown = true; }
        public static void Swipe(Vector2 delta) => touch = new Touch { phase = TouchPhase.Moved, deltaPosition = delta };
        internal static void EndFrame() { mouseDown = false; key = null; touch = null; }
    }

    public static class Application
    {
        public static void LoadLevel(string name) => SceneManager.pending = SceneManager.scenes.FindIndex(s => s.name == name);
        public static void LoadLevel(int index) => SceneManager.pending = index;
        public static int loadedLevel => SceneManager.active;
        public static int levelCount => SceneManager.scenes.Count;
        public static void Quit() => Engine.quit = true;
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) => values.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (enabled && gameObject.activeInHierarchy) Debug.Log("sound: " + clip.name);
        }
    }

    public class AudioClip : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Sprite : Object { }
    public class Animator : Behaviour { }

    public enum ScaleMode { ScaleToFit }
    public enum TextAnchor { MiddleCenter }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class Event
    {
        public static Event current { get; } = new Event();
        // GUI space: y runs down from the top of the screen.
        public Vector2 mousePosition => new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
    }

    // Records what OnGUI draws in a frame; a button is pressed by that frame's click inside it.
    public static class GUI
    {
        public static Color color = Color.white;
        public static readonly List<string> drawn = new List<string>();

        public static void Label(Rect position, string text, GUIStyle style = null) => drawn.Add($"label {position} {text}");
        public static void DrawTexture(Rect position, Texture image) => drawn.Add($"texture {position} {image?.name}");
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) =>
            DrawTexture(position, image);

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            drawn.Add($"button {position} {text}");
            return Input.mouseDown && position.Contains(Event.current.mousePosition);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scenes in build order, as the host registers them: a name and the code that builds it.
        public static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)>();
        internal static int active = -1, pending = -1;
        // How many loads have taken place, so that the host can tell when one did.
        public static int loadCount { get; private set; }

        // A scene asked for in a frame replaces the objects at its end.
        internal static void LoadPending()
        {
            int index = pending;
            pending = -1;
            if (index < 0 || index >= scenes.Count) return;
            foreach (GameObject o in Engine.objects.ToArray()) Engine.DestroyNow(o);
            active = index;
            loadCount++;
            Engine.loading = true;
            scenes[index].build();
            Engine.loading = false;
            Engine.WakeAll();
        }
    }
}
