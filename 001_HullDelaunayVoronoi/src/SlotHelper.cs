/*
 * Handles pointer events on one slot. Hover and press test the slot against slotCheckType, tint
 * the overlays and record the slot as GameSceneManager's nowSlot. Release hands the slot to the
 * first selection entry and runs SlotSelectWork. SlotCheckTypeTo must be called first to choose
 * the test, and for IsOverpay it also supplies the card whose slotIndex the slot must match.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SlotHelper : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
{
    public Slot slot;
    public MouseOverType mouseOverType;
    public SlotCheckType slotCheckType;
    public Card slotCheckCard;

    public List<Color> colorList;
    public Image mouseOverImage;
    public Image selectedImage;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SlotCheckTypeTo(SlotCheckType _type, Card _card)
    {
        slotCheckType = _type;
        slotCheckCard = _card;

    }

    /// <summary>
    /// Both images take the colour from colorList at the enum's position (Null 0, Negative 1,
    /// Neutral 2, Positive 3), so colorList needs at least four entries.
    /// </summary>
    public void MouseOverTypeTo(MouseOverType _type)
    {
        mouseOverType = _type;
        mouseOverImage.color = colorList[(int)mouseOverType];
        selectedImage.color = colorList[(int)mouseOverType];
    }

    /// <summary>
    /// Release selects the slot whatever the check result; the check only controls nowSlot and the
    /// tint.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData)
    {
        GameSceneManager.instance.selectInfoList[0].selectedSlot = slot;
        GameSceneManager.instance.SlotSelectWork();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        switch (slotCheckType)
        {
            case SlotCheckType.IsNull:
                if (slot.cardType == CardType.Null)
                    GameSceneManager.instance.nowSlot = slot;
                break;

            case SlotCheckType.IsNotNull:
                if (slot.cardType != CardType.Null)
                    GameSceneManager.instance.nowSlot = slot;
                break;

            case SlotCheckType.IsOverpay:
                if (slot.index == slotCheckCard.slotIndex)
                    GameSceneManager.instance.nowSlot = slot;
                break;

            default:
                break;
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        switch (slotCheckType)
        {
            case SlotCheckType.IsNull:
                if (slot.cardType == CardType.Null)
                {
                    GameSceneManager.instance.nowSlot = slot;
                    MouseOverTypeTo(MouseOverType.Positive);
                }
                else
                {
                    MouseOverTypeTo(MouseOverType.Negative);
                }
                break;

            case SlotCheckType.IsNotNull:
                if (slot.cardType != CardType.Null)
                {
                    GameSceneManager.instance.nowSlot = slot;
                    MouseOverTypeTo(MouseOverType.Positive);
                }
                else
                {
                    MouseOverTypeTo(MouseOverType.Negative);
                }
                break;

            // For IsOverpay, hovering only sets the tint; nowSlot is set by pressing on the
            // matching slot.
            case SlotCheckType.IsOverpay:
                if (slot.index == slotCheckCard.slotIndex)
                {
                    MouseOverTypeTo(MouseOverType.Positive);
                }
                else
                {
                    MouseOverTypeTo(MouseOverType.Negative);
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Leaving clears the tint and sets nowSlot to null, even when this slot never set it.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        MouseOverTypeTo(MouseOverType.Null);
        GameSceneManager.instance.nowSlot = null;
    }


    /// <summary>
    /// IsNull accepts slots whose cardType is Null, IsNotNull accepts the others, and IsOverpay
    /// accepts only the slot at the given card's slotIndex.
    /// </summary>
    public enum SlotCheckType
    {
        IsNull, IsNotNull, IsOverpay
    }

    public enum MouseOverType
    {
        Null, Negative, Neutral, Positive
    }

    public enum SlotSelectType
    {
        SelectSlot,
        SelectCard,
        Overpay,
    }
}
