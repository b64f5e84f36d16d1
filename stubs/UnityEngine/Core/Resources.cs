// Stand-in for UnityEngine.Resources (engine not available here): assets the host registered by
// path. Assets are not in the scene: no lifecycle calls, not found by GameObject.Find, kept across
// scene loads. A path with nothing registered gives a blank placeholder of the asked kind named
// after the path's last part (a GameObject with a RectTransform, plus the component when a
// component type is asked), the same one for the same path.
// Stand-in only (for the host): Register(path, asset) and NewPrefab(path).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_Registered = new Dictionary<string, Object>();
        private static readonly Dictionary<string, List<Object>> s_Placeholders = new Dictionary<string, List<Object>>();

        public static Object Load(string path)
        {
            return Load(path, null);
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        // Stand-in only: registers an asset under a path; a GameObject (tree) leaves the scene.
        public static void Register(string path, Object asset)
        {
            GameObject go = asset as GameObject;
            if (go == null && asset is Component c)
            {
                go = c.m_GameObject;
            }
            if (go != null)
            {
                Engine.MakeAssetRoot(go);
            }
            s_Registered[path] = asset;
        }

        // Stand-in only: a new, registered prefab asset (with a RectTransform) named after the
        // path's last part. Objects parented under it become assets too and are never woken.
        public static GameObject NewPrefab(string path)
        {
            GameObject go = Engine.NewAssetObject(LastPart(path));
            s_Registered[path] = go;
            return go;
        }

        internal static void Clear()
        {
            foreach (Object asset in s_Registered.Values)
            {
                Engine.DestroyNow(asset);
            }
            foreach (List<Object> list in s_Placeholders.Values)
            {
                foreach (Object asset in list)
                {
                    Engine.DestroyNow(asset);
                }
            }
            s_Registered.Clear();
            s_Placeholders.Clear();
        }

        private static Object Load(string path, Type type)
        {
            if (path == null)
            {
                return null;
            }
            Object asset;
            if (s_Registered.TryGetValue(path, out asset) && Object.IsAlive(asset))
            {
                return Fit(asset, type);
            }
            List<Object> list;
            if (!s_Placeholders.TryGetValue(path, out list))
            {
                list = new List<Object>();
                s_Placeholders[path] = list;
            }
            foreach (Object placeholder in list)
            {
                Object fit = Object.IsAlive(placeholder) ? Fit(placeholder, type) : null;
                if (fit != null)
                {
                    return fit;
                }
            }
            Object made = MakePlaceholder(LastPart(path), type);
            if (made == null)
            {
                return null;
            }
            list.Add(made);
            return Fit(made, type);
        }

        private static Object Fit(Object asset, Type type)
        {
            if (type == null || type.IsInstanceOfType(asset))
            {
                return asset;
            }
            GameObject go = asset as GameObject;
            if (go != null && typeof(Component).IsAssignableFrom(type))
            {
                foreach (Component c in go.m_Components)
                {
                    if (type.IsInstanceOfType(c))
                    {
                        return c;
                    }
                }
            }
            return null;
        }

        private static Object MakePlaceholder(string name, Type type)
        {
            if (type == null || type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = Engine.NewAssetObject(name);
                if (type != null && typeof(Component).IsAssignableFrom(type) && !typeof(Transform).IsAssignableFrom(type))
                {
                    Engine.AddComponent(go, type);
                }
                return go;
            }
            if (type.IsAbstract)
            {
                Debug.LogError("Resources.Load: no placeholder can be made for the abstract type " + type.Name + ".");
                return null;
            }
            Object obj = (Object)Cloner.Create(type);
            obj.name = name;
            return obj;
        }

        private static string LastPart(string path)
        {
            int slash = path.LastIndexOf('/');
            return slash < 0 ? path : path.Substring(slash + 1);
        }
    }
}
