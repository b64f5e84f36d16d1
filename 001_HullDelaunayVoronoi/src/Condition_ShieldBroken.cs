using UnityEngine;

/// <summary>
/// Has no CheckCondition override, so it uses the base behaviour.
/// </summary>
public class Condition_ShieldBroken : Condition
{
    public Condition_ShieldBroken() : base()
    {
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
