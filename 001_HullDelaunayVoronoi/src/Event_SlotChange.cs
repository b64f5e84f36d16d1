using UnityEngine;

/// <summary>
/// Empty component with no behavior.
/// </summary>
public class Event_SlotChange : MonoBehaviour
{
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
