/*
 * Gives amount plus the owner's strong_weak as shield to the owner, the enemy or both; for
 * example, 5 + 1 gives 6 to each chosen side.
 */
using UnityEngine;

public class Shield : Card
{
    public bool toOwner;
    public bool toTarget;
    public Shield()
    {
    }

    void Start()
    {

    }

    void Update()
    {

    }

    public override void Work()
    {
        mainCard.strongWeakWorked = true;
        if(toOwner)
        {
            owner.TakeShield(amount + owner.strong_weak);
        }
        if(toTarget)
        {
            enemy.TakeShield(amount + owner.strong_weak);
        }
    }
}
