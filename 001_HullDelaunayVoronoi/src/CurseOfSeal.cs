/*
 * Replaces the card's text line with a fixed string chosen by the card type of the selected slot,
 * and flags it through SetLineInfo. Work only calls GetEffectString, so the slot is read in
 * SpecialLine, which also stores its type in targetType.
 */
using UnityEngine;

public class CurseOfSeal : Card
{
    public CardType targetType;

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
        GetEffectString();
    }

    public override string SpecialLine(string input, int index)
    {
        // With no selected slot, or a slot whose type is Null, the input comes back unchanged and
        // SetLineInfo is not called.
        if (selectInfo.selectedSlot == null) return input;

        targetType = selectInfo.selectedSlot.cardType;
        if (targetType == CardType.Null) return input;

        switch (targetType)
        {
            case CardType.A1:
                input = "443";
                break;
            case CardType.A2:
                input = "444";
                break;
            case CardType.A3:
                input = "445";
                break;
            case CardType.D1:
                input = "446";
                break;
            case CardType.D2:
                input = "447";
                break;
            case CardType.D3:
                input = "448";
                break;
            default:
                break;
        }

        // A type outside A1–D3 also reaches this line, so SetLineInfo(true) runs even though the
        // input was left as it was.
        SetLineInfo(true);

        return input;
    }
}
