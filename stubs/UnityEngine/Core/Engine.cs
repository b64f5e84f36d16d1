// Stand-in for the engine's object runtime (engine not available here; internal, no Unity API):
// scene roots, component registry, hierarchy changes, lifecycle messages found by reflection
// (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy, OnApplicationQuit) and
// destruction. Timing, coroutines, invokes and scenes are in Engine.Timing.cs.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static partial class Engine
    {
        internal static readonly List<Transform> s_Roots = new List<Transform>();
        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static int s_Building;
        private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_Methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // ---- objects and hierarchy ----

        internal static bool IsLive(GameObject go)
        {
            return Object.IsAlive(go) && !go.m_IsAsset && go.activeInHierarchy;
        }

        internal static int IndexOfRef<T>(List<T> list, T item) where T : class
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (ReferenceEquals(list[i], item))
                {
                    return i;
                }
            }
            return -1;
        }

        private static void RemoveRef<T>(List<T> list, T item) where T : class
        {
            int i = IndexOfRef(list, item);
            if (i >= 0)
            {
                list.RemoveAt(i);
            }
        }

        internal static List<Transform> Siblings(Transform t)
        {
            if (t.m_Parent != null)
            {
                return t.m_Parent.m_Children;
            }
            return t.m_GameObject.m_IsAsset ? new List<Transform> { t } : s_Roots;
        }

        internal static void AttachTransform(GameObject go, Type type)
        {
            Transform t = (Transform)Cloner.Create(type);
            t.m_GameObject = go;
            go.m_Components.Insert(0, t);
        }

        internal static void AddRoot(GameObject go)
        {
            if (!go.m_IsAsset)
            {
                s_Roots.Add(go.transform);
            }
        }

        internal static GameObject NewAssetObject(string name)
        {
            GameObject go = new GameObject(true);
            go.name = name;
            AttachTransform(go, typeof(RectTransform));
            return go;
        }

        private static void Gather(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (Transform child in go.transform.m_Children)
            {
                Gather(child.m_GameObject, into);
            }
        }

        private static void MarkTree(GameObject root, bool asset)
        {
            List<GameObject> all = new List<GameObject>();
            Gather(root, all);
            foreach (GameObject go in all)
            {
                go.m_IsAsset = asset;
                if (asset)
                {
                    continue;
                }
                foreach (Component c in go.m_Components)
                {
                    if (c is MonoBehaviour mb)
                    {
                        s_Behaviours.Add(mb);
                    }
                }
            }
        }

        // Turns a scene object into an asset root (Resources.Register) with no lifecycle calls.
        // Takes an object out of its parent's children, or out of the scene roots.
        private static void Detach(Transform t)
        {
            if (t.m_Parent != null)
            {
                RemoveRef(t.m_Parent.m_Children, t);
                t.m_Parent = null;
            }
            else
            {
                RemoveRef(s_Roots, t);
            }
        }

        internal static void MakeAssetRoot(GameObject go)
        {
            if (go.m_IsAsset)
            {
                return;
            }
            Detach(go.transform);
            MarkTree(go, true);
        }

        // Links a freshly cloned (bare) tree into the scene or under an asset parent.
        internal static void Place(GameObject root, Transform parent)
        {
            bool asset = parent != null && parent.m_GameObject.m_IsAsset;
            MarkTree(root, asset);
            Transform t = root.transform;
            t.m_Parent = parent;
            if (parent != null)
            {
                parent.m_Children.Add(t);
            }
            else if (!asset)
            {
                s_Roots.Add(t);
            }
        }

        internal static void Reparent(Transform t, Transform parent, bool worldPositionStays)
        {
            if (!Object.IsAlive(t) || ReferenceEquals(parent, t.m_Parent))
            {
                return;
            }
            if (!ReferenceEquals(parent, null) && !Object.IsAlive(parent))
            {
                Debug.LogError("SetParent: the new parent has been destroyed.");
                return;
            }
            for (Transform p = parent; p != null; p = p.m_Parent)
            {
                if (ReferenceEquals(p, t))
                {
                    Debug.LogError("SetParent: a transform cannot be parented under itself or its children.");
                    return;
                }
            }
            GameObject go = t.m_GameObject;
            bool toAsset = parent != null ? parent.m_GameObject.m_IsAsset : go.m_IsAsset;
            if (go.m_IsAsset && !toAsset)
            {
                Debug.LogError("Setting the parent of a transform which resides in a prefab asset is disabled.");
                return;
            }
            Vector3 worldPosition = t.position;
            Quaternion worldRotation = t.rotation;
            Vector3 worldScale = t.WorldScale();
            if (t.m_Parent != null)
            {
                RemoveRef(t.m_Parent.m_Children, t);
            }
            else if (!go.m_IsAsset)
            {
                RemoveRef(s_Roots, t);
            }
            t.m_Parent = parent;
            if (parent != null)
            {
                parent.m_Children.Add(t);
            }
            else if (!toAsset)
            {
                s_Roots.Add(t);
            }
            if (toAsset && !go.m_IsAsset)
            {
                MarkTree(go, true);
            }
            if (worldPositionStays)
            {
                t.position = worldPosition;
                t.rotation = worldRotation;
                Vector3 ps = parent == null ? Vector3.one : parent.WorldScale();
                t.localScale = new Vector3(Ratio(worldScale.x, ps.x), Ratio(worldScale.y, ps.y), Ratio(worldScale.z, ps.z));
            }
            Refresh(go);
        }

        private static float Ratio(float a, float b)
        {
            return b == 0f ? a : a / b;
        }

        internal static void KeepOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component c)
            {
                go = c.m_GameObject;
            }
            if (!Object.IsAlive(go) || go.m_IsAsset)
            {
                return;
            }
            // As in the engine, only a root object can be kept.
            if (go.transform.m_Parent != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects: " + go.name);
                return;
            }
            // Unlike Unity, which moves the object into its own DontDestroyOnLoad scene, this stub
            // only sets a flag and leaves the object's transform in s_Roots.
            go.m_KeepOnLoad = true;
        }

        // ---- components ----

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (!Object.IsAlive(go))
            {
                Debug.LogError("AddComponent: the GameObject has been destroyed.");
                return null;
            }
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
            {
                Debug.LogError("AddComponent: cannot add " + type.Name + ".");
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(go.transform is RectTransform))
                {
                    return ReplaceTransform(go);
                }
                Debug.LogError("AddComponent: " + go.name + " already has a " + go.transform.GetType().Name + ".");
                return null;
            }
            // Only RequireComponent is honoured here. Unity also refuses a second component of a
            // type marked DisallowMultipleComponent, logging an error and returning null, but this
            // stub adds the copy anyway.
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (rc.m_Required != null && First(go, rc.m_Required) == null)
                {
                    AddComponent(go, rc.m_Required);
                }
            }
            Component c = (Component)Cloner.Create(type);
            c.m_GameObject = go;
            go.m_Components.Add(c);
            if (c is MonoBehaviour mb && !go.m_IsAsset)
            {
                s_Behaviours.Add(mb);
            }
            if (IsLive(go))
            {
                Wake(c);
            }
            return c;
        }

        private static RectTransform ReplaceTransform(GameObject go)
        {
            Transform old = go.transform;
            RectTransform rt = (RectTransform)Cloner.Create(typeof(RectTransform));
            rt.m_GameObject = go;
            rt.localPosition = old.localPosition;
            rt.localRotation = old.localRotation;
            rt.localScale = old.localScale;
            rt.m_Parent = old.m_Parent;
            rt.m_Children = old.m_Children;
            foreach (Transform child in rt.m_Children)
            {
                child.m_Parent = rt;
            }
            List<Transform> siblings = Siblings(old);
            int at = IndexOfRef(siblings, old);
            if (at >= 0)
            {
                siblings[at] = rt;
            }
            go.m_Components[0] = rt;
            old.m_Children = new List<Transform>();
            old.m_Parent = null;
            old.m_Destroyed = true;
            return rt;
        }

        internal static T First<T>(GameObject go)
        {
            foreach (Component c in go.m_Components)
            {
                if (c is T found && !c.m_Destroyed)
                {
                    return found;
                }
            }
            return default(T);
        }

        private static Component First(GameObject go, Type type)
        {
            foreach (Component c in go.m_Components)
            {
                if (type.IsInstanceOfType(c) && !c.m_Destroyed)
                {
                    return c;
                }
            }
            return null;
        }

        // Components of type T on go (and its children, depth first, parent before children,
        // siblings in order; inactive objects skipped unless includeInactive).
        internal static List<T> Collect<T>(GameObject go, bool children, bool includeInactive)
        {
            List<T> found = new List<T>();
            if (!children)
            {
                foreach (Component c in go.m_Components)
                {
                    if (c is T t && !c.m_Destroyed)
                    {
                        found.Add(t);
                    }
                }
                return found;
            }
            if (includeInactive || go.activeInHierarchy)
            {
                CollectTree(go, found, includeInactive);
            }
            return found;
        }

        private static void CollectTree<T>(GameObject go, List<T> found, bool includeInactive)
        {
            foreach (Component c in go.m_Components)
            {
                if (c is T t && !c.m_Destroyed)
                {
                    found.Add(t);
                }
            }
            foreach (Transform child in go.transform.m_Children)
            {
                if (includeInactive || child.m_GameObject.activeSelf)
                {
                    CollectTree(child.m_GameObject, found, includeInactive);
                }
            }
        }

        internal static GameObject FindByName(string name)
        {
            if (name == null)
            {
                return null;
            }
            string[] parts = name.Split('/');
            bool rootOnly = name.StartsWith("/");
            string first = rootOnly ? parts[1] : parts[0];
            string rest = string.Join("/", parts, rootOnly ? 2 : 1, parts.Length - (rootOnly ? 2 : 1));
            foreach (GameObject go in AllSceneObjects())
            {
                if (!IsLive(go) || go.name != first || (rootOnly && go.transform.m_Parent != null))
                {
                    continue;
                }
                if (rest.Length == 0)
                {
                    return go;
                }
                Transform t = go.transform.Find(rest);
                if (t != null && IsLive(t.m_GameObject))
                {
                    return t.m_GameObject;
                }
            }
            return null;
        }

        internal static List<GameObject> AllSceneObjects()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (Transform root in s_Roots)
            {
                Gather(root.m_GameObject, all);
            }
            return all;
        }

        // ---- lifecycle ----

        // Brings every component under go in line with whether its object is live now:
        // Awake and OnEnable for those that became live, OnDisable for those that stopped.
        internal static void Refresh(GameObject go)
        {
            if (!Object.IsAlive(go) || go.m_IsAsset)
            {
                return;
            }
            bool live = IsLive(go);
            foreach (Component c in go.m_Components.ToArray())
            {
                if (live)
                {
                    Wake(c);
                }
                else
                {
                    Sleep(c);
                }
            }
            foreach (Transform child in go.transform.m_Children.ToArray())
            {
                Refresh(child.m_GameObject);
            }
        }

        private static void Wake(Component c)
        {
            if (c.m_Destroyed || !IsLive(c.m_GameObject))
            {
                return;
            }
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null)
            {
                c.m_Awakened = true;
                return;
            }
            if (!mb.m_Awakened)
            {
                if (s_Building > 0)
                {
                    return;
                }
                mb.m_Awakened = true;
                Send(mb, "Awake");
                if (mb.m_Destroyed || !IsLive(mb.m_GameObject))
                {
                    return;
                }
            }
            if (mb.enabled && !mb.m_EnabledCalled)
            {
                mb.m_EnabledCalled = true;
                Send(mb, "OnEnable");
            }
        }

        private static void Sleep(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null)
            {
                return;
            }
            if (mb.m_EnabledCalled)
            {
                mb.m_EnabledCalled = false;
                Send(mb, "OnDisable");
            }
            StopCoroutines(mb, null);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || mb.m_Destroyed || mb.m_GameObject == null)
            {
                return;
            }
            if (mb.enabled)
            {
                Wake(mb);
            }
            else if (mb.m_EnabledCalled)
            {
                mb.m_EnabledCalled = false;
                Send(mb, "OnDisable");
            }
        }

        // Calls a parameterless message method (private too, most-derived first); exceptions are logged.
        internal static object Send(MonoBehaviour mb, string message)
        {
            MethodInfo m = FindMethod(mb.GetType(), message, false);
            if (m == null)
            {
                return null;
            }
            return Call(mb, m, null);
        }

        internal static object Call(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return null;
            }
        }

        // withArgument: the method may take one parameter (coroutines started by name).
        internal static MethodInfo FindMethod(Type type, string name, bool withArgument)
        {
            Dictionary<string, MethodInfo> cache;
            if (!s_Methods.TryGetValue(type, out cache))
            {
                cache = new Dictionary<string, MethodInfo>();
                s_Methods[type] = cache;
            }
            string key = withArgument ? name + "/1" : name;
            MethodInfo found;
            if (cache.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Declared))
                {
                    int count = m.GetParameters().Length;
                    if (m.Name == name && !m.IsGenericMethodDefinition && (count == 0 || (withArgument && count == 1)))
                    {
                        found = m;
                        break;
                    }
                }
            }
            cache[key] = found;
            return found;
        }

        // ---- destruction ----

        internal static bool RefuseAssetDestroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go == null && obj is Component c)
            {
                go = c.m_GameObject;
            }
            if (Object.IsAlive(go) && go.m_IsAsset)
            {
                Debug.LogError("Destroying assets is not permitted to avoid data loss.");
                return true;
            }
            return false;
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Object.IsAlive(obj))
            {
                return;
            }
            if (obj is GameObject go)
            {
                DestroyGameObject(go);
            }
            else if (obj is Transform)
            {
                Debug.LogError("Can't destroy the Transform component of '" + obj.name + "'; destroy the GameObject instead.");
            }
            else if (obj is Component c)
            {
                DestroyComponent(c);
            }
            else
            {
                // An object that is neither a GameObject nor a Component is only flagged as
                // destroyed, and nothing it holds is released. Unity frees the object itself.
                obj.m_Destroyed = true;
            }
        }

        private static void DestroyGameObject(GameObject go)
        {
            if (go.m_Destroying)
            {
                return;
            }
            List<GameObject> all = new List<GameObject>();
            Gather(go, all);
            foreach (GameObject g in all)
            {
                g.m_Destroying = true;
            }
            foreach (GameObject g in all)
            {
                foreach (Component c in g.m_Components.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.m_EnabledCalled)
                    {
                        mb.m_EnabledCalled = false;
                        Send(mb, "OnDisable");
                    }
                }
            }
            foreach (GameObject g in all)
            {
                foreach (Component c in g.m_Components.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.m_Awakened && !mb.m_Destroyed)
                    {
                        Send(mb, "OnDestroy");
                    }
                }
            }
            Detach(go.transform);
            foreach (GameObject g in all)
            {
                g.m_Destroyed = true;
                foreach (Component c in g.m_Components)
                {
                    c.m_Destroyed = true;
                    if (c is MonoBehaviour mb)
                    {
                        StopCoroutines(mb, null);
                        CancelInvokes(mb, null);
                    }
                }
            }
        }

        private static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (mb.m_EnabledCalled)
                {
                    mb.m_EnabledCalled = false;
                    Send(mb, "OnDisable");
                }
                if (mb.m_Awakened && !mb.m_Destroyed)
                {
                    Send(mb, "OnDestroy");
                }
                StopCoroutines(mb, null);
                CancelInvokes(mb, null);
            }
            if (c.m_GameObject != null)
            {
                RemoveRef(c.m_GameObject.m_Components, c);
            }
            c.m_Destroyed = true;
        }
    }
}
