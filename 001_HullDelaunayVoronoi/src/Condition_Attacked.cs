using UnityEngine;

public class Condition_Attacked : Condition // 맞았을 때 발동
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
    /// Always true, so this check never blocks a card.
    /// </summary>
    public override bool CheckCondition(Card card) // When a specific card initiated
    {
        return true;
    }
}
