// Stand-in for the rest of the Unity engine API the game's scripts call: maths and colour types,
// Time, PlayerPrefs (kept in memory), Application, Input, Debug (the engine's log, on standard
// error), Handheld, and the plain components: colliders, rigidbody, renderer, audio.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var way = target - current;
            float distance = way.magnitude;
            return distance <= maxDistanceDelta ? target : current + way * (maxDistanceDelta / distance);
        }

        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public struct Quaternion
    {
        System.Numerics.Quaternion q;

        public static Quaternion identity => new Quaternion { q = System.Numerics.Quaternion.Identity };

        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion { q = System.Numerics.Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180) };

        public static Quaternion LookRotation(Vector3 forward) =>
            new Quaternion { q = System.Numerics.Quaternion.CreateFromYawPitchRoll(MathF.Atan2(forward.x, forward.z), -MathF.Asin(forward.y / forward.magnitude), 0) };

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            var v = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(point.x, point.y, point.z), rotation.q);
            return new Vector3(v.X, v.Y, v.Z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color green => new Color(0, 1, 0);
        public static Color white => new Color(1, 1, 1);
        public override string ToString() => FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
    }

    public static class Application
    {
        public static int loadedLevel => Engine.loaded;
        public static void LoadLevel(string name) => Engine.Load(Engine.Index(name));
        public static void LoadLevel(int index) => Engine.Load(index);
        public static AsyncOperation LoadLevelAsync(string name) => Engine.LoadAsync(name);
        /// <summary>
        /// Prints the address instead of opening it, unlike Unity, which hands it to the system to
        /// open.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
        public static void Quit() => Engine.quit = true;
    }

    public class AsyncOperation
    {
        internal int scene;
        public float progress;
        public bool allowSceneActivation = true;
        public bool isDone;
    }

    public enum KeyCode { None, Escape, Space, Return, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

    public static class Input
    {
        public static bool GetKeyUp(KeyCode key) => Engine.keyUp == key;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("error: " + message);
    }

    public static class Handheld
    {
        public static void Vibrate() => Console.WriteLine("the phone vibrates");
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class ScriptableObject : Object { }
    public class CreateAssetMenuAttribute : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class MeshCollider : Collider { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Material
    {
        public Color color = Color.white;
        /// <summary>
        /// The property name is ignored and color is always set. In Unity only the main colour
        /// property changes Material.color.
        /// </summary>
        public void SetColor(string name, Color value) => color = value;
    }

    public class MeshRenderer : Component
    {
        public Material material = new Material();
    }

    public class AudioClip : Object { }
    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>
        /// Play and Stop only flip this flag and no clip sounds. In Unity isPlaying is read-only
        /// and reflects real playback.
        /// </summary>
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}
