/*
 * Copies its toggle state to every tier toggle and recolours each one, with
 * isAllToggleWorking_Tier set so their handlers return early. It then clears the flag and makes
 * one ButtonWork_TierAll call.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DeckEdit_TierAll : MonoBehaviour
{
    public List<DeckEdit_Tier> tierList;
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
        GameSceneManager.instance.deckEdit.isAllToggleWorking_Tier = true;

        for (int i = 0; i < tierList.Count; i++)
        {
            tierList[i].toggle.isOn = toggle.isOn;
            tierList[i].ColorWork();
        }

        GameSceneManager.instance.deckEdit.isAllToggleWorking_Tier = false;
        GameSceneManager.instance.deckEdit.ButtonWork_TierAll(toggle.isOn);
    }
}
