/*
 * A card effect that deals amount plus the owner's strong_weak to the enemy, the owner or both. It
 * carries its isHit flag through Save and Load.
 */
using UnityEngine;

public class Damage : Card
{
	public enum DamageType
	{
		Basic,
        True,
        Lifesteal,
        Burn,
        Null
	}
    public bool toOwner;
    public bool toTarget;
    public bool isHit;
    public bool isHit_Saved;

    public DamageType damageType;

    public Damage()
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
        // The main card is flagged with strongWeakWorked before the bonus is added. For example,
        // amount 5 with strong_weak -2 passes 3 to TakeDamage.
        mainCard.strongWeakWorked = true;
        isHit = false;
        if(toTarget)
        {
            enemy.TakeDamage(this, amount + owner.strong_weak);
        }
        if(toOwner)
        {
            owner.TakeDamage(this, amount + owner.strong_weak);
        }
    }

    public override void Save()
    {
        base.Save();

        isHit_Saved = isHit;
    }

    public override void Load()
    {
        base.Load();

        isHit = isHit_Saved;
    }
}
