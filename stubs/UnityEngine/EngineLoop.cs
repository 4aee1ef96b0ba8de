// Plain stand-in for the Unity engine (not Unity itself): the frame driver that the host and the
// tests call, with Time, Input, coroutines, Application and Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float resumeAt;
            public int frame;
        }

        internal static readonly List<Routine> routines = new List<Routine>();
        // While a scene is being laid out, scripts wait: they wake when it is done.
        internal static bool loading;
        static int frameCount;
        // The key that goes up in the next frame.
        public static KeyCode keyUp;

        // The object of that name, an active one first.
        public static GameObject Find(string name)
        {
            return GameObject.all.Where(g => g.name == name).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();
        }

        // One frame: Start where it is due, Update, then the coroutines whose wait is over.
        public static void Step(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            MonoBehaviour[] behaviours = GameObject.all.ToArray().SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
            foreach (MonoBehaviour b in behaviours)
                if (b.isActiveAndEnabled && !b.started)
                {
                    b.started = true;
                    IEnumerator routine = b.Call("Start", new object[0]) as IEnumerator;
                    if (routine != null)
                        b.StartCoroutine(routine);
                }
            foreach (MonoBehaviour b in behaviours)
                if (b.isActiveAndEnabled && b.started)
                    b.Call("Update", new object[0]);
            foreach (Routine r in routines.ToArray())
                if (routines.Contains(r) && r.frame < frameCount && Time.time >= r.resumeAt - 0.0001f)
                    Resume(r);
            keyUp = KeyCode.None;
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Resume(r);
            return new Coroutine();
        }

        static void Resume(Routine r)
        {
            if (!r.body.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
            r.frame = frameCount;
        }

        // Ends the scene: its active scripts get OnDisable and every object is gone.
        public static void EndScene()
        {
            foreach (GameObject g in GameObject.all.ToArray())
                if (g.transform.parent == null)
                    g.DestroyTree();
            routines.Clear();
        }

        // Lays a scene out and wakes it: Awake and OnEnable for every active object.
        internal static void Load(Action layOut)
        {
            loading = true;
            try
            {
                layOut();
            }
            finally
            {
                loading = false;
            }
            foreach (GameObject g in GameObject.all.ToArray())
                if (g.transform.parent == null && g.activeSelf)
                    g.Propagate(true);
        }

        // For the tests: an empty scene at time zero.
        public static void Clear()
        {
            EndScene();
            Time.time = 0;
            frameCount = 0;
            keyUp = KeyCode.None;
        }
    }

    public sealed class Coroutine { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static bool GetKeyUp(KeyCode key) { return key != KeyCode.None && key == EngineLoop.keyUp; }
    }

    public static class Application
    {
        public static void LoadLevel(string name) { SceneManager.LoadScene(name); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogFormat(string format, params object[] args) { Console.WriteLine(format, args); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }
}
