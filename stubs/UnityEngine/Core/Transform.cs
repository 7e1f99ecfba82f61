// Stand-in for the engine's Transform and RectTransform (UnityEngine), for running the launcher's scripts off the headset.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Position, rotation and scale of an object and its place in the tree. World values are
    /// composed through the parents; enumerating gives the direct children.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        internal Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();
        internal Vector3 _localPosition = Vector3.zero;
        internal Quaternion _localRotation = Quaternion.identity;
        internal Vector3 _localScale = Vector3.one;

        internal Transform()
        {
        }

        public Transform parent
        {
            get { return _parent; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while ((object)t._parent != null)
                {
                    t = t._parent;
                }
                return t;
            }
        }

        public int childCount
        {
            get { return _children.Count; }
        }

        public Transform GetChild(int index)
        {
            return _children[index];
        }

        public IEnumerator GetEnumerator()
        {
            return _children.ToArray().GetEnumerator();
        }

        /// <summary>Finds a descendant by a relative path "a/b/c" (inactive ones too); null when absent.</summary>
        public Transform Find(string n)
        {
            if (n == null)
            {
                return null;
            }
            Transform current = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                Transform next = null;
                foreach (Transform child in current._children)
                {
                    if (child.gameObject._name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if ((object)next == null)
                {
                    return null;
                }
                current = next;
            }
            return current;
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        /// <summary>
        /// Moves this object under p (null: to the root), as the last child. A change of
        /// activeInHierarchy runs the matching callbacks.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            GameObject go = gameObject;
            bool before = go.activeInHierarchy;
            if (!SetParentCore(p, worldPositionStays))
            {
                return;
            }
            bool after = go.activeInHierarchy;
            if (before != after)
            {
                Engine.OnHierarchyActiveChanged(go, after);
            }
        }

        internal bool SetParentCore(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, _parent))
            {
                return false;
            }
            for (Transform t = p; (object)t != null; t = t._parent)
            {
                if (ReferenceEquals(t, this))
                {
                    Debug.LogError("SetParent: " + name + " cannot be parented under itself or a descendant");
                    return false;
                }
            }
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Vector3 worldScale = lossyScale;
            if ((object)_parent != null)
            {
                _parent._children.Remove(this);
            }
            _parent = p;
            if ((object)p != null)
            {
                p._children.Add(this);
            }
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
                Vector3 parentScale = (object)p == null ? Vector3.one : p.lossyScale;
                _localScale = new Vector3(Divide(worldScale.x, parentScale.x), Divide(worldScale.y, parentScale.y), Divide(worldScale.z, parentScale.z));
            }
            return true;
        }

        private static float Divide(float a, float b)
        {
            return b == 0f ? a : a / b;
        }

        public Vector3 localPosition
        {
            get { return _localPosition; }
            set { _localPosition = value; }
        }

        public Quaternion localRotation
        {
            get { return _localRotation; }
            set { _localRotation = value; }
        }

        public Vector3 localScale
        {
            get { return _localScale; }
            set { _localScale = value; }
        }

        /// <summary>World scale as the product of the local scales (rotation skew ignored).</summary>
        public Vector3 lossyScale
        {
            get
            {
                Vector3 s = _localScale;
                for (Transform t = _parent; (object)t != null; t = t._parent)
                {
                    s = Vector3.Scale(s, t._localScale);
                }
                return s;
            }
        }

        public Vector3 position
        {
            get { return (object)_parent == null ? _localPosition : _parent.TransformPoint(_localPosition); }
            set { _localPosition = (object)_parent == null ? value : _parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return (object)_parent == null ? _localRotation : _parent.rotation * _localRotation; }
            set { _localRotation = (object)_parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }

        /// <summary>Local point to world space through this transform and its parents.</summary>
        public Vector3 TransformPoint(Vector3 point)
        {
            for (Transform t = this; (object)t != null; t = t._parent)
            {
                point = t._localPosition + t._localRotation * Vector3.Scale(t._localScale, point);
            }
            return point;
        }

        /// <summary>World point to this transform's local space.</summary>
        public Vector3 InverseTransformPoint(Vector3 point)
        {
            if ((object)_parent != null)
            {
                point = _parent.InverseTransformPoint(point);
            }
            Vector3 p = Quaternion.Inverse(_localRotation) * (point - _localPosition);
            return new Vector3(Divide(p.x, _localScale.x), Divide(p.y, _localScale.y), Divide(p.z, _localScale.z));
        }

        /// <summary>Rotates by Euler angles in local space.</summary>
        public void Rotate(Vector3 eulers)
        {
            _localRotation = _localRotation * Quaternion.Euler(eulers);
        }

        /// <summary>Rotates by angle degrees around a local-space axis.</summary>
        public void Rotate(Vector3 axis, float angle)
        {
            _localRotation = _localRotation * Quaternion.AngleAxis(angle, axis);
        }
    }

    /// <summary>The transform of every GameObject here: a size (default 100x30) and its centred rect.</summary>
    public sealed class RectTransform : Transform
    {
        internal Vector2 _sizeDelta = new Vector2(100f, 30f);

        internal RectTransform()
        {
        }

        public Vector2 sizeDelta
        {
            get { return _sizeDelta; }
            set { _sizeDelta = value; }
        }

        public Rect rect
        {
            get { return new Rect(-_sizeDelta.x * 0.5f, -_sizeDelta.y * 0.5f, _sizeDelta.x, _sizeDelta.y); }
        }
    }
}
