// Stand-in for the engine's player loop (engine not available here; internal, no Unity API): the
// frame (Start, Update, coroutines, Invoke, LateUpdate, end of frame), time, the deferred Destroy
// queue, coroutines, Invoke by name (and the engine's own timed calls), scene loading and quitting.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static partial class Engine
    {
        /// <summary>
        /// Every frame advances Time.time by exactly this fixed step times the time scale, whatever
        /// real time passes, unlike Unity, which measures each frame's real length; at scale 1, 90
        /// frames give exactly 3 seconds, and at scale 0 game time stands still while unscaled time
        /// still moves.
        /// </summary>
        internal const double FrameStep = 1.0 / 30.0;
        private const double Epsilon = 1e-6;

        internal static double s_Time;
        internal static double s_UnscaledTime;
        internal static float s_DeltaTime;
        internal static float s_TimeScale = 1f;
        internal static int s_Frame;
        internal static bool s_InFrame;
        internal static bool s_Loading;
        internal static bool s_QuitRequested;
        private static bool s_QuitSent;
        internal static string s_ActiveScene = string.Empty;
        private static string s_PendingScene;
        internal static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();

        private static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        private static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        private static readonly List<DestroyEntry> s_DestroyQueue = new List<DestroyEntry>();

        private sealed class InvokeEntry
        {
            internal Object Owner;
            internal string Name;
            internal Action Action;
            internal double Due;
            internal int Frame;
        }

        private sealed class DestroyEntry
        {
            internal Object Target;
            internal double Due;
        }

        // ---- frame ----

        internal static void RunFrame()
        {
            s_Frame++;
            s_UnscaledTime += FrameStep;
            s_DeltaTime = (float)(FrameStep * s_TimeScale);
            s_Time += FrameStep * s_TimeScale;
            Input.BeginFrame();
            s_InFrame = true;
            try
            {
                StartPass();
                MessagePass("Update");
                CoroutinePass();
                InvokePass();
                MessagePass("LateUpdate");
                ProcessDestroyQueue();
                if (s_PendingScene != null)
                {
                    string scene = s_PendingScene;
                    s_PendingScene = null;
                    LoadSceneNow(scene);
                }
                if (s_QuitRequested && !s_QuitSent)
                {
                    SendQuit();
                }
                s_Behaviours.RemoveAll(b => b.m_Destroyed || b.m_GameObject == null || b.m_GameObject.m_IsAsset);
            }
            finally
            {
                s_InFrame = false;
                Input.EndFrame();
            }
        }

        private static void StartPass()
        {
            for (int pass = 0; pass < 16; pass++)
            {
                bool any = false;
                foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                {
                    if (mb.m_Started || !mb.m_Awakened || mb.m_Destroyed || !mb.enabled || !IsLive(mb.m_GameObject))
                    {
                        continue;
                    }
                    mb.m_Started = true;
                    any = true;
                    IEnumerator routine = Send(mb, "Start") as IEnumerator;
                    if (routine != null)
                    {
                        StartCoroutine(mb, routine, null);
                    }
                }
                if (!any)
                {
                    break;
                }
            }
        }

        private static void MessagePass(string message)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Started && !mb.m_Destroyed && mb.enabled && IsLive(mb.m_GameObject))
                {
                    Send(mb, message);
                }
            }
        }

        private static void SendQuit()
        {
            s_QuitSent = true;
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Awakened && !mb.m_Destroyed && IsLive(mb.m_GameObject))
                {
                    Send(mb, "OnApplicationQuit");
                }
            }
        }

        internal static void RequestQuit()
        {
            s_QuitRequested = true;
            if (!s_InFrame && !s_QuitSent)
            {
                SendQuit();
            }
        }

        // ---- destroy queue ----

        internal static void QueueDestroy(Object obj, float delay)
        {
            if (!Object.IsAlive(obj) || RefuseAssetDestroy(obj))
            {
                return;
            }
            s_DestroyQueue.Add(new DestroyEntry { Target = obj, Due = s_Time + Math.Max(0f, delay) });
        }

        private static void ProcessDestroyQueue()
        {
            for (int round = 0; round < 100; round++)
            {
                List<DestroyEntry> due = s_DestroyQueue.FindAll(e => s_Time >= e.Due - Epsilon || !Object.IsAlive(e.Target));
                if (due.Count == 0)
                {
                    return;
                }
                s_DestroyQueue.RemoveAll(e => due.Contains(e));
                foreach (DestroyEntry e in due)
                {
                    DestroyNow(e.Target);
                }
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                Debug.LogError("StartCoroutine: the routine is null.");
                return null;
            }
            if (mb.m_Destroyed || !IsLive(mb.m_GameObject))
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine();
            c.m_Owner = mb;
            c.m_Routine = routine;
            c.m_MethodName = methodName;
            s_Coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour mb, string methodName, object value, bool hasValue)
        {
            if (mb.m_Destroyed || !IsLive(mb.m_GameObject))
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
                return null;
            }
            MethodInfo m = methodName == null ? null : FindMethod(mb.GetType(), methodName, true);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            ParameterInfo[] ps = m.GetParameters();
            object[] args = null;
            if (ps.Length == 1)
            {
                args = new object[] { Convert(hasValue ? value : null, ps[0].ParameterType) };
            }
            IEnumerator routine = Call(mb, m, args) as IEnumerator;
            return routine == null ? null : StartCoroutine(mb, routine, methodName);
        }

        private static object Convert(object value, Type type)
        {
            if (value == null)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if (type.IsInstanceOfType(value))
            {
                return value;
            }
            if (type.IsEnum)
            {
                return Enum.ToObject(type, value);
            }
            return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        private static void Step(Coroutine c)
        {
            c.m_LastStepFrame = s_Frame;
            c.m_WaitFor = null;
            c.m_ResumeAt = 0;
            bool more;
            try
            {
                more = c.m_Routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                Finish(c);
                return;
            }
            if (c.m_Done)
            {
                return;
            }
            if (!more)
            {
                Finish(c);
                return;
            }
            object y = c.m_Routine.Current;
            // Only these three yield kinds wait here; null and any other yielded object resume on
            // the next frame, unlike Unity, which waits for an AsyncOperation to finish and
            // resumes WaitForEndOfFrame later in the same frame.
            if (y is WaitForSeconds wait)
            {
                c.m_ResumeAt = s_Time + wait.m_Seconds;
            }
            else if (y is Coroutine other)
            {
                if (!other.m_Done)
                {
                    c.m_WaitFor = other;
                }
            }
            else if (y is IEnumerator nested)
            {
                Coroutine child = StartCoroutine(c.m_Owner, nested, null);
                if (child != null && !child.m_Done)
                {
                    c.m_Child = child;
                    c.m_WaitFor = child;
                }
            }
        }

        private static void Finish(Coroutine c)
        {
            c.m_Done = true;
            foreach (Coroutine waiter in s_Coroutines.ToArray())
            {
                if (!waiter.m_Done && ReferenceEquals(waiter.m_WaitFor, c))
                {
                    waiter.m_WaitFor = null;
                    if (Object.IsAlive(waiter.m_Owner) && IsLive(waiter.m_Owner.m_GameObject))
                    {
                        Step(waiter);
                    }
                }
            }
        }

        private static void Stop(Coroutine c)
        {
            c.m_Done = true;
            if (c.m_Child != null && !c.m_Child.m_Done)
            {
                Stop(c.m_Child);
            }
        }

        private static void CoroutinePass()
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Done)
                {
                    continue;
                }
                if (!Object.IsAlive(c.m_Owner) || !IsLive(c.m_Owner.m_GameObject))
                {
                    Stop(c);
                    continue;
                }
                if (c.m_LastStepFrame >= s_Frame || (c.m_WaitFor != null && !c.m_WaitFor.m_Done) || s_Time < c.m_ResumeAt - Epsilon)
                {
                    continue;
                }
                Step(c);
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        internal static void StopCoroutines(MonoBehaviour mb, string methodName)
        {
            foreach (Coroutine c in s_Coroutines)
            {
                if (!c.m_Done && ReferenceEquals(c.m_Owner, mb) && (methodName == null || c.m_MethodName == methodName))
                {
                    Stop(c);
                }
            }
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour mb, string methodName, float delay)
        {
            if (!Object.IsAlive(mb))
            {
                return;
            }
            s_Invokes.Add(new InvokeEntry { Owner = mb, Name = methodName, Due = s_Time + Math.Max(0f, delay), Frame = s_Frame });
        }

        // A call the engine makes itself after delay seconds of game time (an animation event),
        // dropped when its owner is destroyed.
        internal static void AddTimed(Object owner, float delay, Action action)
        {
            s_Invokes.Add(new InvokeEntry { Owner = owner, Action = action, Due = s_Time + Math.Max(0f, delay), Frame = s_Frame });
        }

        internal static void CancelInvokes(MonoBehaviour mb, string methodName)
        {
            s_Invokes.RemoveAll(e => ReferenceEquals(e.Owner, mb) && (methodName == null || e.Name == methodName));
        }

        internal static bool IsInvoking(MonoBehaviour mb, string methodName)
        {
            return s_Invokes.Exists(e => ReferenceEquals(e.Owner, mb) && (methodName == null || e.Name == methodName));
        }

        private static void InvokePass()
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (!Object.IsAlive(e.Owner))
                {
                    s_Invokes.Remove(e);
                    continue;
                }
                if (e.Frame >= s_Frame || s_Time < e.Due - Epsilon || !s_Invokes.Contains(e))
                {
                    continue;
                }
                s_Invokes.Remove(e);
                if (e.Action != null)
                {
                    e.Action();
                    continue;
                }
                MethodInfo m = FindMethod(e.Owner.GetType(), e.Name, false);
                if (m == null)
                {
                    Debug.LogError("Trying to Invoke method: " + e.Owner.GetType().Name + "." + e.Name + " couldn't be called.");
                    continue;
                }
                Call((MonoBehaviour)e.Owner, m, null);
            }
        }

        // ---- scenes ----

        internal static void LoadScene(string name)
        {
            // A load requested outside a frame happens at once here, while Unity's
            // SceneManager.LoadScene never finishes before the next frame; a load requested inside
            // a frame, or during another load, waits until the end of the current frame, after the
            // destroy queue has run.
            if (s_InFrame || s_Loading)
            {
                s_PendingScene = name;
            }
            else
            {
                LoadSceneNow(name);
            }
        }

        internal static void LoadSceneNow(string name)
        {
            Action build;
            // Scene contents come from the Action registered under this name in s_Scenes, not from
            // scene files as in Unity; an unknown name only logs an error and leaves the current
            // objects in place.
            if (name == null || !s_Scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been registered.");
                return;
            }
            s_Loading = true;
            try
            {
                foreach (Transform root in s_Roots.ToArray())
                {
                    if (!root.m_GameObject.m_KeepOnLoad)
                    {
                        DestroyGameObject(root.m_GameObject);
                    }
                }
                s_ActiveScene = name;
                s_Building++;
                try
                {
                    if (build != null)
                    {
                        build();
                    }
                }
                finally
                {
                    s_Building--;
                }
                foreach (Transform root in s_Roots.ToArray())
                {
                    Refresh(root.m_GameObject);
                }
            }
            finally
            {
                s_Loading = false;
            }
            ProcessDestroyQueue();
        }

        // ---- reset (tests) ----

        internal static void ResetAll()
        {
            foreach (Transform root in s_Roots.ToArray())
            {
                DestroyGameObject(root.m_GameObject);
            }
            Resources.Clear();
            s_Roots.Clear();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_DestroyQueue.Clear();
            s_Scenes.Clear();
            s_PendingScene = null;
            s_ActiveScene = string.Empty;
            s_Time = 0;
            s_UnscaledTime = 0;
            s_DeltaTime = 0f;
            s_TimeScale = 1f;
            s_Frame = 0;
            s_InFrame = false;
            s_Loading = false;
            s_Building = 0;
            s_QuitRequested = false;
            s_QuitSent = false;
            Input.Clear();
        }
    }
}
