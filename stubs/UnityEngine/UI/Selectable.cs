// Stand-in for UnityEngine.UI.Selectable and the controls derived from it (engine not available
// here): Toggle, Slider, Dropdown and Scrollbar only keep the value they are given; nobody
// listens for changes because the game registers no listeners.
namespace UnityEngine.UI
{
    public class Selectable : EventSystems.UIBehaviour
    {
    }

    public class Toggle : Selectable
    {
        private bool m_IsOn;

        public bool isOn
        {
            get { return m_IsOn; }
            set { m_IsOn = value; }
        }
    }

    public class Slider : Selectable
    {
        private float m_Value;

        public float value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }
    }

    public class Dropdown : Selectable
    {
        private int m_Value;

        public int value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }
    }

    public class Scrollbar : Selectable
    {
        private float m_Value;

        public float value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }
    }
}
