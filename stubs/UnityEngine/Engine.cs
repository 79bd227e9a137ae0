// Plain stand-in for the Unity engine's player loop, not the engine: the host side that the example
// and the tests drive. One frame is one fixed step; messages go by name, and the log keeps what
// the stand-in would have drawn, played or opened.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<string> log = new List<string>();
        public static List<string> labels = new List<string>();
        public static bool quit;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> doomed = new List<Object>();
        static List<Repeating> repeating = new List<Repeating>();
        static HashSet<string> errors = new HashSet<string>();
        static int frame;

        class Repeating
        {
            public MonoBehaviour behaviour;
            public string method;
            public int due;
            public int every;
        }

        public static void Log(string line)
        {
            log.Add(line);
            Console.WriteLine((frame * Time.fixedDeltaTime).ToString("0.00", CultureInfo.InvariantCulture) + " " + line);
        }

        // The active objects, in the order they were made.
        public static List<GameObject> Live()
        {
            List<GameObject> live = new List<GameObject>();
            foreach (GameObject g in objects)
            {
                if (g.active)
                {
                    live.Add(g);
                }
            }
            return live;
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> all = new List<MonoBehaviour>();
            foreach (GameObject g in Live())
            {
                foreach (Component c in g.components)
                {
                    if (c is MonoBehaviour)
                    {
                        all.Add((MonoBehaviour)c);
                    }
                }
            }
            return all;
        }

        internal static void Repeat(MonoBehaviour behaviour, string method, float time, float rate)
        {
            Repeating r = new Repeating();
            r.behaviour = behaviour;
            r.method = method;
            // Times are rounded to whole 0.02 s steps, so a one-second delay becomes 50 frames.
            // Unity fires invokes by elapsed time, not by fixed steps.
            r.due = frame + (int)MathF.Round(time / Time.fixedDeltaTime);
            r.every = (int)MathF.Round(rate / Time.fixedDeltaTime);
            repeating.Add(r);
        }

        internal static void Cancel(MonoBehaviour behaviour, string method)
        {
            for (int i = repeating.Count - 1; i >= 0; i--)
            {
                if (repeating[i].behaviour == behaviour && repeating[i].method == method)
                {
                    repeating.RemoveAt(i);
                }
            }
        }

        // Sends a message to each started behaviour of the object.
        internal static void Send(GameObject g, string message, object arg)
        {
            foreach (Component c in g.components)
            {
                if (c is MonoBehaviour && ((MonoBehaviour)c).started)
                {
                    Call((MonoBehaviour)c, message, arg);
                }
            }
        }

        // As the engine does, an exception from a script is written once and the frame goes on.
        static void Call(MonoBehaviour behaviour, string message, object arg)
        {
            MethodInfo m = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null)
            {
                return;
            }
            try
            {
                m.Invoke(behaviour, arg == null ? null : new object[] { arg });
            }
            catch (TargetInvocationException e)
            {
                string text = behaviour.GetType().Name + "." + message + ": " + e.InnerException.Message;
                if (errors.Add(text))
                {
                    Console.Error.WriteLine(text);
                }
            }
        }

        static void Broadcast(string message)
        {
            foreach (GameObject g in Live())
            {
                Send(g, message, null);
            }
        }

        public static void Frame()
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (!b.started)
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            }
            Broadcast("FixedUpdate");
            Physics2D.Step();
            Input.Drag();
            // No LateUpdate message follows Update here, unlike Unity.
            Broadcast("Update");
            foreach (Repeating r in repeating.ToArray())
            {
                if (r.due <= frame && r.behaviour != null && r.behaviour.gameObject.active)
                {
                    r.due += r.every;
                    Call(r.behaviour, r.method, null);
                }
            }
            labels.Clear();
            // OnGUI is sent once per frame here. Unity calls it at least twice, for the layout and
            // repaint events, and again for input events.
            Broadcast("OnGUI");
            frame++;
            foreach (Object o in doomed)
            {
                o.destroyed = true;
                objects.Remove(o as GameObject);
            }
            doomed.Clear();
            if (SceneManager.pending >= 0)
            {
                // Every live object goes, then the host's builder makes the new scene.
                foreach (GameObject g in objects)
                {
                    g.destroyed = true;
                }
                objects.Clear();
                repeating.Clear();
                int scene = SceneManager.pending;
                SceneManager.pending = -1;
                SceneManager.builders[scene]();
            }
            Input.EndFrame();
        }

        public static void Run(float seconds)
        {
            int frames = (int)MathF.Round(seconds / Time.fixedDeltaTime);
            for (int i = 0; i < frames && !quit; i++)
            {
                Frame();
            }
        }

        // Presses the scene's button that calls the public method of that name.
        public static void Click(string method)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly) != null)
                {
                    Call(b, method, null);
                    break;
                }
            }
            Frame();
        }
    }
}
