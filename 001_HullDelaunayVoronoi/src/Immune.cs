/*
 * Toggles damage immunity on the owner, the enemy or both. Cast sets isImmune_Damage when the
 * card's line passes its condition check, right away unless the card has the Overpay tag. Work
 * clears the flag unless the owner passes PhasingCheck. PassiveWork sets the flag and shows a
 * phasing effect on each real target.
 */
using UnityEngine;

public class Immune : Card
{
    public bool toOwner;
    public bool toTarget;

    Line line;

    public Immune()
    {
    }

    void Start()
    {

    }

    void Update()
    {

    }

    public override void Cast()
    {
        base.Cast();
        if(CheckTag(CardTag.Overpay) == false)
        {
            AfterCast();
        }
    }

    public override void AfterCast()
    {
        // The line belonging to this card is looked up once in the main card's lineList and
        // cached; Effect_Cast uses the same cache.
        if(line == null) { line = mainCard.lineList.Find(a=>a.card == this); }
        if (line.ConditionCheck())
        {
            if (toOwner)
            {
                owner.isImmune_Damage = true;
            }
            if (toTarget)
            {
                enemy.isImmune_Damage = true;
            }
        }
    }

    public override void Effect_Cast()
    {
        if(line == null) { line = mainCard.lineList.Find(a=>a.card == this); }
        if (line.ConditionCheck())
        {
            owner.characterInfo.InsEffect(this, effectPosType);
        }

    }

    public override void Work()
    {
        // While the owner passes PhasingCheck, both immunity flags stay as they are.
        if(owner.PhasingCheck()) {return;}
        if (toOwner)
        {
            owner.isImmune_Damage = false;
        }
        if (toTarget)
        {
            enemy.isImmune_Damage = false;
        }
    }

    public override void Effect_Work()
    {
        owner.characterInfo.DestroyEffect(EffectNameEnum.Effect_5_DarkNormal);
    }

    public override void PassiveWork()
    {
        if (toOwner)
        {
            owner.isImmune_Damage = true;
            if(owner.isVirtual == false)
            {
                owner.characterInfo.InsEffect(EffectNameEnum.Effect_45_Phasing, EffectPosType.Center);
            }
            
        }
        if (toTarget)
        {
            enemy.isImmune_Damage = true;
            if(enemy.isVirtual == false)
            {
                enemy.characterInfo.InsEffect(EffectNameEnum.Effect_45_Phasing, EffectPosType.Center);
            }
        }
    }
}
