using UnityEngine;

public class Condition_Cast : Condition
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Always true, so casting is never gated by this condition.
    /// </summary>
    public override bool CheckCondition(Card card) // When a specific card initiated
    {
        return true;
    }
}
