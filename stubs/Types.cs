// Stands in for the Unity engine: values, state-only components and the static services that the
// scripts in src/ call. Nothing is rendered, simulated or played; each member keeps its state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
    }

    public struct Quaternion { }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color blue => new Color(0, 0, 1);
        public static Color red => new Color(1, 0, 0);
        /// <summary>
        /// Unity prints each channel with three decimals. This uses the default float format, e.g.
        /// RGBA(0, 0, 1, 1).
        /// </summary>
        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public enum KeyCode { Escape }

    public class Rigidbody : Component { public bool isKinematic; }
    public class Collider : Behaviour { }
    public class BoxCollider : Collider { }
    public class Collider2D : Behaviour { }
    public class AudioListener : Behaviour { }
    public class AudioClip : Object { }
    public class Sprite : Object { }
    public class EllipsoidParticleEmitter : Component { public float minEmission, maxEmission; }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        /// <summary>
        /// Sets isPlaying even on a disabled source, and it never turns false again. Unity refuses
        /// to play a disabled AudioSource and clears isPlaying when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class Camera : Behaviour
    {
        public static Camera main => SceneManager.objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
        public Ray ScreenPointToRay(Vector3 position) => new Ray(position, new Vector3(0, 0, 1));
    }

    public static class Physics2D
    {
        /// <summary>There is no 2D physics here, so nothing is ever hit.</summary>
        public static RaycastHit2D Raycast(Vector3 origin, Vector3 direction, float distance) => default;
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
    }

    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>The frame's step times timeScale.</summary>
        public static float deltaTime;
    }

    /// <summary>Kept as key=value lines in a plain text file, so the values last between runs.</summary>
    public static class PlayerPrefs
    {
        public static string path = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values => values ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out var v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i) ? i : defaultValue;

        public static float GetFloat(string key, float defaultValue = 0f) =>
            Values.TryGetValue(key, out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : defaultValue;

        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        static void Save() => File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));
    }

    public static class Application
    {
        /// <summary>Raised by Quit; the host ends the run.</summary>
        public static event Action quitting;

        public static void LoadLevel(int index) => SceneManager.pending = index;
        /// <summary>No browser opens here: the address is printed.</summary>
        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);
        public static void Quit() => quitting?.Invoke();
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        /// <summary>The host presses a key for the next frame.</summary>
        public static void Press(KeyCode key) => keysDown.Add(key);
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// Draws nothing, while Unity draws the ray in the scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    /// <summary>Prints what the editor would draw.</summary>
    public static class Gizmos
    {
        public static Color color;
        public static void DrawLine(Vector3 from, Vector3 to) => Console.WriteLine($"Gizmo line {from} to {to}, {color}");
        public static void DrawWireSphere(Vector3 center, float radius) => Console.WriteLine($"Gizmo wire sphere at {center}, radius {radius}, {color}");
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
    public class Button : Behaviour { }

    public class Image : Component
    {
        public Sprite sprite;
        /// <summary>
        /// Not clamped here, unlike Unity's Image, which keeps fillAmount between 0 and 1.
        /// </summary>
        public float fillAmount;
    }
}
