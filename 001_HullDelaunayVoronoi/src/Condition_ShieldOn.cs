using UnityEngine;

public class Condition_ShieldOn : Condition
{
    public Condition_ShieldOn() : base()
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
    /// Any positive shield counts; zero does not.
    /// </summary>
    public override bool CheckCondition(Card card)
    {
        if (card.owner.shield > 0)
        {
            return true;
        }
        return false;
    }
}
