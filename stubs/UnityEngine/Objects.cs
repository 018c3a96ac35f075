// A plain stand-in for the Unity engine, written for the scripts in src/: game objects, their
// components and scripts, transforms and coroutines. A scene is the list of objects made since the
// last SceneManager.LoadScene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool dropped;

        public string name;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public bool activeSelf { get; private set; }
        public GameObject gameObject { get { return this; } }

        public void SetActive(bool value)
        {
            // Only the flag changes: no OnEnable or OnDisable is sent, unlike Unity.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component
        {
            // No Awake or OnEnable runs here, unlike Unity, where AddComponent calls them at once;
            // Start comes on the next Engine.Step.
            T component = Activator.CreateInstance<T>();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T) return (T)component;
            }
            return null;
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject gameObject in scene)
            {
                if (gameObject.activeSelf && gameObject.name == name) return gameObject;
            }
            return null;
        }

        // Calls methodName, public or not, on each script of this object, with value where the
        // method takes one.
        public void SendMessage(string methodName, object value)
        {
            // Goes to scripts of inactive objects too and says nothing when no method matches,
            // unlike Unity, which skips inactive objects and logs an error for a message with no
            // receiver.
            foreach (Component component in components.ToArray())
            {
                if (component is MonoBehaviour) ((MonoBehaviour)component).Call(methodName, value);
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        List<IEnumerator> routines = new List<IEnumerator>();
        List<double> due = new List<double>();

        MethodInfo Method(string methodName)
        {
            return GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        internal void Call(string methodName, params object[] args)
        {
            MethodInfo method = Method(methodName);
            if (method == null) return;
            object[] given = method.GetParameters().Length == 0 ? null : args;
            method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, given, null);
        }

        // Runs the named IEnumerator method of this script up to its first yield; Engine.Step goes
        // on with it once it is due.
        public void StartCoroutine(string methodName)
        {
            // Returns nothing, unlike Unity, which returns a Coroutine.
            IEnumerator routine = (IEnumerator)Method(methodName).Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
            routines.Add(routine);
            due.Add(Time.now);
            Resume(routines.Count - 1);
        }

        internal void ResumeDue()
        {
            for (int i = routines.Count - 1; i >= 0; i--)
            {
                if (due[i] <= Time.now) Resume(i);
            }
        }

        void Resume(int i)
        {
            IEnumerator routine = routines[i];
            if (!routine.MoveNext())
            {
                routines.RemoveAt(i);
                due.RemoveAt(i);
                return;
            }
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            // Anything else than WaitForSeconds waits for the next frame.
            due[i] = Time.now + (wait != null ? wait.seconds : 1e-9);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set { rotation = Quaternion.LookRotation(value); }
        }

        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation = rotation * Quaternion.Euler(new Vector3(xAngle, yAngle, zAngle));
        }
    }
}
