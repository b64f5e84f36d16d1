using UnityEngine;

public class Condition_TurnStart : Condition
{
    public Condition_TurnStart() : base()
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

    /// <summary>
    /// Always true; timing comes from when the condition is evaluated.
    /// </summary>
    public override bool CheckCondition(Card card)
    {
        return true;
    }
}
