// Stand-in for Unity's scene objects: Object, GameObject, Component, Behaviour, MonoBehaviour and RequireComponent.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return o != null; }

        /// <summary>A destroyed object equals null, as in Unity.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj != null) Engine.destroyQueue.Add(obj);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.kept = true;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = GameObject.Copy(source, null);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (original is GameObject) return copy as T;
            return copy.GetComponent(original.GetType()) as T;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type type) { m_Type0 = type; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly HashSet<Type> destroyedTypes = new HashSet<Type>();
        internal bool kept;
        internal bool prefab;
        bool active = true;

        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool prefab)
        {
            this.prefab = prefab;
            base.name = name;
            AddComponent(typeof(Transform));
            if (!prefab)
            {
                Engine.objects.Add(this);
                Engine.namesSeen.Add(name);
            }
        }

        public override string name
        {
            get { return base.name; }
            set { base.name = value; if (!prefab) Engine.namesSeen.Add(value); }
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only sets the flag; unlike Unity, no OnEnable or OnDisable is called on the components.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        /// <summary>
        /// An active object of that name. Scenes are not shipped, so a name that no object of the
        /// current scene has had yet gets a blank placeholder at the origin.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.objects)
                if (go.name == name && !go.destroyed && go.activeInHierarchy) return go;
            if (Engine.namesSeen.Contains(name)) return null;
            return new GameObject(name);
        }

        public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }

        /// <summary>
        /// A missing component is added here when its type is a concrete Component from this
        /// assembly, other than Behaviour or MonoBehaviour, and was not destroyed on this object
        /// before; Unity's GetComponent returns null instead.
        /// </summary>
        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            if (type.Assembly != typeof(GameObject).Assembly || type.IsAbstract || destroyedTypes.Contains(type)
                || !typeof(Component).IsAssignableFrom(type) || type == typeof(MonoBehaviour) || type == typeof(Behaviour))
                return null;
            return AddComponent(type);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (components.Find(c => !c.destroyed && req.m_Type0.IsInstanceOfType(c)) == null) AddComponent(req.m_Type0);
            Component component = (Component)Activator.CreateInstance(type, true);
            component.owner = this;
            components.Add(component);
            component.OnAttach();
            // Awake runs here even when the object is inactive, whereas Unity waits until the
            // object is first active.
            if (!prefab) Engine.Call(component, "Awake");
            return component;
        }

        public void SendMessage(string methodName) { Engine.Send(this, methodName, null, false); }

        public void SendMessage(string methodName, object value) { Engine.Send(this, methodName, value, true); }

        /// <summary>Copies the object, its components' fields and its children.</summary>
        internal static GameObject Copy(GameObject source, Transform parent)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.active = source.active;
            if (parent != null) copy.transform.SetParent(parent, false);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component target = copy.components.Find(x => x.GetType() == c.GetType()) ?? copy.AddComponent(c.GetType());
                // Every instance field is copied, including private and unserialized ones, and
                // only after Awake has already run on the new component; Unity copies serialized
                // fields only and calls Awake on the finished clone.
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(target, f.GetValue(c));
                target.owner = copy;
            }
            foreach (Transform child in source.transform.children.ToArray()) Copy(child.gameObject, copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }

        public Transform transform { get { return owner.transform; } }

        public override string name { get { return owner.name; } set { owner.name = value; } }

        public string tag { get { return owner.tag; } set { owner.tag = value; } }

        public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }

        public void SendMessage(string methodName) { owner.SendMessage(methodName); }

        public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }

        internal virtual void OnAttach() { }

        /// <summary>The state that the start's show command prints, beyond the component's name.</summary>
        internal virtual string State() { return ""; }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool started;

        /// <summary>
        /// Setting it calls no OnEnable or OnDisable, unlike Unity.
        /// </summary>
        public bool enabled { get { return isEnabled; } set { isEnabled = value; } }

        internal override string State() { return isEnabled ? "" : " off"; }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine(this, routine);
            Engine.coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Engine.coroutines) if (c.owner == this) c.done = true;
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Time.now + time });
        }

        public static void print(object message) { Debug.Log(message); }
    }
}
