// Plain stand-in for the Unity engine: Object, GameObject, Component, Transform, Behaviour and
// MonoBehaviour. A destroyed object compares equal to null and converts to false, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Objects carry a destroyed flag that makes them equal null and convert to false. GameObject,
    /// Behaviour and Transform pass adding, activation, enabling and destroying to Engine, which
    /// sends the messages.
    /// </summary>
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj, float t = 0f) { Engine.Destroy(obj, t); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be cloned here, and a component throws on the cast. Unity
            // instead clones the component's object and returns the copy's component.
            return (T)(Object)Engine.Instantiate((GameObject)(Object)original, position, rotation);
        }
        public static Object FindObjectOfType(Type type) { return Engine.FindObjectOfType(type); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool template;
        public int layer;

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool template)
        {
            this.name = name;
            this.template = template;
            Attach(new Transform());
            if (!template) Engine.scene.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            Engine.Added(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
            {
                if (c is T t && !c.destroyed) return t;
            }
            return null;
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            if (!value) Engine.Deactivate(this);
            active = value;
            if (value) Engine.Activate(this);
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.scene)
            {
                // Only whole names match here, while Unity also takes a slash path such as
                // Parent/Child.
                if (go.name == name && !go.destroyed && go.activeInHierarchy) return go;
            }
            return null;
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
            {
                // A missing receiver is ignored here, while Unity's default options log an error.
                Engine.Send(c, methodName, value == null ? new object[0] : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        internal bool awoken, started, onEnabled;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        internal Component CloneFor(GameObject owner)
        {
            Component c = (Component)MemberwiseClone();
            c.awoken = c.started = c.onEnabled = false;
            c.destroyed = false;
            c.Renew();
            owner.Attach(c);
            return c;
        }

        /// <summary>Gives a clone its own copies of the engine state that must not be shared.</summary>
        internal virtual void Renew() { }
    }

    public class Transform : Component
    {
        internal Vector3 local;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Quaternion rotation { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Vector3 position
        {
            // Only the parent's offset is added here, while Unity also applies the parent's
            // rotation and scale.
            get { return parentTransform == null ? local : parentTransform.position + local; }
            set { local = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
                // A child given to a Resources placeholder is part of that prefab, as Unity saves it in the asset.
                if (value == null || !value.gameObject.template || gameObject.template) return;
                gameObject.template = true;
                Engine.scene.Remove(gameObject);
            }
        }

        /// <summary>Moves in the object's own frame: the step is turned by the rotation about z.</summary>
        public void Translate(Vector3 translation)
        {
            double a = rotation.z * Math.PI / 180;
            float x = (float)(translation.x * Math.Cos(a) - translation.y * Math.Sin(a));
            float y = (float)(translation.x * Math.Sin(a) + translation.y * Math.Cos(a));
            position = position + new Vector3(x, y, translation.z);
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                Engine.EnabledChanged(this);
            }
        }
    }

    public sealed class Coroutine { }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { Engine.Schedule(this, methodName, time, -1); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Schedule(this, methodName, time, repeatRate); }
        public void CancelInvoke(string methodName) { Engine.Cancel(this, methodName); }
        public Coroutine StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); return new Coroutine(); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
}
