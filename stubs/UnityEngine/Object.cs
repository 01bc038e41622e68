// A plain stand-in for the Unity engine, written for this project: objects, components and the scene graph.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Engine.Copy(original, null, original.name + "(Clone)");
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.WakeTree(copy);
            return copy;
        }

        /// <summary>The copy keeps the original's local position under the parent.</summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject copy = Engine.Copy(original, parent, original.name + "(Clone)");
            Engine.WakeTree(copy);
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal bool awoken, started;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public T GetComponent<T>() => owner.GetComponent<T>();
        public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour { }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene = true;

        public Transform transform { get; }
        public int layer;
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>A new object enters the loaded scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            Engine.scene.Add(this);
        }

        internal Component Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
            return component;
        }

        public Component AddComponent(Type componentType)
        {
            Component component = Attach((Component)Activator.CreateInstance(componentType));
            Engine.Wake(this);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
                Engine.WakeTree(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>This object first, then its active children, depth first.</summary>
        public T GetComponentInChildren<T>()
        {
            // Returns this object's component even when the object itself is inactive; Unity's
            // GetComponentInChildren by default skips components on inactive objects, this one
            // included.
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                if (found == null && child.gameObject.activeSelf)
                    found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            // World position here is the sum of local positions; Unity also applies each parent's
            // rotation and scale, so children of rotated or scaled parents land elsewhere there.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        /// <summary>Setting it turns the z angle toward the vector.</summary>
        public Vector3 right
        {
            get
            {
                float angle = rotation.eulerAngles.z * MathF.PI / 180;
                return new Vector3(MathF.Cos(angle), MathF.Sin(angle), 0);
            }
            set => rotation = Quaternion.Euler(0, 0, MathF.Atan2(value.y, value.x) * 180 / MathF.PI);
        }

        public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

        /// <summary>The direct children.</summary>
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        /// <summary>
        /// Moves along world axes; Unity's Translate defaults to the object's own axes, so a
        /// rotated object moves another way there.
        /// </summary>
        public void Translate(Vector3 translation) => position = position + translation;

        internal void CopyFrom(Transform original, Transform newParent)
        {
            parentTransform = newParent;
            newParent?.children.Add(this);
            localPosition = original.localPosition;
            localScale = original.localScale;
            rotation = original.rotation;
        }
    }
}
