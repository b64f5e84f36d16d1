/*
 * Defines three serializable data holders: a card record keyed by pack, card index and slot with a
 * derived card type, a card-selection state bundle, and a booking time value. The card record's
 * constructors that take a card or pack info look up cardType through CardManager.instance, so
 * that singleton must exist before they run.
 */
using UnityEngine;
#region Asset Data
[System.Serializable]
public class CardData
{
    public CardPackType cardPackType;
    public int cardIndex;
    public int slotIndex;
    
    [Header("Auto =======================================")]
    public CardType cardType;

    /// <summary>
    /// Marks an empty record, with index and slot at -1 and type Null, and needs no CardManager
    /// lookup.
    /// </summary>
    public CardData()
    {
        cardPackType = CardPackType.Original;
        cardIndex = -1;
        slotIndex = -1;
        cardType = CardType.Null;
    }
    public CardData(Card _card)
    {
        cardPackType = _card.cardPackType;
        cardIndex = _card.cardIndex;
        // A slotIndex of -1 means the card has no slot.
        slotIndex = -1;
        cardType = CardManager.instance.GetCardType(cardPackType, cardIndex);
    }
    public CardData(Card _card, int _slotIndex)
    {
        cardPackType = _card.cardPackType;
        cardIndex = _card.cardIndex;
        slotIndex = _slotIndex;
        cardType = CardManager.instance.GetCardType(cardPackType, cardIndex);
    }

    public CardData(CardPackInfo cardPackInfo)
    {
        cardPackType = cardPackInfo.cardPackType;
        // A cardIndex of 0 or -1 means no fixed card, so one is picked at random from the pack's
        // cards matching the given type and tier; any other value is used as given.
        if (cardPackInfo.cardIndex == 0 || cardPackInfo.cardIndex == -1)
        {
            cardIndex = CardManager.instance.GetRandomTargetCardIndex(cardPackType, cardPackInfo.cardType, cardPackInfo.tier, false, false);
        }
        else
        {
            cardIndex = cardPackInfo.cardIndex;
        }

        slotIndex = cardPackInfo.slotIndex;
        // The type is derived from the final index, including a randomly picked one.
        cardType = CardManager.instance.GetCardType(cardPackType, cardIndex);
    }
}
#endregion

#region Selected Data
[System.Serializable]
public class SelectInfo
{
    public bool isMemory;
    public Card card;

    public SlotHelper.SlotSelectType selectType;
    public SlotHelper.SlotCheckType checkType;
    
    public bool isPaid;
    public Slot selectedSlot;


    public SelectInfo()
    {
        card = null;
        selectType = SlotHelper.SlotSelectType.SelectSlot;
        checkType = SlotHelper.SlotCheckType.IsNotNull;
    }
    public SelectInfo(Card _card, SlotHelper.SlotSelectType _selectType, SlotHelper.SlotCheckType _checkType)
    {
        card = _card;
        selectType = _selectType;
        checkType = _checkType;
    }

    public void Reset()
    {
        isMemory = false;
        card = null;
        // Unlike the default constructor, Reset sets selectType to Overpay rather than SelectSlot,
        // and it also clears the memory flag, paid flag and selected slot.
        selectType = SlotHelper.SlotSelectType.Overpay;
        checkType = SlotHelper.SlotCheckType.IsNotNull;
        isPaid = false;
        selectedSlot = null;
    }

}
#endregion

#region Booking Info
[System.Serializable]
public class BookingInfo
{
    public int timeAfter;

    public BookingInfo()
    {
        timeAfter = 0;
    }



}

#endregion
