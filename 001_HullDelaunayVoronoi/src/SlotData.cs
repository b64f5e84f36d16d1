/*
 * Serializable per-slot record of a card type and a counter that starts at zero and that Increase
 * and Decrease move by one.
 */
using UnityEngine;

[System.Serializable]
public class SlotData
{
    public CardType cardType;
    public int cardMany;            // 카드장 수

    public SlotData(CardType _cardType)
    {
        cardType = _cardType;
        cardMany = 0;
    }

    public void Increase()
    {
        cardMany++;
    }

    public void Decrease()
    {
        cardMany--;
    }
}
