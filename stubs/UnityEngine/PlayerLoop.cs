// A stand-in for the Unity engine, not Unity: its player loop, which the host runs one frame a call,
// with the input, time, levels and random numbers the scripts ask of the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Each Frame builds any level queued by Application.LoadLevel on a cleared object list, sends
    /// Start once per behaviour, moves the bodies, sends trigger messages, sends Update and
    /// advances audio. Unlike Unity, deltaTime is always 1/60 s, physics steps once per frame
    /// instead of at a fixed rate, and every overlapping collider pair with a body gets trigger
    /// messages, since there is no isTrigger flag.
    /// </summary>
    public static class PlayerLoop
    {
        public static readonly List<(string name, Action build)> levels = new List<(string name, Action build)>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static float time;
        internal static int pending = -1;
        private static readonly HashSet<Component> started = new HashSet<Component>();
        private static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void Frame(params KeyCode[] keys)
        {
            if (pending >= 0)
            {
                objects.Clear();
                started.Clear();
                touching.Clear();
                Application.loadedLevel = pending;
                pending = -1;
                time = 0;
                levels[Application.loadedLevel].build();
            }

            Input.down = new HashSet<KeyCode>(keys);
            foreach (MonoBehaviour behaviour in Components<MonoBehaviour>())
            {
                if (started.Add(behaviour))
                {
                    Send(behaviour, "Start");
                }
            }

            // As in Unity, the physics step and its trigger messages come before Update.
            foreach (Rigidbody2D body in Components<Rigidbody2D>())
            {
                body.transform.position.x += body.velocity.x * Time.deltaTime;
                body.transform.position.y += body.velocity.y * Time.deltaTime;
            }
            List<Collider2D> colliders = Components<Collider2D>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    bool overlap = (a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null) && a.Overlaps(b);
                    if (overlap != touching.Contains((a, b)))
                    {
                        string message = overlap ? "OnTriggerEnter2D" : "OnTriggerExit2D";
                        if (overlap)
                        {
                            touching.Add((a, b));
                        }
                        else
                        {
                            touching.Remove((a, b));
                        }
                        a.gameObject.components.ForEach(component => Send(component, message, b));
                        b.gameObject.components.ForEach(component => Send(component, message, a));
                    }
                }
            }

            foreach (MonoBehaviour behaviour in Components<MonoBehaviour>())
            {
                Send(behaviour, "Update");
            }
            foreach (AudioSource source in Components<AudioSource>())
            {
                source.Advance();
            }
            time += Time.deltaTime;
        }

        internal static List<T> Components<T>() => objects.SelectMany(o => o.components).OfType<T>().ToList();

        private static void Send(Component component, string message, params object[] arguments)
        {
            component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, arguments);
        }
    }

    public enum KeyCode
    {
        Escape, Return, LeftArrow, RightArrow, UpArrow, DownArrow, W, E, O, P, Space
    }

    public static class Input
    {
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime => 1f / 60f;
    }

    public static class Application
    {
        public static int loadedLevel;
        public static bool isQuitting;

        public static void Quit() => isQuitting = true;

        public static void LoadLevel(int index) => PlayerLoop.pending = index;

        public static void LoadLevel(string name) => LoadLevel(PlayerLoop.levels.FindIndex(level => level.name == name));
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }
}
