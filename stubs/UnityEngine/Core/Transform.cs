// Stand-in for UnityEngine.Transform (engine not available here): parent, children in sibling
// order, local position/rotation/scale, and world position/rotation derived from the parents
// (world = parent world applied to parent's rotation * (parent's scale * local)).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        private Vector3 m_LocalPosition = Vector3.zero;
        private Quaternion m_LocalRotation = Quaternion.identity;
        private Vector3 m_LocalScale = Vector3.one;
        [NonSerialized] internal Transform m_Parent;
        [NonSerialized] internal List<Transform> m_Children = new List<Transform>();

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Quaternion localRotation
        {
            get { return m_LocalRotation; }
            set { m_LocalRotation = value; }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
            set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        internal Vector3 WorldScale()
        {
            Vector3 s = m_LocalScale;
            for (Transform p = m_Parent; p != null; p = p.m_Parent)
            {
                s = new Vector3(s.x * p.m_LocalScale.x, s.y * p.m_LocalScale.y, s.z * p.m_LocalScale.z);
            }
            return s;
        }

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        public int childCount
        {
            get { return m_Children.Count; }
        }

        public Vector3 TransformPoint(Vector3 position)
        {
            Vector3 scaled = new Vector3(position.x * m_LocalScale.x, position.y * m_LocalScale.y, position.z * m_LocalScale.z);
            Vector3 p = m_LocalPosition + m_LocalRotation * scaled;
            return m_Parent == null ? p : m_Parent.TransformPoint(p);
        }

        public Vector3 InverseTransformPoint(Vector3 position)
        {
            Vector3 p = m_Parent == null ? position : m_Parent.InverseTransformPoint(position);
            p = Quaternion.Inverse(m_LocalRotation) * (p - m_LocalPosition);
            return new Vector3(Divide(p.x, m_LocalScale.x), Divide(p.y, m_LocalScale.y), Divide(p.z, m_LocalScale.z));
        }

        private static float Divide(float a, float b)
        {
            return b == 0f ? 0f : a / b;
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Engine.Reparent(this, parent, worldPositionStays);
        }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= m_Children.Count)
            {
                // Throws ArgumentOutOfRangeException, while Unity reports an out-of-range child
                // index as a UnityException with this same message, so code that catches
                // UnityException will not catch it here.
                throw new ArgumentOutOfRangeException("index", "Transform child out of bounds");
            }
            return m_Children[index];
        }

        public Transform Find(string n)
        {
            return Find(this, n.Split('/'), 0);
        }

        private static Transform Find(Transform from, string[] parts, int index)
        {
            if (index == parts.Length)
            {
                return from;
            }
            if (parts[index].Length == 0)
            {
                return Find(from, parts, index + 1);
            }
            foreach (Transform child in from.m_Children)
            {
                if (child.name == parts[index])
                {
                    Transform found = Find(child, parts, index + 1);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        public IEnumerator GetEnumerator()
        {
            // Enumerates a copy of the child list taken when the loop starts, so children added,
            // removed or reordered during the loop are not seen; Unity's enumerator instead reads
            // the live children by index at each step.
            return m_Children.ToArray().GetEnumerator();
        }

        public int GetSiblingIndex()
        {
            return Engine.IndexOfRef(Engine.Siblings(this), this);
        }

        public void SetSiblingIndex(int index)
        {
            List<Transform> list = Engine.Siblings(this);
            int at = Engine.IndexOfRef(list, this);
            if (at < 0)
            {
                return;
            }
            list.RemoveAt(at);
            index = Math.Max(0, Math.Min(index, list.Count));
            list.Insert(index, this);
        }

        public void SetAsFirstSibling()
        {
            SetSiblingIndex(0);
        }

        public void SetAsLastSibling()
        {
            SetSiblingIndex(int.MaxValue);
        }
    }
}
