// Stand-in for UnityEngine.YieldInstruction, Coroutine and WaitForSeconds (engine not available
// here): what a coroutine may yield. The frame loop resumes a coroutine after Update: next frame
// for null, once scaled Time.time has advanced by the seconds for WaitForSeconds, and when the
// awaited coroutine has finished for a Coroutine or a nested IEnumerator.
using System;
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal string m_MethodName;
        internal bool m_Done;
        internal int m_LastStepFrame = -1;
        internal double m_ResumeAt;
        internal Coroutine m_WaitFor;
        internal Coroutine m_Child;

        internal Coroutine()
        {
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }
}
