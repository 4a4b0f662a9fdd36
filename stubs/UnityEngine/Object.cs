// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform, RectTransform): activation with its messages, components, Instantiate and the hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// True for any non-null reference, unlike Unity's operator, which also gives false for a
        /// destroyed object.
        /// </summary>
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null);

        // Copies the hierarchy with its components and field values; references that pointed inside
        // the original point at their copies.
        public static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            // Only a GameObject can be cloned here, and passing a component throws
            // InvalidCastException, whereas Unity copies the component's whole object and returns
            // the copied component.
            var copy = ((GameObject)(Object)original).Copy(map);
            copy.name += "(Clone)";
            foreach (var component in map.Values.OfType<Component>())
                for (var type = component.GetType(); type != typeof(Object); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(component) is Object value && map.TryGetValue(value, out var mapped))
                            field.SetValue(component, mapped);
            if (copy.activeSelf)
                copy.Notify(true);
            return (T)(Object)copy;
        }

        public static T[] FindObjectsOfType<T>() =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToArray();

        internal Object Clone() => (Object)MemberwiseClone();
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        readonly List<Component> components = new List<Component>();

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            foreach (var type in components.Where(t => t != typeof(RectTransform)))
                AddComponent(type);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (activeInHierarchy != was)
                Notify(!was);
        }

        internal void Notify(bool active)
        {
            foreach (var component in components.ToArray())
                if (activeInHierarchy == active)
                    component.OnActiveChanged(active);
            foreach (Transform child in transform)
                if (child.gameObject.activeSelf)
                    child.gameObject.Notify(active);
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy)
                component.OnActiveChanged(true);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.Prepend(transform).OfType<T>().ToArray();

        // Sends a message to the enabled scripts on this object; false when none has the method.
        internal bool Send(string message, params object[] args)
        {
            bool received = false;
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
                if (behaviour.enabled)
                    received |= behaviour.Send(message, args);
            return received;
        }

        internal GameObject Copy(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name, transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0])
            {
                tag = tag,
                layer = layer,
                activeSelf = activeSelf
            };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.rotation = transform.rotation;
            foreach (var component in components)
            {
                var clone = (Component)component.Clone();
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (Transform child in transform)
                child.gameObject.Copy(map).transform.parent = copy.transform;
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual void OnActiveChanged(bool active) { }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal bool started;

        internal bool Send(string message, params object[] args)
        {
            var key = (GetType(), message);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
            return method != null;
        }

        internal override void OnActiveChanged(bool active)
        {
            if (enabled)
                Send(active ? "OnEnable" : "OnDisable");
        }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation;

        public Vector3 position
        {
            // Sums the local positions up the parent chain and ignores each parent's rotation and
            // scale, unlike Unity, which applies both.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                // Leaves localPosition unchanged, so the world position moves with the new parent,
                // whereas Unity's parent setter keeps the world position and changes the local
                // one.
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class RectTransform : Transform { }
}
