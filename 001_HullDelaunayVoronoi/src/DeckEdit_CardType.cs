/*
 * Acts as one card-type filter toggle. When changed outside a bulk update, it adds or removes its
 * index in DeckEdit's filter, which rebuilds the inventory, and tints its image with the type's
 * signature colour, or white when off.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeckEdit_CardType : MonoBehaviour
{
    public int index;

    public bool isSelected;
    public Image image;
    public Toggle toggle;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ButtonWork()
    {
        // Returns early while DeckEdit_CardTypeAll is setting every toggle, so the inventory is
        // rebuilt only once.
        if (GameSceneManager.instance.deckEdit.isAllToggleWorking_CardType) return;
        GameSceneManager.instance.deckEdit.ButtonWork_CardType(toggle.isOn, index);
        ColorWork();
    }

    public void ColorWork()
    {
        if (toggle.isOn)
        {
            image.color = CardManager.instance.signatureColorList[index];
        }
        else
        {
            image.color = Color.white;
        }
    }
}
