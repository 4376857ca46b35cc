// Stands in for the Unity engine: objects, components and the frame loop, with only what the
// scripts in src/ use and what the start in example/ needs to drive them. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Destroy acts at once and only on GameObjects (with their children). Unity defers
        /// destruction to the end of the frame and also destroys a component passed to it.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.destroyed = true;
                SceneManager.objects.Remove(go);
                foreach (Transform child in go.transform) Destroy(child.gameObject);
            }
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            SceneManager.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            // Deactivating sends no OnDisable here, whereas Unity calls OnDisable on the object's
            // enabled behaviours when SetActive(false) runs.
            if (value) Wake();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Wake();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public static GameObject Find(string name) => SceneManager.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        /// <summary>Calls the method of that name on every component that has one.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in GetComponents<Component>()) component.Send(methodName, value);
        }

        /// <summary>Awake, then OnEnable if enabled, once for each behaviour of an active object that never ran.</summary>
        internal void Wake()
        {
            if (SceneManager.building || !activeInHierarchy) return;
            foreach (var behaviour in GetComponents<Behaviour>().Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                behaviour.Send("Awake");
                if (behaviour.enabled) behaviour.Send("OnEnable");
            }
            foreach (Transform child in transform) child.gameObject.Wake();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() where T : Component
        {
            var found = GetComponent<T>();
            foreach (Transform child in transform) found ??= child.GetComponentInChildren<T>();
            return found;
        }

        internal void Send(string methodName, params object[] args)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try { method.Invoke(this, method.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
        }
    }

    public class Transform : Component, IEnumerable
    {
        /// <summary>
        /// A plain world position: moving a parent does not move its children here, unlike Unity,
        /// where children follow their parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get => parentTransform;
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, started;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (awoken && gameObject.activeInHierarchy) Send(value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => SceneManager.invokes.Add((this, methodName, SceneManager.time + time));
        public bool IsInvoking(string methodName) => SceneManager.invokes.Any(i => i.target == this && i.method == methodName);
        public void CancelInvoke(string methodName) => SceneManager.invokes.RemoveAll(i => i.target == this && i.method == methodName);
        public static void print(object message) => Debug.Log(message);
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// The frame loop. Scenes are builders registered under their build index; Application.LoadLevel
    /// loads one at the end of the frame.
    /// </summary>
    public static class SceneManager
    {
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static bool building;
        internal static int pending = -1;
        internal static double time;

        /// <summary>Destroys the old scene, builds the new one, then wakes its active objects.</summary>
        public static void Load(int index)
        {
            foreach (var go in objects) go.destroyed = true;
            objects.Clear();
            invokes.Clear();
            pending = -1;
            building = true;
            scenes[index]();
            building = false;
            foreach (var root in objects.Where(g => g.transform.parent == null).ToList()) root.Wake();
        }

        /// <summary>Runs one frame of the given length; true when it ended by loading a scene.</summary>
        public static bool Frame(float step = 1f / 60)
        {
            Time.deltaTime = step * Time.timeScale;
            time += Time.deltaTime;
            List<Behaviour> starting;
            while ((starting = Running(b => !b.started)).Count > 0)
            {
                foreach (var behaviour in starting)
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
            }
            foreach (var behaviour in Running(b => b.started))
            {
                if (behaviour.enabled && behaviour.gameObject.activeInHierarchy) behaviour.Send("Update");
            }
            foreach (var invoke in invokes.Where(i => i.due <= time).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(invoke);
                if (!invoke.target.gameObject.destroyed) invoke.target.Send(invoke.method);
            }
            Input.keysDown.Clear();
            if (pending < 0) return false;
            Load(pending);
            return true;
        }

        static List<Behaviour> Running(Func<Behaviour, bool> which) =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(b => b.enabled && which(b)).ToList<Behaviour>();
    }
}
