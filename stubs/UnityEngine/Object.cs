// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform and RectTransform. Not Unity's code; the lifecycle itself runs in Host.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        // A destroyed object equals null and converts to false, as in the engine.
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? b && ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other ? this == other : o == null && !this;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static void Destroy(Object obj) => Destroy(obj, 0);
        public static void Destroy(Object obj, float t) { if (obj) Host.destroys.Add((obj, Time.time + t)); }
        public static void DontDestroyOnLoad(Object obj) { if (obj is GameObject go) go.kept = true; }

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(object)original).gameObject;
            GameObject copy = source.Copy(null);
            copy.name = source.name + "(Clone)";
            Host.Activated(copy);
            return original is GameObject ? (T)(object)copy : (T)(object)copy.components[source.components.IndexOf((Component)(object)original)];
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original);
            Transform t = copy is GameObject go ? go.transform : ((Component)(object)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            bool ui = Array.Exists(types, t => t == typeof(RectTransform) || t.Namespace == "UnityEngine.UI");
            transform = ui ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Host.objects.Add(this);
            foreach (Type t in types)
                if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        public Component AddComponent(Type t)
        {
            Component c = (Component)Activator.CreateInstance(t);
            c.gameObject = this;
            components.Add(c);
            if (!Host.building && activeInHierarchy) Host.Awaken(c);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return null;
        }

        public T[] GetComponents<T>() where T : Component => components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) Host.Activated(this);
        }

        public void SendMessage(string methodName)
        {
            bool heard = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour) heard |= Host.Call(c, methodName);
            if (!heard) Host.Log.WriteLine("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) => Host.objects.Find(o => o.name == name && o.activeInHierarchy);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();

        public static GameObject FindGameObjectWithTag(string tag) => Host.objects.Find(o => o.tag == tag && o.activeInHierarchy);

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name, transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]) { tag = tag, active = active };
            copy.transform.SetParent(parent);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components)
                if (!(c is Transform)) copy.components.Add(c.Clone(copy));
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Copy(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal Component Clone(GameObject owner)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = owner;
            c.awoken = c.started = false;
            return c;
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                bool was = isEnabled;
                isEnabled = value;
                if (!was && value && awoken && gameObject.activeInHierarchy) Host.Call(this, "OnEnable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = this, routine = routine };
            Host.coroutines.Add(c);
            c.Step();
            return c;
        }

        public static void print(object message) => Host.Log.WriteLine(message);
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent { get => parentTransform; set => SetParent(value); }

        // Keeps the world position, as the engine's SetParent does by default.
        public void SetParent(Transform newParent)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            position = p;
            rotation = r;
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 q = localPosition + localRotation * Vector3.Scale(localScale, p);
            return parent == null ? q : parent.TransformPoint(q);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 q = Quaternion.Inverse(localRotation) * ((parent == null ? p : parent.InverseTransformPoint(p)) - localPosition);
            return new Vector3(q.x / localScale.x, q.y / localScale.y, q.z / localScale.z);
        }

        public void Translate(Vector3 v) => position += rotation * v;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
    }

    public class RectTransform : Transform
    {
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal Func<bool> ready = () => true;
        internal bool done;

        internal void Step()
        {
            try
            {
                done = !routine.MoveNext();
            }
            catch (Exception e)
            {
                done = true;
                Host.Report(e);
            }
            if (done) return;
            object wait = routine.Current;
            float until = wait is WaitForSeconds w ? Time.time + w.seconds : 0;
            ready = wait is AsyncOperation op ? () => op.isDone : () => Time.time >= until;
        }
    }
}
