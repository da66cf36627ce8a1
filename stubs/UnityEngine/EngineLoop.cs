// Stand-in for the Unity engine (UnityEngine): the frame loop and the messages that the engine
// sends, played by the example and the tests, with Time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs frames as the engine does: Start once before a script's first frame, FixedUpdate and
    /// Update on active objects, then the Invoke calls and delayed destroys that are due.
    /// </summary>
    public static class EngineLoop
    {
        internal static int building;
        internal static int frames;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<KeyValuePair<float, Action>> timed = new List<KeyValuePair<float, Action>>();

        /// <summary>
        /// Drops every object and pending call, as loading an empty scene does.
        /// </summary>
        public static void NewScene()
        {
            objects.Clear();
            timed.Clear();
        }

        public static void Step(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.fixedDeltaTime); i > 0; i--)
                Frame();
        }

        private static void Frame()
        {
            frames++;
            MonoBehaviour[] scripts = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (MonoBehaviour script in scripts)
                Call(script, "FixedUpdate");
            foreach (MonoBehaviour script in scripts)
                Call(script, "Update");
            while (timed.Any(t => t.Key <= Time.time))
            {
                KeyValuePair<float, Action> next = timed.Where(t => t.Key <= Time.time).OrderBy(t => t.Key).First();
                timed.Remove(next);
                next.Value();
            }
        }

        internal static void Later(float time, Action action)
        {
            timed.Add(new KeyValuePair<float, Action>(time, action));
        }

        internal static void Add(GameObject gameObject)
        {
            objects.Add(gameObject);
            foreach (Transform child in gameObject.transform.children)
                Add(child.gameObject);
            foreach (Component component in gameObject.components.ToArray())
                Call(component, "Awake");
        }

        /// <summary>
        /// Calls a script's method by name, private or inherited, with the value when it takes one.
        /// </summary>
        internal static void Call(Component target, string methodName, object value = null)
        {
            if (!target || !(target is MonoBehaviour))
                return;
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == methodName && m.GetParameters().Length <= (value == null ? 0 : 1))
                    .OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
                if (method != null)
                {
                    object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
                    method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
                    return;
                }
            }
        }
    }

    public static class Time
    {
        public static float time
        {
            get { return EngineLoop.frames * fixedDeltaTime; }
        }

        public static float fixedDeltaTime
        {
            get { return 0.02f; }
        }
    }
}
