// Stand-in for the Unity engine: objects, game objects and their components.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();
        internal Object Clone() => (Object)MemberwiseClone();

        /// <summary>
        /// Only a GameObject can be passed here, since the original is cast to one; Unity also
        /// clones from a component and returns the clone's matching component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object =>
            Instantiate(original, ((GameObject)(Object)original).transform.position, Quaternion.identity);

        /// <summary>
        /// Clones the GameObject with its children and components; a field of a script that points at
        /// the original's own objects or components points at the clone's.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            // The copy keeps the original's name unchanged, where Unity appends (Clone) to it.
            GameObject copy = ((GameObject)(Object)original).Copy(map);
            copy.transform.parent = null;
            copy.transform.position = position;
            Object Own(Object o) => o is not null && map.TryGetValue(o, out Object own) ? own : o;
            foreach (MonoBehaviour script in map.Values.OfType<MonoBehaviour>())
                for (System.Type t = script.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (var field in t.GetFields(Host.Members | System.Reflection.BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(script);
                        if (value is Object o)
                            field.SetValue(script, Own(o));
                        else if (value is Object[] array)
                        {
                            var clone = (Object[])array.Clone();
                            for (int i = 0; i < clone.Length; i++) clone[i] = Own(clone[i]);
                            field.SetValue(script, clone);
                        }
                    }
            Host.Awaken(copy);
            return (T)(Object)copy;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) => Host.toDestroy.Add((GameObject)obj);
        /// <summary>
        /// Takes only a GameObject here, where Unity also accepts a component and keeps its
        /// GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => Host.kept.Add((GameObject)target);
        public static T[] FindObjectsOfType<T>() where T : Component => Host.Live<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        public Transform transform;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            if (value) Host.Awaken(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour) Host.Awaken(this);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        internal GameObject Copy(Dictionary<Object, Object> map)
        {
            var copy = (GameObject)Clone();
            map[this] = copy;
            copy.components = new List<Component>();
            foreach (Component component in components)
            {
                var own = (Component)component.Clone();
                own.gameObject = copy;
                if (own is MonoBehaviour script) script.awoken = script.started = false;
                map[component] = own;
                copy.components.Add(own);
            }
            copy.transform = (Transform)map[transform];
            copy.transform.children = new List<Transform>();
            Host.objects.Add(copy);
            foreach (Transform child in transform.children)
            {
                GameObject ownChild = child.gameObject.Copy(map);
                ownChild.transform.parent = copy.transform;
                copy.transform.children.Add(ownChild.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) =>
            Host.routines.Add(new Host.Routine { owner = this, method = methodName, time = Time.time + time });

        public void StartCoroutine(IEnumerator routine) => Host.Step(new Host.Routine { owner = this, steps = routine });
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Vector3 local;

        public Transform parent { get; internal set; }

        /// <summary>In the world; a child keeps its offset to its parent.</summary>
        public Vector3 position
        {
            // Adds the parent's offset only, where Unity also applies the parent's rotation and
            // scale.
            get => parent == null ? local : parent.position + local;
            set => local = parent == null ? value : value - parent.position;
        }

        /// <summary>Keeps the world position.</summary>
        public void SetParent(Transform p)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            position = world;
        }
    }
}
