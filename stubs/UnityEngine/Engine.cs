// Stand-in for the Unity engine: the frame loop, scene loading, input, application and log, written from
// what the game's scripts call and what examples/Play needs to do the engine's part. Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        const float fixedDeltaTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static bool inFrame;

        /// <summary>One frame: Start for new behaviours, FixedUpdate, the bodies' step, the events the engine's
        /// part feeds (contacts, button presses), Update, one step of each coroutine, then the destroys and a
        /// pending scene load.</summary>
        public static void RunFrame(Action events = null)
        {
            inFrame = true;
            var behaviours = components.OfType<MonoBehaviour>().ToList();
            foreach (var b in behaviours.Where(Live).Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in behaviours.Where(Live)) Call(b, "FixedUpdate");
            foreach (var body in components.OfType<Rigidbody2D>().Where(Live))
                body.transform.position += new Vector3(body.velocity.x * fixedDeltaTime, body.velocity.y * fixedDeltaTime, 0f);
            if (events != null) Guard(events);
            foreach (var b in behaviours.Where(Live)) Call(b, "Update");
            foreach (var b in behaviours.Where(Live))
                foreach (var routine in b.coroutines.ToList())
                    if (b.coroutines.Contains(routine)) Guard(() => { if (!routine.MoveNext()) b.coroutines.Remove(routine); });
            foreach (var g in doomed.ToList()) Remove(g);
            doomed.Clear();
            inFrame = false;
            SceneManager.LoadPending();
        }

        static bool Live(Component c) => !c.destroyed && c.gameObject.activeInHierarchy;

        internal static void Call(MonoBehaviour b, string method, params object[] args)
        {
            var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) Guard(() => m.Invoke(b, args));
        }

        /// <summary>An exception in a callback is printed and the frame goes on.</summary>
        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Console.WriteLine(e is TargetInvocationException t ? t.InnerException : e); }
        }

        internal static void Remove(GameObject g)
        {
            g.destroyed = true;
            g.transform.parent = null;
            objects.Remove(g);
            foreach (var c in g.components)
            {
                c.destroyed = true;
                components.Remove(c);
            }
            foreach (Transform child in g.transform) Remove(child.gameObject);
        }
    }

    public static class Application
    {
        static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "adventure");

        /// <summary>A folder that exists; the engine's part or a test may point it elsewhere.</summary>
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(dataPath); return dataPath; }
            set => dataPath = value;
        }

        /// <summary>False once Quit has ended the engine's run.</summary>
        public static bool isPlaying { get; set; } = true;

        public static void Quit() => isPlaying = false;
    }

    public enum KeyCode { E, Escape, Joystick1Button0, Joystick1Button1 }

    public static class Input
    {
        /// <summary>Keys and axes as the engine's part holds them.</summary>
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKey(KeyCode key) => keysHeld.Contains(key);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public readonly record struct Scene(string name, int buildIndex);

    public static class SceneManager
    {
        /// <summary>The scenes of the build, by index; the engine's part sets them, and is told of each load
        /// so that it builds that scene's objects.</summary>
        public static string[] buildOrder = new string[0];
        public static Action<Scene> sceneLoaded;
        static Scene active = new Scene("", -1);
        static int? pending;

        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName) => Load(Array.IndexOf(buildOrder, sceneName), sceneName);
        public static void LoadScene(int sceneBuildIndex) => Load(sceneBuildIndex, sceneBuildIndex.ToString());

        /// <summary>Carried out at the end of the frame, or at once outside one.</summary>
        static void Load(int index, string asked)
        {
            if (index < 0 || index >= buildOrder.Length)
            {
                Debug.Log("Scene '" + asked + "' couldn't be loaded because it has not been added to the build order");
                return;
            }
            pending = index;
            if (!Engine.inFrame) LoadPending();
        }

        internal static void LoadPending()
        {
            if (pending is not int index) return;
            pending = null;
            foreach (var g in Engine.objects.ToList()) Engine.Remove(g);
            active = new Scene(buildOrder[index], index);
            sceneLoaded?.Invoke(active);
        }
    }
}
