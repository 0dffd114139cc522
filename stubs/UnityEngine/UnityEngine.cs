// A stand-in for the Unity engine, not the engine: only what the game's scripts and the example call,
// with a plain frame loop, coroutines, circle contacts and scene loading in place of Unity's own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 left => new Vector3(-1f, 0f, 0f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity => default;
        /// <summary>
        /// Angles are stored exactly as given, so Euler(0,0,-90).eulerAngles.z stays -90 in this
        /// stub, whereas Unity normalizes it to 270.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation;

        public void Translate(float x, float y, float z)
        {
            float angle = rotation.eulerAngles.z * MathF.PI / 180f;
            position += new Vector3(x * MathF.Cos(angle) - y * MathF.Sin(angle), x * MathF.Sin(angle) + y * MathF.Cos(angle), z);
        }
    }

    public class Object
    {
        public static void Destroy(Object obj, float t) => ((GameObject)obj).destroyAt = Engine.time + t;

        /// <summary>
        /// The clone here always starts active. Unity keeps the original's active state, so an
        /// inactive prefab gives an inactive clone in Unity but an active one in this stub.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (var component in original.components)
            {
                var copy = (Component)component.MemberwiseClone();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            return clone;
        }
    }

    public class GameObject : Object
    {
        public string name, tag = "Untagged";
        public readonly Transform transform = new();
        public bool activeSelf { get; private set; } = true;
        internal float destroyAt = float.PositiveInfinity;
        internal readonly List<Component> components = new();

        public GameObject(string name) { this.name = name; Engine.objects.Add(this); }

        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) => Engine.objects.Find(o => o.activeSelf && o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);

        internal void Call(string method, params object[] args) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }

    public class Rigidbody2D : Component { }

    public class CircleCollider2D : Component { public float radius = 0.5f; }

    public class Collision2D { public GameObject gameObject; }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForSecondsRealtime : WaitForSeconds
    {
        public WaitForSecondsRealtime(float seconds) : base(seconds) { }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Mathf { public static int RoundToInt(float f) => (int)Math.Round(f); }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new();
        /// <summary>
        /// Returns the stored value at once, without the smoothing Unity applies to keyboard-driven
        /// axes.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> prefs = new();
        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static int GetInt(string key) => prefs.GetValueOrDefault(key);
        /// <summary>
        /// Values live only in this static dictionary, not in persistent storage as in Unity, and
        /// they survive scene loads.
        /// </summary>
        public static void SetInt(string key, int value) => prefs[key] = value;
    }

    public static class AudioListener { public static bool pause; }

    public static class Engine
    {
        public static readonly List<GameObject> objects = new();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, bool realtime, float until)> routines = new();
        static readonly HashSet<MonoBehaviour> started = new();
        static HashSet<(GameObject, GameObject)> contacts = new();
        internal static float time, realtime;

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            realtime += seconds;
            var scripts = objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var script in scripts)
                if (started.Add(script)) script.Call("Start");
            foreach (var script in scripts)
                if (script.gameObject.activeSelf) script.Call("Update");
            foreach (var r in routines.ToList())
            {
                if (!objects.Contains(r.owner.gameObject)) routines.Remove(r);
                else if ((r.realtime ? realtime : time) >= r.until)
                {
                    routines.Remove(r);
                    Resume(r.owner, r.routine);
                }
            }
            Touch();
            objects.RemoveAll(o => o.destroyAt <= time);
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            bool real = routine.Current is WaitForSecondsRealtime;
            routines.Add((owner, routine, real, (real ? realtime : time) + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
        }

        static void Touch()
        {
            var bodies = objects.Where(o => o.activeSelf && o.GetComponent<CircleCollider2D>() != null).ToList();
            var touching = new HashSet<(GameObject, GameObject)>();
            for (int i = 0; i < bodies.Count; i++)
                for (int j = i + 1; j < bodies.Count; j++)
                {
                    var (a, b) = (bodies[i], bodies[j]);
                    if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) continue;
                    float dx = a.transform.position.x - b.transform.position.x, dy = a.transform.position.y - b.transform.position.y;
                    float reach = a.GetComponent<CircleCollider2D>().radius + b.GetComponent<CircleCollider2D>().radius;
                    if (dx * dx + dy * dy > reach * reach) continue;
                    touching.Add((a, b));
                    if (contacts.Contains((a, b))) continue;
                    foreach (var (self, other) in new[] { (a, b), (b, a) })
                        foreach (var script in self.components.OfType<MonoBehaviour>()) script.Call("OnCollisionEnter2D", new Collision2D { gameObject = other });
                }
            contacts = touching;
        }

        internal static void Clear()
        {
            objects.Clear();
            routines.Clear();
            started.Clear();
            contacts.Clear();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly List<(string name, Action build)> scenes = new();
        public static string loaded { get; private set; }

        public static void LoadScene(string sceneName) => LoadScene(scenes.FindIndex(s => s.name == sceneName));

        /// <summary>
        /// Clears and rebuilds the scene immediately, whereas Unity finishes a LoadScene call on
        /// the next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.Clear();
            loaded = scenes[sceneBuildIndex].name;
            scenes[sceneBuildIndex].build();
        }
    }
}
