// A plain stand-in for the Unity engine, which can't run here: only the members that src/ and the
// other stand-ins call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static implicit operator bool(Object exists)
        {
            return exists != null;
        }

        public static Object FindObjectOfType(Type type)
        {
            // The newest object first, so an object placed last in the scene is the one found.
            for (int i = GameObject.scene.Count - 1; i >= 0; i--)
            {
                foreach (Component component in GameObject.scene[i].components)
                {
                    if (type.IsInstanceOfType(component))
                        return component;
                }
            }
            return null;
        }

        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // Calls the method on each component; a coroutine runs to its end at once, the time
        // moving on by the seconds of each WaitForSeconds it yields.
        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (Component component in components)
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method == null)
                    continue;
                received = true;
                IEnumerator routine = method.Invoke(component, null) as IEnumerator;
                while (routine != null && routine.MoveNext())
                {
                    WaitForSeconds wait = routine.Current as WaitForSeconds;
                    if (wait != null)
                        Time.timeSinceLevelLoad += wait.seconds;
                }
            }
            if (!received)
                Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }
    }

    public static class Time
    {
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // The bridge to the device's Java classes: it reports the call it would make.
    public class AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Debug.Log(className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }
    }

    public static class Application
    {
        // The app's identifier, as the engine's settings would hold it.
        public static string identifier = "YOUR_APP_IDENTIFIER";

        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL(" + url + ")");
        }
    }
}
