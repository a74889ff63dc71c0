// Stand-in for Unity (UnityEngine), not Unity itself: only the members that src/ calls, with
// Unity's behaviour and no rendering. Engine.cs runs the frames.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // As in Unity, a component made with new and on no object counts as null.
        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || (o is Component c && ReferenceEquals(c.gameObject, null));
        }

        public static bool operator ==(Object a, Object b)
        {
            return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Copies the object, with its SpriteRenderer, into the current scene at the position,
        /// named as the original plus "(Clone)".
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject go = new GameObject(original.name + "(Clone)");
            go.transform.position = position;
            go.transform.localScale = original.transform.localScale;
            go.SetActive(original.activeSelf);
            SpriteRenderer renderer = original.GetComponent<SpriteRenderer>();
            if (renderer != null)
            {
                SpriteRenderer copy = go.AddComponent<SpriteRenderer>();
                copy.sprite = renderer.sprite;
                copy.sortingOrder = renderer.sortingOrder;
            }
            return go;
        }

        /// <summary>
        /// Removes the object and its children at the end of the frame.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            Engine.destroyed.Add(obj);
        }
    }

    public class GameObject : Object
    {
        public Transform transform = new Transform();
        internal List<Component> components = new List<Component>();
        bool active = true;

        /// <summary>
        /// Makes a shown object in the current scene.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform.gameObject = this;
            Engine.objects.Add(this);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        /// <summary>
        /// Shown when it and all its parents are active.
        /// </summary>
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        /// <summary>
        /// The first component of type T, or null when there is none.
        /// </summary>
        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Finds only objects shown in the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.objects)
            {
                if (go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        // The position is kept in world space, so setting a parent keeps it, as in Unity; nothing
        // here moves a parent, so children are not moved with one.
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Runs the coroutine up to its first yield now; Engine resumes it.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(this, routine);
        }
    }
}
