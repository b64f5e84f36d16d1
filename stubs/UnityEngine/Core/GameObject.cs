// Stand-in for UnityEngine.GameObject (engine not available here): holds its components (the
// first is always its Transform or RectTransform), its active flag and layer. A new GameObject is a
// scene root; one under a Resources asset is an asset itself (no lifecycle, not found by Find).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        private bool m_ActiveSelf = true;
        private int m_Layer;
        [NonSerialized] internal List<Component> m_Components = new List<Component>();
        [NonSerialized] internal bool m_IsAsset;
        [NonSerialized] internal bool m_KeepOnLoad;
        [NonSerialized] internal bool m_Destroying;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            Engine.AttachTransform(this, typeof(Transform));
            Engine.AddRoot(this);
        }

        // Bare object for the cloner and for assets: no transform yet, not in the scene.
        internal GameObject(bool bare)
        {
            m_IsAsset = true;
        }

        public Transform transform
        {
            get { return m_Components.Count == 0 ? null : m_Components[0] as Transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.m_Parent)
                {
                    if (!t.m_GameObject.m_ActiveSelf)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public int layer
        {
            get { return m_Layer; }
            set { m_Layer = value; }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value || m_Destroyed)
            {
                return;
            }
            m_ActiveSelf = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)Engine.AddComponent(this, typeof(T));
        }

        public T GetComponent<T>()
        {
            return Engine.First<T>(this);
        }

        public T GetComponentInChildren<T>()
        {
            List<T> found = Engine.Collect<T>(this, true, false);
            return found.Count == 0 ? default(T) : found[0];
        }

        public T[] GetComponentsInChildren<T>()
        {
            return Engine.Collect<T>(this, true, false).ToArray();
        }

        public static GameObject Find(string name)
        {
            return Engine.FindByName(name);
        }
    }
}
