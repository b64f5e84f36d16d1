// Stand-in for the engine's Instantiate copy (engine not available here; internal, no Unity API).
// Copies a GameObject tree with its components the way the engine serializes them: for game
// types, public and [SerializeField] fields that are not [NonSerialized] or readonly; for types of
// this stand-in assembly, every instance field not marked [NonSerialized]. References to objects
// inside the copied tree point into the copy; List<T>, arrays and [Serializable] plain classes
// are copied by the same rules; anything else keeps the new instance's initial value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal enum Placement
        {
            World,
            Local,
            Pose
        }

        private const int MaxDepth = 10;
        private static readonly Assembly s_EngineAssembly = typeof(Object).Assembly;
        private static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

        // New instance with field initializers run (falls back to an uninitialized one).
        internal static object Create(Type type)
        {
            try
            {
                return Activator.CreateInstance(type, true);
            }
            catch (MissingMethodException)
            {
                return RuntimeHelpers.GetUninitializedObject(type);
            }
        }

        internal static Object Instantiate(Object original, Transform parent, Placement placement, Vector3 position, Quaternion rotation)
        {
            if (!Object.IsAlive(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            if (!Object.IsAlive(parent))
            {
                parent = null;
            }
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject source = original as GameObject;
            if (source == null && original is Component component)
            {
                source = component.m_GameObject;
            }
            if (source == null)
            {
                Object copy = (Object)Create(original.GetType());
                CopyFields(original, copy, map, 0);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            List<Object> sources = new List<Object>();
            GameObject root = CloneTree(source, null, map, sources);
            foreach (Object src in sources)
            {
                CopyFields(src, map[src], map, 0);
            }
            root.name = source.name + "(Clone)";
            Transform rt = root.transform;
            if (placement == Placement.World)
            {
                rt.localPosition = source.transform.position;
                rt.localRotation = source.transform.rotation;
            }
            Engine.Place(root, parent);
            if (placement == Placement.Pose)
            {
                rt.position = position;
                rt.rotation = rotation;
            }
            Engine.Refresh(root);
            return (Object)map[original];
        }

        private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map, List<Object> sources)
        {
            GameObject go = new GameObject(true);
            map[source] = go;
            sources.Add(source);
            foreach (Component c in source.m_Components)
            {
                if (c.m_Destroyed)
                {
                    continue;
                }
                Component copy = (Component)Create(c.GetType());
                copy.m_GameObject = go;
                go.m_Components.Add(copy);
                map[c] = copy;
                sources.Add(c);
            }
            Transform t = go.transform;
            t.m_Parent = parent;
            if (parent != null)
            {
                parent.m_Children.Add(t);
            }
            foreach (Transform child in source.transform.m_Children)
            {
                if (!child.m_Destroyed)
                {
                    CloneTree(child.m_GameObject, t, map, sources);
                }
            }
            return go;
        }

        private static FieldInfo[] FieldsOf(Type type)
        {
            FieldInfo[] fields;
            if (s_Fields.TryGetValue(type, out fields))
            {
                return fields;
            }
            bool engineType = type.Assembly == s_EngineAssembly;
            List<FieldInfo> list = new List<FieldInfo>();
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.IsDefined(typeof(NonSerializedAttribute), false))
                {
                    continue;
                }
                if (engineType || (!f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), false))))
                {
                    list.Add(f);
                }
            }
            fields = list.ToArray();
            s_Fields[type] = fields;
            return fields;
        }

        private static void CopyFields(object source, object target, Dictionary<object, object> map, int depth)
        {
            for (Type t = source.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in FieldsOf(t))
                {
                    object value;
                    if (TryCopy(f.GetValue(source), map, depth, out value))
                    {
                        f.SetValue(target, value);
                    }
                }
            }
        }

        private static bool TryCopy(object value, Dictionary<object, object> map, int depth, out object copy)
        {
            // A null field stays null here, while Unity's serializer, for a field of a
            // [Serializable] plain class that is not marked [SerializeReference], gives the copy a
            // new default instance instead of null; the same holds for null entries of copied
            // lists and arrays.
            copy = value;
            // Any struct is copied as one value here, serializable or not, so Object references
            // inside a struct still point at the source tree; Unity copies only [Serializable] or
            // built-in structs, field by field, remapping references that point into the copied
            // tree.
            if (value == null || value is string || value.GetType().IsValueType)
            {
                return true;
            }
            if (value is Object obj)
            {
                object mapped;
                if (map.TryGetValue(obj, out mapped))
                {
                    copy = mapped;
                }
                return true;
            }
            if (depth >= MaxDepth)
            {
                return false;
            }
            Type type = value.GetType();
            if (type.IsArray)
            {
                Type element = type.GetElementType();
                if (type.GetArrayRank() != 1 || !IsCopyableType(element))
                {
                    return false;
                }
                Array array = (Array)value;
                if (element.IsValueType || element == typeof(string))
                {
                    copy = array.Clone();
                    return true;
                }
                Array result = Array.CreateInstance(element, array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    object item;
                    if (TryCopy(array.GetValue(i), map, depth + 1, out item))
                    {
                        result.SetValue(item, i);
                    }
                }
                copy = result;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                if (!IsCopyableType(type.GetGenericArguments()[0]))
                {
                    return false;
                }
                IList list = (IList)value;
                IList result = (IList)Activator.CreateInstance(type);
                foreach (object element in list)
                {
                    object item;
                    result.Add(TryCopy(element, map, depth + 1, out item) ? item : null);
                }
                copy = result;
                return true;
            }
            if (IsPlainSerializable(type))
            {
                object result = Create(type);
                CopyFields(value, result, map, depth + 1);
                copy = result;
                return true;
            }
            return false;
        }

        // Element types a copied array or list may hold (others leave the field as it was).
        private static bool IsCopyableType(Type type)
        {
            if (type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type))
            {
                return true;
            }
            if (type.IsArray)
            {
                return type.GetArrayRank() == 1 && IsCopyableType(type.GetElementType());
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return IsCopyableType(type.GetGenericArguments()[0]);
            }
            return IsPlainSerializable(type);
        }

        private static bool IsPlainSerializable(Type type)
        {
            if (!type.IsClass || !type.IsDefined(typeof(SerializableAttribute), false) || typeof(Delegate).IsAssignableFrom(type))
            {
                return false;
            }
            string ns = type.Namespace ?? string.Empty;
            return type.Assembly != typeof(object).Assembly && ns != "System" && !ns.StartsWith("System.");
        }
    }
}
