// Stand-in for the Unity engine (UnityEngine): a plain replacement, not the engine, so that the
// game's scripts build and run here. Object, GameObject, Component, MonoBehaviour and Transform.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object. As in the engine, a destroyed object is false and equals null.
    /// </summary>
    public class Object
    {
        /// <summary>
        /// Only the name is returned in this stub; Unity's ToString puts the object's type in
        /// parentheses after the name.
        /// </summary>
        internal bool destroyed;
        private string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aAlive = a, bAlive = b;
            return aAlive && bAlive ? ReferenceEquals(a, b) : aAlive == bAlive;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return (other == null || other is Object) && this == (other as Object);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name;
        }

        internal Object CloneObject()
        {
            return (Object)MemberwiseClone();
        }

        /// <summary>
        /// Clones a GameObject with its components and children into the scene, then wakes them.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            EngineLoop.building++;
            GameObject clone;
            try
            {
                // Only a GameObject can be cloned here, and a component passed in throws
                // InvalidCastException. Unity clones the component's object and returns the copied
                // component.
                clone = ((GameObject)original).Clone(null);
            }
            finally
            {
                EngineLoop.building--;
            }
            clone.name = original.name + "(Clone)";
            EngineLoop.Add(clone);
            return clone;
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (t > 0f)
            {
                EngineLoop.Later(Time.time + t, () => Destroy(obj));
                return;
            }
            if (!obj)
                return;
            // Destruction takes effect at once in this stub, so the object is false right after
            // the call. Unity destroys objects only after the current frame's update.
            obj.destroyed = true;
            GameObject gameObject = obj as GameObject;
            if (ReferenceEquals(gameObject, null))
            {
                ((Component)obj).gameObject.components.Remove((Component)obj);
                return;
            }
            foreach (Transform child in gameObject.transform.children.ToArray())
                Destroy(child.gameObject);
            foreach (Component component in gameObject.components)
                component.destroyed = true;
            gameObject.transform.SetParent(null);
            EngineLoop.objects.Remove(gameObject);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (EngineLoop.building == 0)
                EngineLoop.objects.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag is set here; Unity also runs OnEnable or OnDisable on the object's
            // scripts when the state changes.
            active = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Awake runs at once for an object of the scene; a prefab or a clone being built waits.
        /// </summary>
        public Component AddComponent(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            if (EngineLoop.building == 0)
                EngineLoop.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Calls the named method, private ones too, on every script of this object.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
                EngineLoop.Call(component, methodName, value);
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(name);
            copy.tag = tag;
            copy.layer = layer;
            copy.active = active;
            copy.transform.SetParent(parent);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.eulerAngles = transform.eulerAngles;
            copy.transform.localScale = transform.localScale;
            foreach (Component component in components.Where(c => !(c is Transform)))
            {
                // This is a shallow copy: fields that point at the original object, its children
                // or their components still point at them. Unity's Instantiate repoints such
                // references to the copies.
                Component componentCopy = (Component)component.CloneObject();
                componentCopy.gameObject = copy;
                copy.components.Add(componentCopy);
            }
            foreach (Transform child in transform.children)
                child.gameObject.Clone(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return gameObject.components.OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            // Components on inactive objects are included, unlike Unity, whose default leaves them
            // out.
            return transform.SelfAndDescendants().SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>
        /// Calls the named method time seconds later, unless this script is destroyed by then.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            EngineLoop.Later(Time.time + time, () => EngineLoop.Call(this, methodName));
        }
    }

    /// <summary>
    /// Position is the parent's position plus localPosition; rotation and scale don't compound.
    /// </summary>
    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 eulerAngles;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public Transform root
        {
            get { return parentTransform == null ? this : parentTransform.root; }
        }

        /// <summary>
        /// Keeps the world position; the children move with this transform.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position;
            if (parentTransform != null)
                parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null)
                newParent.children.Add(this);
            position = worldPosition;
        }

        public Transform FindChild(string childName)
        {
            return children.FirstOrDefault(child => child.name == childName);
        }

        internal IEnumerable<Transform> SelfAndDescendants()
        {
            return new[] { this }.Concat(children.SelectMany(child => child.SelfAndDescendants()));
        }
    }
}
