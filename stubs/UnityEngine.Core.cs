// Stand-in for UnityEngine's objects (Object, GameObject, Component, Behaviour, MonoBehaviour, Transform):
// plain objects in one scene list that Host runs; no engine, no rendering.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Every GameObject joins one scene list when it is constructed, and Destroy takes it and its
    /// children out of that list at once, whereas Unity destroys at the end of the frame.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Alive(Object obj) => !ReferenceEquals(obj, null) && !obj.destroyed;

        // 破棄されたものはnullと同じ
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object obj) => Alive(obj);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        // 子も一緒にすぐシーンから消える
        public static void Destroy(Object obj)
        {
            // Passing a component throws InvalidCastException here, whereas Unity's Destroy
            // removes just that component.
            GameObject GameObj = (GameObject)obj;
            GameObj.transform.SetParent(null);
            GameObj.Remove();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).dontDestroy = true;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool dontDestroy;
        bool active = true;

        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool activeSelf => active;
        internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            // Reporting each change of active state through Host.Say is extra output that Unity
            // does not produce.
            Host.Say(name + (value ? ": shown" : ": hidden"));
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) => Host.objects.Find(obj => obj.name == name && obj.activeInHierarchy);

        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray()) Host.Call(component, methodName);
        }

        internal void Remove()
        {
            foreach (Transform child in transform) child.gameObject.Remove();
            foreach (Component component in components) component.destroyed = true;
            destroyed = true;
            Host.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
    }

    // 回転と拡大はなし
    public class Transform : Component, IEnumerable
    {
        List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Transform parent { get; private set; }

        public Vector3 position
        {
            get => parent == null ? localPosition : Offset(parent.position, localPosition, 1);
            set => localPosition = parent == null ? value : Offset(value, parent.position, -1);
        }

        static Vector3 Offset(Vector3 a, Vector3 b, float sign) => new Vector3(a.x + sign * b.x, a.y + sign * b.y, a.z + sign * b.z);

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        // 非表示の子も探す
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
            {
                found = found.children.Find(child => child.gameObject.name == part);
                if (ReferenceEquals(found, null)) return null;
            }
            return found;
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }
}
