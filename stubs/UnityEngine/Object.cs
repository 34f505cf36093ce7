/*
 * Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
 * MonoBehaviour, Transform), not Unity itself: the members that src/ calls, plus what the player
 * loop in Player.cs needs. Positions are world values; there is no hierarchy maths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            return a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        // Clones the whole hierarchy; references into it, fields and click listeners, point at the copies.
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject root = original as GameObject ?? (original as Component).gameObject;
            var copies = new Dictionary<Object, Object>();
            // Only fields holding an Object, an Object array or a UnityEvent are remapped to the
            // copies. A List of objects keeps pointing at the originals, unlike Unity, which
            // remaps serialized lists too.
            root.Copy(copies, null).name = root.name + "(Clone)";
            foreach (Component copy in copies.Values.OfType<Component>().Where(c => !(c is Transform)))
            {
                for (Type type = copy.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(copy);
                        if (value is Object o && copies.TryGetValue(o, out Object mapped))
                            field.SetValue(copy, mapped);
                        else if (value is Object[] array)
                        {
                            var list = (Object[])array.Clone();
                            for (int i = 0; i < list.Length; i++)
                                if (list[i] is Object item && copies.TryGetValue(item, out Object m))
                                    list[i] = m;
                            field.SetValue(copy, list);
                        }
                        else if (value is UnityEvent e)
                            field.SetValue(copy, e.Copy(copies));
                    }
                }
            }
            return (T)copies[original];
        }

        /// <summary>
        /// The object and its children compare equal to null at once, though Player.Frame drops
        /// them only at the end of the frame. Unity's Destroy also takes components and delays
        /// destruction until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // src/ destroys only game objects.
            ((GameObject)obj).MarkDestroyed();
        }

        public static Object FindObjectOfType(Type type)
        {
            return Player.Objects.Where(o => !o.destroyed && o.activeInHierarchy)
                .SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        bool active = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Player.Objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            // No OnEnable or OnDisable is sent to scripts, unlike Unity.
            active = value;
        }

        /// <summary>
        /// Awake and Start come only in the next Player.Frame, unlike Unity, which calls Awake
        /// during AddComponent on an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Player.Objects.FirstOrDefault(o => !o.destroyed && o.activeInHierarchy && o.tag == tag);
        }

        internal GameObject Copy(Dictionary<Object, Object> copies, Transform parent)
        {
            var copy = new GameObject(name) { tag = tag, active = active };
            copies[this] = copy;
            copies[transform] = copy.transform;
            copy.transform.position = transform.position;
            copy.transform.forward = transform.forward;
            if (parent != null)
                copy.transform.SetParent(parent, false);
            foreach (Component c in components.Skip(1))
            {
                Component cc = c.Copy();
                cc.gameObject = copy;
                copy.components.Add(cc);
                copies[c] = cc;
            }
            foreach (Transform child in transform.children)
                child.gameObject.Copy(copies, copy.transform);
            return copy;
        }

        internal void MarkDestroyed()
        {
            destroyed = true;
            foreach (Component c in components)
                c.destroyed = true;
            foreach (Transform child in transform.children)
                child.gameObject.MarkDestroyed();
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Copy()
        {
            var copy = (Component)MemberwiseClone();
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get { return on; }
            set
            {
                if (value && !on)
                    Enabled();
                on = value;
            }
        }

        internal virtual void Enabled()
        {
        }
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 forward = new Vector3(0, 0, 1);
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (this.parent != null)
                this.parent.children.Remove(this);
            this.parent = parent;
            if (parent != null)
                parent.children.Add(this);
        }
    }
}
