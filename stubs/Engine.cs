// Stand-in for the Unity engine's objects (Object, GameObject, MonoBehaviour, WaitForSeconds) and,
// as Player, for the Unity player's frame loop; Unity is served by no registry. Player runs frames
// of fixed game time, with no real-time sleeping, for the host to drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        // There are no scene loads here, so the object simply stays.
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class GameObject : Object
    {
        private readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T();
            components.Add(component);
            Player.components.Add(component);
            component.Send("Awake");
            return component;
        }

        public T GetComponent<T>() where T : MonoBehaviour
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class MonoBehaviour : Object
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Player.invokes.Add((this, methodName, Player.time + time, 0f));
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Player.invokes.Add((this, methodName, Player.time + time, repeatRate));
        }

        // Runs the routine up to its first yield at once, as Unity does; Player resumes it later.
        public void StartCoroutine(IEnumerator routine)
        {
            Player.Resume(routine);
        }

        // Calls a method of the script by name, private ones too, as Unity does; false if it has none.
        internal bool Send(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
            return method != null;
        }
    }

    public static class Player
    {
        // A power of two, so game time adds up exactly and timers fall due on the frame they name.
        public const float FrameTime = 1f / 64;
        public static double time;
        internal static readonly List<MonoBehaviour> components = new List<MonoBehaviour>();
        internal static readonly List<(MonoBehaviour target, string methodName, double due, float repeatRate)> invokes = new List<(MonoBehaviour, string, double, float)>();
        private static readonly List<(IEnumerator routine, double wake)> routines = new List<(IEnumerator, double)>();

        // One frame: Start (once), Update, due Invoke/InvokeRepeating calls, due coroutines, OnGUI.
        public static void Frame()
        {
            time += FrameTime;
            List<MonoBehaviour> all = components.ToList();
            foreach (MonoBehaviour component in all.Where(c => !c.started))
            {
                component.started = true;
                component.Send("Start");
            }
            all.ForEach(c => c.Send("Update"));
            foreach (var invoke in invokes.Where(i => i.due <= time).ToList())
            {
                invokes.Remove(invoke);
                if (invoke.repeatRate > 0)
                    invokes.Add((invoke.target, invoke.methodName, invoke.due + invoke.repeatRate, invoke.repeatRate));
                if (!invoke.target.Send(invoke.methodName))
                    Console.WriteLine($"Trying to Invoke method: {invoke.target.GetType().Name}.{invoke.methodName} couldn't be called.");
            }
            foreach (var waiting in routines.Where(r => r.wake <= time && (r.routine.Current as WWW)?.isDone != false).ToList())
            {
                routines.Remove(waiting);
                Resume(waiting.routine);
            }
            GUI.drawn.Clear();
            all.ForEach(c => c.Send("OnGUI"));
            GUI.tap = null;
        }

        // Frames for that many seconds of game time.
        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / FrameTime); n > 0; n--)
                Frame();
        }

        // A tap at (x, y), in GUI coordinates with the origin top left, for the next frame, which it runs.
        public static void Tap(float x, float y)
        {
            GUI.tap = (x, y);
            Frame();
        }

        // Drops every component, timer and coroutine, for a new game.
        public static void Reset()
        {
            components.Clear();
            invokes.Clear();
            routines.Clear();
        }

        // yield null waits for the next frame, WaitForSeconds for that much game time, WWW until done.
        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }
    }
}
