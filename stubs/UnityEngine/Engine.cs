// A plain stand-in for the Unity engine, written for the scripts in src/: time, input, the camera,
// animator, line renderer and console, and Engine.Step, the frame loop that the host drives.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        // One frame: sets Time, calls Start once on each enabled script not started yet, then
        // Update, then goes on with the coroutines that are due, then LateUpdate. Inactive objects
        // and their coroutines are skipped.
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.now += deltaTime;
            Each(script => { if (!script.started) { script.started = true; script.Call("Start"); } }, false);
            Each(script => script.Call("Update"), true);
            Each(script => script.ResumeDue(), false);
            Each(script => script.Call("LateUpdate"), true);
            Input.keysDown.Clear();
        }

        static void Each(Action<MonoBehaviour> call, bool startedOnly)
        {
            foreach (GameObject gameObject in GameObject.scene.ToArray())
            {
                foreach (Component component in gameObject.components.ToArray())
                {
                    MonoBehaviour script = component as MonoBehaviour;
                    if (script == null || gameObject.dropped || !gameObject.activeSelf || !script.enabled) continue;
                    if (!startedOnly || script.started) call(script);
                }
            }
        }
    }

    public static class Time
    {
        internal static double now;

        public static float deltaTime { get; internal set; }
        public static float time { get { return (float)now; } }
        public static float fixedDeltaTime = 0.02f;
    }

    // Reads what the host sets: SetAxis, PressKey (down for the next frame only) and SetButton.
    public static class Input
    {
        static Dictionary<string, float> axes = new Dictionary<string, float>();
        static HashSet<string> buttons = new HashSet<string>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
        public static void PressKey(KeyCode key) { keysDown.Add(key); }

        public static void SetButton(string buttonName, bool held)
        {
            if (held) buttons.Add(buttonName);
            else buttons.Remove(buttonName);
        }

        public static float GetAxis(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0;
        }

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }

        public static bool anyKey
        {
            get
            {
                foreach (float value in axes.Values)
                {
                    if (value != 0) return true;
                }
                return keysDown.Count > 0 || buttons.Count > 0;
            }
        }
    }

    public class Camera : Behaviour
    {
        // The Camera of the active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (GameObject gameObject in GameObject.scene)
                {
                    Camera camera = gameObject.GetComponent<Camera>();
                    if (gameObject.activeSelf && gameObject.tag == "MainCamera" && camera != null) return camera;
                }
                return null;
            }
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> flags = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { flags[name] = value; }

        public bool GetBool(string name)
        {
            bool value;
            return flags.TryGetValue(name, out value) && value;
        }
    }

    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[0];

        public int positionCount
        {
            get { return positions.Length; }
            set { Array.Resize(ref positions, value); }
        }

        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
        public Vector3 GetPosition(int index) { return positions[index]; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
