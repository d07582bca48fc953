// Stand-in for the Unity engine's scenes and player loop (not Unity itself). The start registers a
// builder for each scene in build order, loads one and runs frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        const double Frame = 0.02;
        internal static readonly List<GameObject> list = new List<GameObject>();
        internal static readonly List<string> scenes = new List<string>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly List<(MonoBehaviour script, string method, double time)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static double now;
        internal static bool live;
        internal static string current;
        static bool inFrame;
        static string pending;

        // The loaded scene's objects, in the order they were made.
        public static IReadOnlyList<GameObject> objects => list;

        public static void AddScene(string name, Action build)
        {
            if (!builders.ContainsKey(name))
                scenes.Add(name);
            builders[name] = build;
        }

        // Clears the old scene and builds the new one; asked for during a frame, at the frame's end.
        public static void LoadScene(string name)
        {
            if (inFrame)
            {
                pending = name;
                return;
            }
            if (!builders.TryGetValue(name, out Action build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (GameObject gameObject in list)
                foreach (Object component in gameObject.components.Prepend<Object>(gameObject))
                    component.destroyed = true;
            list.Clear();
            invokes.Clear();
            current = name;
            Application.hasQuit = false; // a loaded scene is a game that runs
            live = false;
            build();
            live = true;
            foreach (GameObject gameObject in list.Where(o => o.transform.parent == null && o.activeSelf).ToArray())
                gameObject.Activate();
        }

        // One frame: Starts, FixedUpdate (not while time is frozen), Update, LateUpdate, then the
        // Invokes that fell due. Tells whether a scene was loaded at its end.
        public static bool RunFrame()
        {
            inFrame = true;
            MonoBehaviour[] scripts = list.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour script in scripts)
                if (!script.started && script.live)
                {
                    script.started = true;
                    script.Message("Start");
                }
            foreach (string message in new[] { "FixedUpdate", "Update", "LateUpdate" })
                if (message != "FixedUpdate" || Time.timeScale != 0)
                    foreach (MonoBehaviour script in scripts)
                        if (script.started && script.live)
                            script.Message(message);
            now += Frame * Time.timeScale;
            for (int next; (next = NextDue()) >= 0; )
            {
                (MonoBehaviour script, string method, double time) = invokes[next];
                invokes.RemoveAt(next);
                script.Message(method);
            }
            Input.held.Clear();
            inFrame = false;
            if (pending == null)
                return false;
            string scene = pending;
            pending = null;
            LoadScene(scene);
            return true;
        }

        static int NextDue()
        {
            int next = -1;
            for (int i = 0; i < invokes.Count; i++)
                if (invokes[i].time <= now + 1e-6 && (next < 0 || invokes[i].time < invokes[next].time))
                    next = i;
            return next;
        }
    }
}
