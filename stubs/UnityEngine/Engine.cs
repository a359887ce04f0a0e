// Stand-in for what the Unity player does as host: the frame loop, coroutines and Invoke, 2D trigger contacts, and a world reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The scene names in build order: a scene's buildIndex is its place here.</summary>
        public static List<string> ScenesInBuild = new List<string>();
        /// <summary>The key names that Input.GetKey reads as held.</summary>
        public static HashSet<string> KeysHeld = new HashSet<string>();

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Object> Doomed = new List<Object>();
        internal static readonly List<Timer> Timers = new List<Timer>();
        internal static int Frame;
        /// <summary>Other stand-ins' parts of a frame (tweens), and what they let go of on a reset.</summary>
        internal static event Action LateFrame, Resetting;
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        internal class Timer
        {
            internal MonoBehaviour owner;
            internal IEnumerator routine;
            internal string method;
            internal float due, repeat;
            internal int frame;
        }

        /// <summary>A new GameObject that is an asset, like a prefab: never live until Instantiate copies it.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, true);

        internal static IEnumerable<T> Live<T>() => Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

        /// <summary>One frame, in Unity's order.</summary>
        public static void Step(float deltaTime)
        {
            Frame++;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var c in Live<MonoBehaviour>())
                if (c.Running && !c.started)
                {
                    c.started = true;
                    if (c.Send("Start") is IEnumerator routine) c.StartCoroutine(routine);
                }
            foreach (var c in Live<MonoBehaviour>())
                if (c.Running && c.started) c.Send("Update");
            foreach (var t in Timers.ToList())
            {
                if (!t.owner || t.routine != null && !t.owner.gameObject.activeInHierarchy)
                    Timers.Remove(t);
                else if (t.frame != Frame && Time.time + 1e-4f >= t.due)
                {
                    Timers.Remove(t);
                    if (t.routine != null)
                        Resume(t);
                    else
                    {
                        t.owner.Send(t.method);
                        if (t.repeat < 0) continue;
                        t.due += t.repeat;
                        t.frame = Frame;
                        Timers.Add(t);
                    }
                }
            }
            Touch();
            LateFrame?.Invoke();
            Sweep();
        }

        internal static void Resume(Timer t)
        {
            try
            {
                if (!t.routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Debug.Log(e);
                return;
            }
            t.frame = Frame;
            t.due = Time.time + (t.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            Timers.Add(t);
        }

        /// <summary>Two enabled boxes, one a trigger, that start or stop overlapping: each object gets the other's collider.</summary>
        static void Touch()
        {
            var boxes = Live<BoxCollider2D>().Where(b => b.enabled).ToList();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if ((boxes[i].isTrigger || boxes[j].isTrigger) && boxes[i].gameObject != boxes[j].gameObject && boxes[i].Overlaps(boxes[j]))
                        now.Add((boxes[i], boxes[j]));
            foreach (var (a, b) in now.Except(touching)) Contact("OnTriggerEnter2D", a, b);
            foreach (var (a, b) in touching.Except(now)) Contact("OnTriggerExit2D", a, b);
            touching = now;
        }

        static void Contact(string message, BoxCollider2D a, BoxCollider2D b)
        {
            if (!a || !b) return;
            a.gameObject.SendMessage(message, b);
            b.gameObject.SendMessage(message, a);
        }

        /// <summary>What was destroyed this frame goes: OnDisable, OnDestroy, then it compares equal to null.</summary>
        static void Sweep()
        {
            var gone = Doomed.OfType<GameObject>().Where(g => g).SelectMany(g => g.Tree()).Distinct().ToList();
            Doomed.Clear();
            foreach (var go in gone)
                foreach (var c in go.components.ToList())
                {
                    if (go.activeInHierarchy) c.Live(false);
                    if (c.awoken) c.Send("OnDestroy");
                }
            foreach (var go in gone)
            {
                go.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
                Objects.Remove(go);
                if (go.transform.parent) go.transform.parent.children.Remove(go.transform);
            }
        }

        /// <summary>An empty world for the next test: no objects, no PlayerPrefs, no keys held, time 0, timeScale 1.</summary>
        public static void Reset()
        {
            foreach (var go in Objects)
            {
                go.destroyed = true;
                foreach (var c in go.components) c.destroyed = true;
            }
            Objects.Clear();
            Doomed.Clear();
            Timers.Clear();
            touching.Clear();
            KeysHeld.Clear();
            PlayerPrefs.prefs.Clear();
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            SceneManagement.SceneManager.active = default;
            Resetting?.Invoke();
        }
    }
}
