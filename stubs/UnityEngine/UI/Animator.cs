// Stand-in for UnityEngine.Animator and its helper types (engine not available here): nothing is
// animated; the parameters the game sets are only recorded so that a test can read them back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private float m_Speed = 1f;

        // Runtime parameter state; a copy made by Instantiate starts with none, as a fresh animator would.
        [NonSerialized] private Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
        [NonSerialized] private Dictionary<string, int> m_Ints = new Dictionary<string, int>();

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

        // A trigger is kept as a bool that stays set until ResetTrigger; GetBool reads it.
        public void SetTrigger(string name)
        {
            m_Bools[name] = true;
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
