// Stand-in for Unity: objects, components, scripts and the transform hierarchy.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void Destroy(Object obj)
        {
            // A component passed here is ignored, whereas Unity destroys it, and objects go at
            // once rather than after the current update as in Unity.
            GameObject go = obj as GameObject;
            if (go == null || go.destroyed)
            {
                return;
            }
            go.transform.SetParent(null);
            Remove(go);
            Host.StopRoutines();
        }

        static void Remove(GameObject go)
        {
            go.destroyed = true;
            Host.objects.Remove(go);
            foreach (Transform child in go.transform.children)
            {
                Remove(child.gameObject);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // The root is kept even when a child is passed, while Unity applies this only to root
            // objects and warns otherwise.
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null && !go.destroyed)
            {
                Transform root = go.transform;
                while (root.parent != null)
                {
                    root = root.parent;
                }
                root.gameObject.kept = true;
            }
        }

        // Copies a prefab with its components and their field values, as a new child of parent.
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original as GameObject;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.transform.SetParent(parent);
            copy.transform.local = source.transform.local;
            ((RectTransform)copy.transform).sizeDelta = ((RectTransform)source.transform).sizeDelta;
            // Only the original's own components are copied, not its child objects, which Unity's
            // Instantiate clones too.
            foreach (Component c in source.components)
            {
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            if (!Host.building && copy.activeInHierarchy)
            {
                Host.Enable(copy);
            }
            return copy as T;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Host.StartRoutine(this, routine);
            return new Coroutine();
        }

        internal void Call(string method)
        {
            Host.Call(this, method);
        }
    }

    public class Coroutine
    {
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool activeSelf = true;
        internal bool destroyed;
        internal bool kept;
        internal bool prefab;
        internal readonly List<Component> components = new List<Component>();

        // Every object carries a RectTransform, so UI and scene objects share one kind.
        public readonly Transform transform = new RectTransform();

        public GameObject(string name)
        {
            this.name = name;
            transform.gameObject = this;
            Host.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && !prefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            // GetComponent<Transform>() gives null here because the transform is not in the list,
            // while Unity returns it.
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (Host.building)
            {
                return;
            }
            if (!was && activeInHierarchy)
            {
                Host.Enable(this);
            }
            else if (was && !value)
            {
                Host.StopRoutines();
            }
        }

        public static GameObject Find(string name)
        {
            return Host.Live().FirstOrDefault(go => go.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return Host.Live().FirstOrDefault(go => go.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.Live().Where(go => go.tag == tag).ToArray();
        }
    }

    public class Transform : Component
    {
        internal Vector3 local;
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        // World position: the parent's plus the local offset.
        public Vector3 position
        {
            get { return parent == null ? local : parent.position + local; }
            set { local = parent == null ? value : value - parent.position; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        // Keeps the local offset under the new parent.
        public void SetParent(Transform newParent)
        {
            // Unity's one-argument SetParent keeps the world position instead.
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        public Vector2 anchoredPosition
        {
            get { return local; }
            set { local = new Vector3(value.x, value.y, local.z); }
        }
    }
}
