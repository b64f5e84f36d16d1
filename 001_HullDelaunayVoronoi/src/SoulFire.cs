/*
 * Sets this card's Damage amount to twice the cast time of the first card in the selected slot,
 * then exhausts that card; a cast time of 3 gives 6. SpecialLine shows the amount in place of
 * "(2)".
 */
using UnityEngine;

public class SoulFire : Card
{
    private Card target;
    private Damage damage;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public override void Work()
    {
        if (damage == null)
            damage = GetComponent<Damage>();

        // With no selected slot, or an empty one, the damage is set to 0 and no card is exhausted.
        if (selectInfo.selectedSlot == null)
        {
            damage.amount = 0;
            return;
        }

        if (selectInfo.selectedSlot.cardList.Count == 0)
        {
            damage.amount = 0;
            return;
        }

        damage.amount = selectInfo.selectedSlot.cardList[0].castTime * 2;

        if (!owner.isVirtual)
        {
            selectInfo.selectedSlot.cardInfoList[0].ExhaustEffect();

            target = selectInfo.selectedSlot.cardList[0];
            owner.cardListList_Slot[target.slotIndex].ExhaustCard(target);
        }
        else
        {
            // Virtual play still exhausts the card; only ExhaustEffect is skipped.
            target = selectInfo.selectedSlot.cardList[0];
            owner.cardListList_Slot[target.slotIndex].ExhaustCard(target);
        }
    }

    public override string SpecialLine(string input, int index)
    {
        if (damage == null)
            damage = GetComponent<Damage>();

        if (damage == null) return input;

        input = input.Replace("(2)", damage.amount.ToString() + "\n(Selected Card Casttime)");

        return input;
    }
}
