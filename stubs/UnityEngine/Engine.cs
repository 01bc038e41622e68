// A plain stand-in for the Unity engine, written for this project: the loaded scene, its frames and its loads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the stand-in: it registers a builder per scene name, keeps prefabs out of the
    /// scene and runs the frames.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static string pendingScene;
        static bool building;

        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        public static string loadedScene { get; private set; }
        public static IEnumerable<GameObject> Objects => scene.ToArray();

        /// <summary>Empties the scene and the input, and seeds Random again, for a new run.</summary>
        public static void Reset()
        {
            scene.Clear();
            pendingScene = loadedScene = null;
            Input.Reset();
            Random.Seed();
        }

        /// <summary>Takes an object and its children out of the scene, to serve only as Instantiate's original.</summary>
        public static GameObject Prefab(GameObject original)
        {
            original.inScene = false;
            scene.Remove(original);
            foreach (Transform child in original.transform.children)
                Prefab(child.gameObject);
            return original;
        }

        /// <summary>One frame: Start on components not yet started, Update on the active ones, then the pending load.
        /// Returns whether a scene was loaded.</summary>
        public static bool Frame()
        {
            Input.BeginFrame();
            EachActive(c => { if (!c.started) { c.started = true; Call(c, "Start"); } });
            EachActive(c => { if (c.started) Call(c, "Update"); });
            if (pendingScene == null)
                return false;
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject gone in scene)
                gone.inScene = false;
            scene.Clear();
            building = true;
            builders[name]();
            building = false;
            loadedScene = name;
            foreach (GameObject built in scene.ToArray())
                Wake(built);
            return true;
        }

        static void EachActive(Action<Component> act)
        {
            for (int i = 0; i < scene.Count; i++)
                foreach (Component c in scene[i].components.ToArray())
                    if (c.owner.inScene && c.owner.activeInHierarchy)
                        act(c);
        }

        internal static void Wake(GameObject gameObject)
        {
            if (building || !gameObject.inScene || !gameObject.activeInHierarchy)
                return;
            foreach (Component c in gameObject.components.ToArray())
                if (!c.awoken)
                {
                    c.awoken = true;
                    Call(c, "Awake");
                }
        }

        internal static void WakeTree(GameObject gameObject)
        {
            Wake(gameObject);
            foreach (Transform child in gameObject.transform.children.ToArray())
                WakeTree(child.gameObject);
        }

        /// <summary>Calls a script's message by name, whatever its access; an exception is logged and play goes on.</summary>
        static void Call(Component c, string message)
        {
            MethodInfo method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            try
            {
                method?.Invoke(c, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        /// <summary>
        /// Copies an object and its children into the scene. A script keeps its public fields, its private ones
        /// start fresh; an engine component keeps all of its fields but those marked NonSerialized.
        /// </summary>
        internal static GameObject Copy(GameObject original, Transform parent, string name)
        {
            GameObject copy = new GameObject(name) { layer = original.layer };
            copy.transform.CopyFrom(original.transform, parent);
            copy.activeSelf = original.activeSelf;
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                Component clone = copy.Attach((Component)Activator.CreateInstance(component.GetType()));
                bool engine = component.GetType().Assembly == typeof(Engine).Assembly;
                for (Type type = component.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if ((engine || field.IsPublic) && !field.IsDefined(typeof(NonSerializedAttribute)))
                        {
                            object value = field.GetValue(component);
                            field.SetValue(clone, value is Array array ? array.Clone() : value);
                        }
            }
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, copy.transform, child.gameObject.name);
            return copy;
        }
    }
}
