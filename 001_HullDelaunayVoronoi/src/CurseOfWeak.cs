/*
 * Sets this card's Status amount to the cast time of the first card in the selected slot and,
 * outside virtual play, exhausts that card; SpecialLine shows the amount in place of "(2)".
 */
using UnityEngine;

public class CurseOfWeak : Card
{
    private Card target;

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
        if (selectInfo.selectedSlot == null)
        {
            GetComponent<Status>().amount = 0;
            return;
        }

        // An empty slot returns without writing anything, so the amount keeps the value from the
        // last call.
        if (selectInfo.selectedSlot.cardList.Count == 0)
            return;

        GetComponent<Status>().amount = selectInfo.selectedSlot.cardList[0].castTime;
        // A virtual owner only gets the amount; the effect and the exhaust are skipped.
        if (!owner.isVirtual)
        {
            selectInfo.selectedSlot.cardInfoList[0].ExhaustEffect();

            target = selectInfo.selectedSlot.cardList[0];
            owner.cardListList_Slot[target.slotIndex].ExhaustCard(target);
        }
    }

    public override string SpecialLine(string input, int index)
    {
        input = input.Replace("(2)", GetComponent<Status>().amount.ToString() + "\n(Selected Card Casttime)");

        return input;
    }
}
