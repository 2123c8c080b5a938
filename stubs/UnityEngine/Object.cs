// Plain stand-in for the Unity engine, not Unity: objects, components and the messages the game's
// scripts rely on, called by name as Unity calls them. Engine.cs drives them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o)
        {
            // Only a null reference counts as false in this stub; Unity's operator also gives
            // false for an object that has been destroyed.
            return (object)o != null;
        }

        /// <summary>Components of active objects only.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
        }

        /// <summary>
        /// Copies the original's whole hierarchy; a copied component's references to parts of the
        /// original point at the copy's parts.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(object)original).gameObject;
            var copies = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, null, copies);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component c in copies.Values.OfType<MonoBehaviour>())
            {
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (f.GetValue(c) is Object part && copies.TryGetValue(part, out Object mapped))
                    {
                        f.SetValue(c, mapped);
                    }
                }
            }
            Engine.Refresh(copy);
            return (T)copies[original];
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> copies)
        {
            var go = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            go.transform.SetParent(parent);
            go.transform.position = source.transform.position;
            go.transform.rotation = source.transform.rotation;
            copies[source] = go;
            copies[source.transform] = go.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone copies every field, private and unserialized ones too, and the
                // clone shares arrays and lists with the original. Unity copies only serialized
                // fields and gives the clone its own copies of arrays and lists.
                var clone = (Component)c.MemberwiseClone();
                if (clone is MonoBehaviour m)
                {
                    m.awoken = m.started = m.enabledNow = false;
                }
                go.Attach(clone);
                copies[c] = clone;
            }
            foreach (Transform child in source.transform.children)
            {
                Copy(child.gameObject, go.transform, copies);
            }
            return go;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get; internal set; } = true;

        /// <summary>A child of an inactive parent is inactive.</summary>
        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public void SetActive(bool value)
        {
            if (activeSelf != value)
            {
                activeSelf = value;
                Engine.Refresh(this);
            }
        }

        /// <summary>Adds what [RequireComponent] names first.</summary>
        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Any(r.type.IsInstanceOfType))
                {
                    AddComponent(r.type);
                }
            }
            var c = (Component)Activator.CreateInstance(type);
            Attach(c);
            Engine.Refresh(this);
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>An active object by name, or by a path of names such as "Plot1/Plant".</summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.Is(name));
        }

        bool Is(string path)
        {
            int slash = path.LastIndexOf('/');
            if (slash < 0)
            {
                return name == path;
            }
            return name == path.Substring(slash + 1) && transform.parent != null && transform.parent.gameObject.Is(path.Substring(0, slash));
        }

        /// <summary>Calls the method on every script of this object; a text value is converted to the parameter's type.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray())
            {
                received |= m.Send(methodName, value);
            }
            if (!received)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started, enabledNow;

        /// <summary>Runs after that much game time, also when the object was deactivated meanwhile.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.Invoke(this, methodName, time);
        }

        /// <summary>Calls a message by name, private methods too; false when this script has none.</summary>
        internal bool Send(string method, object value = null)
        {
            MethodInfo mi = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (mi == null)
            {
                return false;
            }
            ParameterInfo[] ps = mi.GetParameters();
            if (ps.Length > 0 && value is string text && ps[0].ParameterType != typeof(string))
            {
                // Unity's SendMessage passes the value on without converting it; this conversion
                // of a text value happens only in this stub.
                value = Convert.ChangeType(text, ps[0].ParameterType, CultureInfo.InvariantCulture);
            }
            try
            {
                mi.Invoke(this, ps.Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                // As in Unity, a script's exception is logged and the frame goes on.
                Debug.Log(e.InnerException.GetType().Name + " in " + GetType().Name + "." + method + ": " + e.InnerException.Message);
            }
            return true;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        /// <summary>World position and rotation; a parent's move does not carry its children.</summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                SetParent(value);
                Engine.Refresh(gameObject);
            }
        }

        internal void SetParent(Transform p)
        {
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>Turns the forward axis towards the target, with the world's up kept up.</summary>
        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            rotation = Quaternion.Euler(new Vector3(-(float)Math.Asin(d.y / d.magnitude) * Quaternion.Rad2Deg, (float)Math.Atan2(d.x, d.z) * Quaternion.Rad2Deg, 0));
        }

        /// <summary>Rotates by Euler angles in degrees, about the object's own axes.</summary>
        public void Rotate(Vector3 eulers)
        {
            rotation = rotation * Quaternion.Euler(eulers);
        }
    }
}
