using UnityEngine;

public class Condition_ExhaustAny: Condition
{
    public Condition_ExhaustAny() : base()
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
    /// Always false, so cards keyed to this condition never trigger through it.
    /// </summary>
    public override bool CheckCondition(Card card){
        return false;
    }
}
