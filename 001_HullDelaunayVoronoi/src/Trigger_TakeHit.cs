/*
 * Handles a hit on the owner's side, taking the Card from the same object if none is set. A
 * protection card marks itself used and drops the owner's damage immunity unless the card being
 * cast passes CheckImmune; for a non-virtual owner it also clears two character effects. Any other
 * card casts itself if the owner is not already casting.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using EnumList;

public class Trigger_TakeHit : Trigger
{
    public Card card;
    public bool isForProtection;

    public override void Message_TakeHit(bool isPlayer)
    {
        if (card == null)
        {
            card = GetComponent<Card>();
        }

        if (card.owner.isPlayer != isPlayer)
        {
            return;
        }

        if (isForProtection)
        {
            card.SetIsUsed(true);

            if (card.owner.nowCastingCard != null && card.owner.nowCastingCard.CheckImmune())
            {
            }

            else
            {
                card.owner.isImmune_Damage = false;
            }

            if (!card.owner.isVirtual)
            {
                card.owner.characterInfo.DestroyEffect(EffectNameEnum.Effect_5_DarkNormal);
                card.owner.characterInfo.DestroyEffect(EffectNameEnum.Effect_45_Phasing);
            }

        }

        else if (!card.owner.isCasting && card.CheckCastAble())
        {
            if (card.owner.isVirtual)
            {
                card.owner.ai.HardCast(card);
            }

            else
            {
                TimeManager.instance.Cast(card, card.owner);
            }
        }


    }

}
