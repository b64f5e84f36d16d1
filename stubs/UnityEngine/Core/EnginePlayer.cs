// Stand-in only (no Unity counterpart): the host's handle on the engine stand-in. It registers
// scene builders, loads the first scene, runs frames of 1/30 s (scaled by Time.timeScale), feeds
// input for the next frame, lists scene objects and resets everything for tests.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EnginePlayer
    {
        // Registers the code that builds a scene; it runs whenever the scene is loaded. Objects it
        // creates are woken (Awake, OnEnable) after it returns, so it can fill in fields first.
        public static void RegisterScene(string name, Action build)
        {
            Engine.s_Scenes[name] = build;
        }

        // Loads a scene at once (destroying the current scene objects) and runs Awake/OnEnable.
        public static void LoadFirstScene(string name)
        {
            Engine.LoadSceneNow(name);
        }

        // One frame: input, Start, Update, coroutines, Invoke, LateUpdate, then Destroy queue,
        // pending scene load and quit messages; one-frame input is cleared afterwards.
        public static void Frame()
        {
            Engine.RunFrame();
        }

        // Runs frames until that much unscaled time has passed or quitting was requested.
        public static void RunSeconds(float seconds)
        {
            double end = Engine.s_UnscaledTime + seconds - 1e-6;
            while (Engine.s_UnscaledTime < end && !Engine.s_QuitRequested)
            {
                Engine.RunFrame();
            }
        }

        public static bool QuitRequested
        {
            get { return Engine.s_QuitRequested; }
        }

        // Input.GetKeyDown(key) is true during the next frame only.
        public static void PressKey(KeyCode key)
        {
            Input.Queue(key, true);
        }

        // Input.GetKeyUp(key) is true during the next frame only.
        public static void ReleaseKey(KeyCode key)
        {
            Input.Queue(key, false);
        }

        // Input.GetMouseButtonDown(button) is true during the next frame only.
        public static void SetMouseButtonDown(int button)
        {
            Input.QueueButton(button, true);
        }

        // Input.GetMouseButtonUp(button) is true during the next frame only.
        public static void SetMouseButtonUp(int button)
        {
            Input.QueueButton(button, false);
        }

        // Input.mousePosition is this screen position (pixels from the bottom left) until it is set again.
        public static void SetMousePosition(Vector3 position)
        {
            Input.s_MousePosition = position;
        }

        // Every GameObject in the scene (active or not, DontDestroyOnLoad included, assets not),
        // in hierarchy order.
        public static IEnumerable<GameObject> AllSceneObjects()
        {
            return Engine.AllSceneObjects();
        }

        // For tests: destroys every object (scene, DontDestroyOnLoad and Resources assets), forgets
        // registered scenes and assets, and sets time back to 0, the quit flag off and the active
        // scene to "".
        public static void Reset()
        {
            Engine.ResetAll();
        }
    }
}
