// Stand-in for the Unity engine's scene objects and frame loop: not the engine, only what the
// game's scripts, the example and the tests call. Engine is the stand-in's own: the host runs
// frames with it, and what a player would see or hear change is printed through Engine.Print.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static Action<string> Print = Console.WriteLine;

        internal static readonly List<GameObject> objects = new List<GameObject> ();
        static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>> ();
        internal static bool running;

        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Runs one frame: Awake for components whose object is active for the first time, then Start
        /// before their first Update, Update, the coroutines whose AsyncOperation is done, LateUpdate,
        /// and the audio for the frame's length. A Start that returns IEnumerator runs as a coroutine.
        /// </summary>
        public static void RunFrame(float seconds)
        {
            running = true;
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Each ("Awake", b => !b.awoken, b => b.awoken = true);
            Each ("Start", b => b.awoken && !b.started, b => b.started = true);
            Each ("Update", b => b.started, b => { });
            Application.Answer ();
            // A coroutine goes on while its object is active, and ends at its last yield.
            foreach (KeyValuePair<MonoBehaviour, IEnumerator> coroutine in coroutines.ToArray ())
            {
                AsyncOperation waited = coroutine.Value.Current as AsyncOperation;
                if (!coroutine.Key || !coroutine.Key.gameObject.activeInHierarchy || (waited == null || waited.isDone) && !coroutine.Value.MoveNext ())
                {
                    coroutines.Remove (coroutine);
                }
            }
            Each ("LateUpdate", b => b.started, b => { });
            foreach (GameObject obj in objects.ToArray ())
            {
                AudioSource source = obj.GetComponent<AudioSource> ();
                if (source)
                {
                    source.Advance (seconds);
                }
            }
        }

        static void Each(string message, Func<MonoBehaviour, bool> due, Action<MonoBehaviour> mark)
        {
            foreach (GameObject obj in objects.ToArray ())
            {
                foreach (MonoBehaviour behaviour in obj.GetComponents<MonoBehaviour> ())
                {
                    if (behaviour && obj.activeInHierarchy && due (behaviour))
                    {
                        mark (behaviour);
                        MethodInfo method = behaviour.GetType ().GetMethod (message, Flags, null, Type.EmptyTypes, null);
                        if (method != null)
                        {
                            IEnumerator coroutine = Invoke (method, behaviour, null) as IEnumerator;
                            if (coroutine != null && coroutine.MoveNext ())
                            {
                                coroutines.Add (new KeyValuePair<MonoBehaviour, IEnumerator> (behaviour, coroutine));
                            }
                        }
                    }
                }
            }
        }

        internal static object Invoke(MethodInfo method, object target, object[] args)
        {
            try
            {
                return method.Invoke (target, args);
            } catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
                return null;
            }
        }

        /// <summary>
        /// Unloads the scene and starts the application anew: the scripts' static fields, time,
        /// volume, screen sleep, the camera permission and the quit flag are reset, and PlayerPrefs
        /// are read again from their file.
        /// </summary>
        public static void Reset()
        {
            objects.Clear ();
            coroutines.Clear ();
            running = false;
            foreach (Type type in typeof(Engine).Assembly.GetTypes ())
            {
                if (type.IsSubclassOf (typeof(MonoBehaviour)))
                {
                    foreach (FieldInfo field in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        field.SetValue (null, null);
                    }
                }
            }
            Time.timeScale = 1f;
            AudioListener.volume = 1f;
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
            Application.hasQuit = false;
            Application.authorizationRefused = false;
            Application.authorized = false;
            PlayerPrefs.Reload ();
        }

        /// <summary>
        /// Unloads the scene before the host builds the next one: every object that DontDestroyOnLoad
        /// did not keep is destroyed.
        /// </summary>
        public static void UnloadScene()
        {
            foreach (GameObject obj in objects.FindAll (o => !o.kept))
            {
                obj.destroyed = true;
            }
        }

        /// <summary>
        /// Sets the field and prints the line when the value changes while the scene runs.
        /// </summary>
        internal static void Change<T>(ref T field, T value, string line)
        {
            if (!Equals (field, value) && running)
            {
                Print (line);
            }
            field = value;
        }

        internal static bool Send(Component component, string methodName, object value)
        {
            MethodInfo method = component.GetType ().GetMethod (methodName, Flags);
            if (method != null)
            {
                Invoke (method, component, method.GetParameters ().Length == 0 ? null : new[] { value });
            }
            return method != null;
        }
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool alive
        {
            get { return !destroyed; }
        }

        public static implicit operator bool(Object obj)
        {
            return obj != null && obj.alive;
        }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject && obj.alive && Engine.running)
            {
                Engine.Print ("removed: " + obj.name);
            }
            obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component> ();
        bool active = true;
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform> ();
            Engine.objects.Add (this);
        }

        public Transform transform
        {
            get { return GetComponent<Transform> (); }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            Engine.Change (ref active, value, (value ? "shown: " : "hidden: ") + name);
        }

        /// <summary>
        /// Adds the component and the ones that its RequireComponent attributes name.
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent (typeof(T));
        }

        Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes (typeof(RequireComponent), true))
            {
                if (components.Find (c => required.type.IsInstanceOfType (c)) == null)
                {
                    AddComponent (required.type);
                }
            }
            Component component = (Component)Activator.CreateInstance (type);
            component.gameObject = this;
            components.Add (component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find (c => c is T && c);
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.FindAll (c => c is T && c).ConvertAll (c => (T)c).ToArray ();
        }

        /// <summary>
        /// Calls the method of that name, public or not, on every component that has one.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (Component component in GetComponents<Component> ())
            {
                received |= Engine.Send (component, methodName, value);
            }
            if (!received)
            {
                Engine.Print ("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>
        /// The first object of that name that is active in the scene, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.Find (o => o && o.activeInHierarchy && o.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        internal override bool alive
        {
            get { return !destroyed && gameObject.alive; }
        }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T> ();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;

        /// <summary>
        /// Turns the rotation so that forward points at the target.
        /// </summary>
        public void LookAt(Transform target)
        {
            rotation = Quaternion.LookRotation (target.position - position);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }
}
