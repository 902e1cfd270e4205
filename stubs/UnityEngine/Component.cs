// Stand-in for Unity's Component, Behaviour and Transform (hierarchy, position, rotation, scale).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        internal override string GetName() { return owner.name; }

        internal override void SetName(string value) { owner.name = value; }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        private bool enabledField = true;

        /// <summary>A MonoBehaviour gets OnEnable or OnDisable when this changes on an active object.</summary>
        public bool enabled
        {
            get { return enabledField; }
            set
            {
                if (value != enabledField)
                {
                    enabledField = value;
                    Player.EnabledChanged(this);
                }
            }
        }
    }

    public class Transform : Component
    {
        internal Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 localScale { get; set; } = Vector3.one;

        /// <summary>World rotation: the parents' rotations applied to the local one.</summary>
        public Quaternion rotation
        {
            get { return parentField == null ? localRotation : parentField.rotation * localRotation; }
            set { localRotation = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value; }
        }

        public Transform parent
        {
            get { return parentField; }
            set { SetParent(value); }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>Refuses a parent inside this object's own subtree, as Unity does.</summary>
        public void SetParent(Transform newParent)
        {
            for (var t = newParent; t != null; t = t.parentField)
            {
                if (t == this)
                {
                    Debug.Log("Cannot set the parent of " + name + " to one of its own children.");
                    return;
                }
            }
            // Only the parent link and the child lists change, and localPosition, localRotation
            // and localScale keep their values, so the world placement moves with the new parent;
            // Unity's SetParent(parent) and parent setter keep the world position, rotation and
            // scale instead.
            Player.ChangeHierarchy(gameObject, () =>
            {
                parentField?.children.Remove(this);
                parentField = newParent;
                newParent?.children.Add(this);
            });
        }
    }
}
