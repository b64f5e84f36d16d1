// Stand-in for UnityEngine.Animator and its helper types (engine not available here): nothing is
// animated; the parameters the game sets are only recorded so that a test can read them back. A
// builder may give the events of the clip a trigger plays; SetTrigger sends them on time.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private float m_Speed = 1f;

        // Runtime parameter state; a copy made by Instantiate starts with none, as a fresh animator would.
        [NonSerialized] private Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
        [NonSerialized] private Dictionary<string, int> m_Ints = new Dictionary<string, int>();

        // The clip events (as the clips hold them) and the trigger that plays each; copies keep them.
        private List<string> m_EventTriggers = new List<string>();
        private List<AnimationEvent> m_Events = new List<AnimationEvent>();

        public bool isInitialized
        {
            get { return true; }
        }

        // No controller exists here, so no parameters are declared.
        public AnimatorControllerParameter[] parameters
        {
            get { return new AnimatorControllerParameter[0]; }
        }

        public float speed
        {
            get { return m_Speed; }
            set { m_Speed = value; }
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo();
        }

        // Resets the parameters to their defaults.
        public void Rebind()
        {
            m_Bools.Clear();
            m_Ints.Clear();
        }

        // A trigger is kept as a bool that stays set until ResetTrigger; GetBool reads it. The
        // events of the clip it plays are sent when the clip reaches them (at the animator's speed).
        public void SetTrigger(string name)
        {
            m_Bools[name] = true;
            for (int i = 0; i < m_Events.Count; i++)
            {
                AnimationEvent e = m_Events[i];
                if (m_EventTriggers[i] == name && m_Speed > 0f)
                {
                    Engine.AddTimed(this, e.time / m_Speed, () => Send(e));
                }
            }
        }

        // Stand-in only: the events of the clip that the trigger plays.
        public void AddClipEvents(string trigger, params AnimationEvent[] events)
        {
            foreach (AnimationEvent e in events)
            {
                m_EventTriggers.Add(trigger);
                m_Events.Add(e);
            }
        }

        // As the engine does: every script on the object with a method of that name is called,
        // with the event's int when the method takes one.
        private void Send(AnimationEvent e)
        {
            if (!isActiveAndEnabled)
            {
                return;
            }
            bool received = false;
            foreach (MonoBehaviour mb in GetComponents<MonoBehaviour>())
            {
                MethodInfo m = Engine.FindMethod(mb.GetType(), e.functionName, true);
                if (m == null)
                {
                    continue;
                }
                received = true;
                Engine.Call(mb, m, m.GetParameters().Length == 0 ? null : new object[] { e.intParameter });
            }
            if (!received)
            {
                Debug.LogError("'" + name + "' AnimationEvent '" + e.functionName + "' has no receiver! Are you missing a component?");
            }
        }

        public void ResetTrigger(string name)
        {
            m_Bools[name] = false;
        }

        public void SetBool(string name, bool value)
        {
            m_Bools[name] = value;
        }

        public void SetInteger(string name, int value)
        {
            m_Ints[name] = value;
        }

        // Read-back (the engine's name): false for a name never set.
        public bool GetBool(string name)
        {
            bool value;
            return m_Bools.TryGetValue(name, out value) && value;
        }
    }

    // An event of an animation clip: the method to call, when (seconds into the clip) and its parameter.
    [Serializable]
    public sealed class AnimationEvent
    {
        public string functionName { get; set; }

        public float time { get; set; }

        public int intParameter { get; set; }
    }

    public sealed class AnimatorControllerParameter
    {
        private string m_Name;

        public string name
        {
            get { return m_Name; }
        }
    }

    public struct AnimatorStateInfo
    {
        private float m_Length;

        // No animation plays, so the current state lasts 0 seconds.
        public float length
        {
            get { return m_Length; }
        }
    }

    // Base of the game's state-machine hooks; the stand-in never calls them.
    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
        {
        }
    }
}
