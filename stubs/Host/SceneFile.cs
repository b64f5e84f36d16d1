// Part of the host, the stand-in for the engine's player (the engine is not available here): what a
// scene file gives the objects it holds. The engine deserialises every serialized field, so a
// string is "", a list or array is empty and a [Serializable] class is a new instance; a
// reference to art, sound, animation or an engine UI element, which a scene would hold, becomes a
// blank placeholder, except the references the game's code fills itself when they are null, which
// the scene leaves null. References to the game's own components are wired by the scene builders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Host
{
    public static class SceneFile
    {
        static readonly Assembly engine = typeof(Object).Assembly;

        // Left null: a placeholder would make the code skip making its own or use the wrong object.
        static readonly HashSet<string> leftNull = new HashSet<string>
        {
            "GameSceneManager.selectCardIns",     // the selected card is made only when null
            "SecondBlockHelper.cardInfoIns",      // Setting returns early when set, so no card detail is made
            "CardHelper.tempIns_CardInfo",        // the drag helper returns early when set
            "CharacterInfo.effectFolder",         // made under the character's model when null
            "SoundManager.soundFolder_BGM",       // made under the manager when null
            "SoundManager.soundFolder_SFX",       // made under the manager when null
            "UISound.audioSourceIns",             // the sound object is instantiated only when null
            "EffectManager.centerCardIns",        // Trigger_TimeFlow shows the centre card only when null
            "SituationManager.situationImageIns", // when set, it is moved into each situation's image panel
            "EffectInfo.anim",                    // Awake takes the animator in the effect's children when null
            "Translater.text",                    // Sync takes the object's own text when both are null
            "Translater.textPro",
        };

        // A scene object with a RectTransform, as the game's UI objects are.
        public static GameObject New(string name, Transform parent = null, bool active = true)
        {
            GameObject go = new GameObject(name);
            go.AddComponent<RectTransform>();
            if (parent != null)
            {
                go.transform.SetParent(parent, false);
            }
            go.SetActive(active);
            return go;
        }

        // A scene object holding component T, its serialized fields filled as the scene would.
        public static T Add<T>(string name, Transform parent = null) where T : Component
        {
            T c = New(name, parent).AddComponent<T>();
            Fill(c);
            return c;
        }

        // A prefab asset (not in the scene) holding component T, registered under its Resources path.
        public static T Prefab<T>(string path) where T : Component
        {
            T c = Resources.NewPrefab(path).AddComponent<T>();
            Fill(c);
            return c;
        }

        public static T Sheet<T>() where T : ScriptableObject, new()
        {
            T sheet = new T();
            Fill(sheet);
            return sheet;
        }

        public static void Fill(object target, int depth = 0)
        {
            Component owner = target as Component;
            for (Type t = target.GetType(); t != null && t != typeof(object) && t.Assembly != engine; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField), false);
                    if (!serialized || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || f.GetValue(target) != null || leftNull.Contains(t.Name + "." + f.Name))
                    {
                        continue;
                    }
                    object value = Default(f.FieldType, f.Name, owner, depth);
                    if (value != null)
                    {
                        f.SetValue(target, value);
                    }
                }
            }
        }

        static object Default(Type type, string name, Component owner, int depth)
        {
            if (type == typeof(string))
            {
                return string.Empty;
            }
            if (type.IsArray)
            {
                return Array.CreateInstance(type.GetElementType(), 0);
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>))
            {
                return (IList)Activator.CreateInstance(type);
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                return type.Assembly == engine ? Placeholder(type, name, owner) : null;
            }
            if (!type.IsValueType && !type.IsAbstract && type.IsDefined(typeof(SerializableAttribute), false) && depth < 7 && type.GetConstructor(Type.EmptyTypes) != null)
            {
                object value = Activator.CreateInstance(type);
                Fill(value, depth + 1);
                return value;
            }
            return null;
        }

        // A blank engine object: a panel the code turns on starts hidden, a component sits on a
        // child object of its own, and anything else (sprite, clip, font, material) is a new asset.
        static Object Placeholder(Type type, string name, Component owner)
        {
            Transform parent = owner != null ? owner.transform : null;
            if (type == typeof(GameObject))
            {
                return New(name, parent, false);
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                if (type.IsAbstract || type == typeof(Transform) || type == typeof(RectTransform))
                {
                    return type.IsAbstract ? null : New(name, parent).transform;
                }
                GameObject go = New(name, parent);
                return (Object)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
            }
            if (type.IsAbstract)
            {
                return null;
            }
            Object asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            if (asset is UnityEngine.Audio.AudioMixerGroup group)
            {
                group.audioMixer = new UnityEngine.Audio.AudioMixer();
            }
            return asset;
        }
    }
}
