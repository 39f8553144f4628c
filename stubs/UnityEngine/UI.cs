// Stand-in for the Unity engine's UI, navigation and scene-management namespaces: Text, Image and Button
// (onClick holds the handlers the inspector wires), NavMeshAgent (straight-line movement, no mesh), and the
// scene registry. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform => transform as RectTransform;
    }

    public class Text : Graphic
    {
        public string text = "";
        public Font font;
    }

    public class Image : Graphic
    {
        public float fillAmount = 1;
    }

    public class Button : Behaviour
    {
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> calls = new List<Action>();
            public void AddListener(Action call) => calls.Add(call);
            public void Invoke()
            {
                foreach (Action call in calls)
                    try { call(); }
                    catch (Exception e) { Host.Report(e); }
            }
        }
    }
}

namespace UnityEngine.AI
{
    // Moves its object straight toward the destination at its speed each frame while not stopped.
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public bool isStopped, hasPath;
        Vector3 target;

        public Vector3 destination { get => target; set { target = value; hasPath = true; } }
        public void Stop(bool stopUpdates) => isStopped = true;
        public void Resume() => isStopped = false;

        void Update()
        {
            if (hasPath && !isStopped) transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    // The build settings' scene list: a build index is a scene's place in it.
    public static class SceneManager
    {
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        public static void AddScene(string name, Action build) => scenes.Add((name, build));
        public static int IndexOf(string name) => scenes.FindIndex(s => s.name == name);
    }
}
