/*
 * Turns pointer events on a card's hit area into calls on GameSceneManager, the timeline and the
 * card's helper, with behaviour chosen by the checker type set on the component. A CardBack
 * checker drives hover feedback, the battle timeline preview and click handling for slot cards.
 * While doing so it keeps GameSceneManager.recentCardInfo pointing at the hovered card. An
 * EffectBack checker passes enter, exit and click, tagged with its index, to the card's helper or
 * to SelectButtonWork. The state lives on GameSceneManager and on the shared CardInfo, so all
 * checkers of one card act on the same flags.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CardInfo_Checker : MonoBehaviour,
    IPointerEnterHandler,
	IPointerExitHandler,
    IPointerDownHandler
{
    #region Value
    public CardInfo cardInfo;
    public Image image;

    /// <summary>
    /// Identifies this checker in EffectBack calls: it is the value handed to EffectBackInput,
    /// EffectBackOutput and SelectButtonWork.
    /// </summary>
    public int index;
    #endregion Value

    #region StateMachine
    public enum CheckerType
    {
        CardBack,
        EffectBack,
    }

    public CheckerType type;
    #endregion StateMachine

    public void OnPointerDown(PointerEventData eventData)
    {
        switch (type)
        {
            case CheckerType.CardBack:
                // A Game_Slot card at orderIndex 0 fires its slot's button, unless a slot
                // selection is in progress.
                if (cardInfo.type == CardInfo.CardInfoType.Game_Slot && cardInfo.card.orderIndex == 0)
                {
                    if (!GameSceneManager.instance.isSlotSelectNow) // slotselectnow는 슬롯이 선택되어 있을 때만 풀림
                    {
                        cardInfo.slot.ButtonWork();
                    }
                }
                if (GameSceneManager.instance.isEffectNow == false)
                {
                    if (cardInfo.type == CardInfo.CardInfoType.Game_Slot)
                    {
                        // Clicks toggle isFirstNow: one click brings the card forward with
                        // SetFirstTo, the next calls SlotSiblingSetting and clears the flag. No
                        // toggling happens while an effect is running.
                        if (cardInfo.isFirstNow)
                        {
                            GameSceneManager.instance.SlotSiblingSetting();
                            cardInfo.isFirstNow = false;
                        }
                        else
                        {
                            GameSceneManager.instance.SetFirstTo(cardInfo.card);
                            cardInfo.isFirstNow = true;
                        }
                    }
                }
                break;
            case CheckerType.EffectBack:
                // Acts only when a card is selected and its cardIndex matches the card the helper
                // currently shows; a null selection skips the comparison.
                if (GameSceneManager.instance.selectCardInfo != null && GameSceneManager.instance.selectCardInfo.card.cardIndex == cardInfo.cardHelper.cardInfo_Now.card.cardIndex)
                {
                    GameSceneManager.instance.SelectButtonWork(index);
                }
                break;
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (GameSceneManager.instance.isEffectNow)
        {
        }

        switch (type)
        {
            case CheckerType.CardBack:
                if (cardInfo.type == CardInfo.CardInfoType.Game_Slot)
                {
                    // Feedback and timeline preview start only when the pointer moves to a
                    // different card or back onto one whose feedback was turned off; re-entering
                    // the same card while its feedback is on does nothing but keep recentCardInfo set.
                    if (GameSceneManager.instance.recentCardInfo != cardInfo)
                    {
                        GameSceneManager.instance.DestroyTemp_Slot();
                        cardInfo.anim.SetBool("IsFeedbackOn", true);

                        if (GameSceneManager.instance.isBattleNow)
                        {
                            // The timeline preview with this card's cast time is shown only during
                            // battle.
                            TimeManager.instance.timeline.MouseOver(true, cardInfo.card.castTime);
                        }
                    }
                    GameSceneManager.instance.recentCardInfo = cardInfo;
                }
                break;
            case CheckerType.EffectBack:
                // The helper gets this card and the checker's index; EffectBackOutput on exit
                // receives the same pair.
                cardInfo.cardHelper.EffectBackInput(cardInfo, index);
                break;
        }
    }

	public void OnPointerExit(PointerEventData eventData)
	{
        switch (type)
        {
            case CheckerType.CardBack:
                // While the pointer is still over a card, the exit is ignored and the feedback
                // animation stays on.
                if (GameSceneManager.instance.isPointerOnCard())
                {
                    return;
                }

                cardInfo.anim.SetBool("IsFeedbackOn", false);
                // Cleared only when it still points at this card, so a card entered before this
                // exit arrived keeps its place.
                if (GameSceneManager.instance.recentCardInfo == cardInfo)
                {
                    GameSceneManager.instance.recentCardInfo = null;
                }
                GameSceneManager.instance.SlotSiblingSetting();

                if (!cardInfo.checkerList.Exists(a => a.gameObject == eventData.pointerEnter))
                {
                }
                break;
            case CheckerType.EffectBack:
                cardInfo.cardHelper.EffectBackOutput(cardInfo, index);
                break;
        }
	}
}
