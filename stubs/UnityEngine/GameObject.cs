// Stand-in for Unity's GameObject: a named node with components, active state and a Transform.
using System;
using System.Linq;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        internal bool keptOnLoad;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.owner = this;
            components.Add(transform);
            Player.Register(this);
        }

        public Transform transform { get; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return activeSelfField; }
        }

        public bool activeInHierarchy
        {
            get
            {
                return !isDestroyed && activeSelfField &&
                    (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
            }
        }

        /// <summary>Sends Awake/OnEnable or OnDisable to the objects whose state this changes.</summary>
        public void SetActive(bool value)
        {
            if (value != activeSelfField)
            {
                Player.ChangeHierarchy(this, () => activeSelfField = value);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(require.requiredComponent) == null)
                {
                    AddComponent(require.requiredComponent);
                }
            }
            var component = (Component)Activator.CreateInstance(type, true);
            component.owner = this;
            components.Add(component);
            Player.ComponentAdded(component);
            return component;
        }

        /// <summary>The first component of that type, a subclass matching too, or null.</summary>
        public T GetComponent<T>()
        {
            return components.Where(c => !c.isDestroyed).OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => !c.isDestroyed && type.IsInstanceOfType(c));
        }
    }
}
