/*
 * Heals the owner when toOwner is set, otherwise the enemy, by amount plus the owner's strong_weak
 * (for example 4 + 2 = 6).
 */
using UnityEngine;

public class Heal : Card
{
    public bool toOwner;
    public bool toTarget;

    public Heal()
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
            owner.TakeHeal(amount + owner.strong_weak);
        }
        else
        {
            enemy.TakeHeal(amount + owner.strong_weak);
        }
    }
}
