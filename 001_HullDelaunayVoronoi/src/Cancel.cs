/*
 * Interrupts the enemy's current cast. It first checks that a cast exists, that it lacks the
 * Stealth tag, that it matches targetType and that it still has a queued time task. It then
 * removes that task, clears the enemy's casting state and shows a "Cancel!" text. For virtual
 * characters it only sets the task's isDone_AI flag and clears the casting fields, skipping the
 * timeline animations, the immunity check and the damage text.
 */
using System.Collections.Generic;
using UnityEngine;

public class Cancel : Card
{
    public CardType targetType;
    SecondBlockHelper target;
    List<SecondBlockHelper> helperList;

    public Cancel()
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
        if (enemy.nowCastingCard == null) { return; }
        if (enemy.nowCastingCard.CheckTag(CardTag.Stealth)) { return; }
        // CardType.Null means any cast can be cancelled; otherwise the cast must match targetType
        // in either of its two type fields.
        if (targetType != CardType.Null)
        {
            if (enemy.nowCastingCard != null)
            {
                if (enemy.nowCastingCard.cardType != targetType && enemy.nowCastingCard.cardType2 != targetType)
                {
                    return;
                }
            }
        }
        // If no queued time task refers to the cast, nothing is cancelled and the enemy keeps
        // casting.
        if (TimeManager.instance.timeTaskList.Exists(a => a.card == enemy.nowCastingCard) == false) { return; }

        if (owner.isVirtual || enemy.isVirtual)
        {
            TimeManager.instance.timeTaskList.Find(a => a.card == enemy.nowCastingCard).isDone_AI = true;
            enemy.isCasting = false;
            enemy.nowCastingCard = null;
            return;
        }

        target = null;
        //secondBlockHelperList - Find Card
        if (TimeManager.instance.timeline.secondBlockHelperList.Exists(a => a.card == enemy.nowCastingCard))
        {
            target = TimeManager.instance.timeline.secondBlockHelperList.Find(a => a.card == enemy.nowCastingCard);
            target.CancelAnim();
            //Down Other
            helperList = TimeManager.instance.timeline.secondBlockHelperList.FindAll(a => a.timeLeft == target.timeLeft && a != target);
            for (int i = 0; i < helperList.Count; i++)
            {
                helperList[i].DownAnim();
            }
        }

        // RemoveAll drops every task for that card, not only the first match.
        TimeManager.instance.timeTaskList.RemoveAll(a => a.card == enemy.nowCastingCard);

        // If the cancelled card grants immunity, the enemy's damage immunity is cleared only when
        // none of its player passives also report immunity.
        if(enemy.nowCastingCard.CheckImmune())
        {
            bool immune = false;
            for (int i=0;i<enemy.cardList_PlayerPassive.Count;i++)
            {
                if (enemy.cardList_PlayerPassive[i].CheckImmune())
                {
                    immune = true;
                }
            }
            if(!immune)
            {
                enemy.isImmune_Damage = false;
            }
        }

        enemy.isCasting = false;
        enemy.nowCastingCard = null;
        EffectManager.instance.InsDamageText(enemy, CardType.A3, "Cancel!");
        TimeManager.instance.isSlotWorkNow = false;
        if (enemy.isPlayer)
        {
            TimeManager.instance.timeline.ShowAll();
        }
    }
}
