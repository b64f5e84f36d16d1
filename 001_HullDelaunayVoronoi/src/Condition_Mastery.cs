using UnityEngine;

public class Condition_Mastery : Condition
{
    public CardType type;

    public Condition_Mastery() : base()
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
  /// Holds when any of the owner's slots has the given card type.
  /// </summary>
  public override bool CheckCondition(Card card)
    {
        if(card.owner.slotDataList.Exists(a => a.cardType == type))
        {
            return true;
        }


        return false;
    }

}
