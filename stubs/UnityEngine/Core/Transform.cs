// Stand-in for the engine's Transform and RectTransform (UnityEngine), for running the launcher's scripts off the headset.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    // Position, rotation and scale and the place in the tree; enumerating gives the direct children.
    public class Transform : Component, IEnumerable
    {
        internal Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();

        public Transform parent
        {
            get { return _parent; }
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

        // A descendant by a relative path "a/b/c" (inactive ones too); null when absent.
        public Transform Find(string n)
        {
            Transform current = this;
            foreach (string part in n.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                current = current._children.Find(c => c.gameObject._name == part);
                if ((object)current == null)
                {
                    return null;
                }
            }
            return current;
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        // Moves this object under p (null: the root) as the last child; the world position is not kept.
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, _parent))
            {
                return;
            }
            bool before = gameObject.activeInHierarchy;
            _parent?._children.Remove(this);
            _parent = p;
            p?._children.Add(this);
            Engine.ActiveChanged(gameObject, before);
        }

        public Vector3 localPosition { get; set; } = Vector3.zero;

        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            get
            {
                Vector3 p = localPosition;
                for (Transform t = _parent; (object)t != null; t = t._parent)
                {
                    p = t.localPosition + t.localRotation * Vector3.Scale(t.localScale, p);
                }
                return p;
            }
        }

        public Quaternion rotation
        {
            get { return (object)_parent == null ? localRotation : _parent.rotation * localRotation; }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }

        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers);
        }

        public void Rotate(Vector3 axis, float angle)
        {
            localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
        }
    }

    // The transform of every GameObject here: a size (default 100x30) and its centred rect.
    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 30f);

        public Rect rect
        {
            get { return new Rect(-sizeDelta.x * 0.5f, -sizeDelta.y * 0.5f, sizeDelta.x, sizeDelta.y); }
        }
    }
}
