using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Entering this area clears the drop target, so a drop here counts as returning the card to the
/// inventory.
/// </summary>
public class DeckEdit_Checker : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }


    public void OnPointerEnter(PointerEventData eventData)
    {
        GameSceneManager.instance.deckEdit.isPointerIn = true;
        GameSceneManager.instance.deckEdit.cardInfo_Target = null;
    }
    public void OnPointerExit(PointerEventData eventData)
    {
    }
}
