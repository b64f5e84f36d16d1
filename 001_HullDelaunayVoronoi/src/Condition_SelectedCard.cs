using UnityEngine;

public class Condition_SelectedCard : Condition
{
    public Condition_SelectedCard() : base()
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
    /// Always false, so this condition never triggers.
    /// </summary>
    public override bool CheckCondition(Card card)
    {
        return false;
      
    }
}
