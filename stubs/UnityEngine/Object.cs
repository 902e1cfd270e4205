// Stand-in for Unity's UnityEngine.Object: names, destruction (a destroyed object equals null),
// DontDestroyOnLoad, FindObjectOfType and Instantiate, done by the player in Player.cs.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private string objectName = "";

        internal bool isDestroyed;

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName() { return objectName; }

        internal virtual void SetName(string value) { objectName = value; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.isDestroyed;
            bool bNull = (object)b == null || b.isDestroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && isDestroyed;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // Unity's ToString adds the type in brackets after the name; here only the name comes
            // back.
            return name;
        }

        /// <summary>Destroys the object, and a GameObject's children, at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            Player.QueueDestroy(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            Player.DestroyNow(obj);
        }

        /// <summary>Keeps a root GameObject, with its children, through scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null)
            {
                return;
            }
            if (go.transform.parent != null)
            {
                Debug.Log("DontDestroyOnLoad only works for root GameObjects.");
                return;
            }
            go.keptOnLoad = true;
        }

        /// <summary>The first component of that type on an object active in the hierarchy.</summary>
        public static Object FindObjectOfType(Type type)
        {
            return Player.objects.ToArray()
                .Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components)
                .FirstOrDefault(c => !c.isDestroyed && type.IsInstanceOfType(c));
        }

        /// <summary>A copy of the GameObject and its children, placed at the root.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copy = Clone((original as GameObject) ?? ((Component)(Object)original).gameObject, null);
            copy.name = original.name + "(Clone)";
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            Player.ActivateTree(copy);
            return original is GameObject ? (T)(Object)copy : (T)(Object)copy.GetComponent(original.GetType());
        }

        private static GameObject Clone(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name);
            copy.activeSelfField = original.activeSelf;
            copy.transform.parentField = parent;
            parent?.children.Add(copy.transform);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (var component in original.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone copies every field as it is, so a reference to an object or
                // component inside the original tree still points at the original; Unity's
                // Instantiate redirects such references to the copies.
                var clone = (Component)component.MemberwiseClone();
                clone.owner = copy;
                if (clone is MonoBehaviour behaviour)
                {
                    behaviour.ResetMessages();
                }
                copy.components.Add(clone);
            }
            foreach (var child in original.transform.children.ToArray())
            {
                Clone(child.gameObject, copy.transform);
            }
            return copy;
        }
    }
}
