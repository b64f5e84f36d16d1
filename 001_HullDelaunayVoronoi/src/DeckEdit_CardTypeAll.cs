/*
 * Sets every card-type toggle to its own state and recolours each one while DeckEdit's working
 * flag suppresses their handlers. It then clears the flag and applies the change in a single
 * ButtonWork_CardTypeAll call, which rebuilds the inventory.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DeckEdit_CardTypeAll : MonoBehaviour
{
    public List<DeckEdit_CardType> cardTypeList;
    public Toggle toggle;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ToggleWork()
    {
        GameSceneManager.instance.deckEdit.isAllToggleWorking_CardType = true;

        for (int i = 0; i < cardTypeList.Count; i++)
        {
            cardTypeList[i].toggle.isOn = toggle.isOn;
            cardTypeList[i].ColorWork();
        }

        GameSceneManager.instance.deckEdit.isAllToggleWorking_CardType = false;
        GameSceneManager.instance.deckEdit.ButtonWork_CardTypeAll(toggle.isOn);
    }
}
