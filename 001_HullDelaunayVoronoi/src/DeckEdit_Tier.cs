/*
 * Acts as one tier filter toggle. Outside a bulk update, it adds or removes its tier in DeckEdit's
 * filter, which rebuilds the inventory, and colours its image with that tier's colour, or white
 * when off.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeckEdit_Tier : MonoBehaviour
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
        // Returns early during the all-toggle's bulk update, which rebuilds once by itself.
        if (GameSceneManager.instance.deckEdit.isAllToggleWorking_Tier) return;
        GameSceneManager.instance.deckEdit.ButtonWork_Tier(toggle.isOn, index);
        ColorWork();
    }

    public void ColorWork()
    {
        if (toggle.isOn)
        {
            image.color = CardManager.instance.tierColorList[index];
        }
        else
        {
            image.color = Color.white;
        }
    }
}
