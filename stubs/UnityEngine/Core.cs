// Plain stand-in for the Unity engine (not the engine itself): objects, components and transforms.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class SerializeField : Attribute
    {
    }

    public class Object
    {
        public string name;

        internal Object Copy()
        {
            return (Object)MemberwiseClone();
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Engine.Instantiate(original, position, rotation);
        }

        // Only whole objects are destroyed here; the game passes nothing else.
        public static void Destroy(Object obj, float t = 0f)
        {
            Engine.dying.Add((obj as GameObject, Engine.time + t));
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        public List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.roots.Add(this);
        }

        public T AddComponent<T>() where T : Component
        {
            Type type = typeof(T);
            // Scripts without a parameterless constructor are made as scene loading makes them.
            T c = (T)(type.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(type) : RuntimeHelpers.GetUninitializedObject(type));
            c.gameObject = this;
            components.Add(c);
            Transform top = transform;
            while (top != null && top.parent != null)
                top = top.parent;
            if (c is MonoBehaviour m && Engine.roots.Contains(top.gameObject))
                Engine.Send(m, "Awake");
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t)
                    return t;
            return default;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.Active().FindAll(g => g.tag == tag).ToArray();
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        public List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 eulerAngles;

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Quaternion rotation
        {
            set { eulerAngles = value.eulerAngles; }
        }

        public void Rotate(Vector3 angles)
        {
            eulerAngles += angles;
        }

        // Keeps the local position, so a child set up at (x, y) stays at that offset.
        public void SetParent(Transform p)
        {
            Engine.roots.Remove(gameObject);
            parent = p;
            p.children.Add(this);
        }
    }
}
