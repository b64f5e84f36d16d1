/*
 * Sends the first choice that accepts the card in slot 0 to its target row. With no match, the
 * situation stays open and only the inventory and deck views close.
 */
using UnityEngine;

public class CardChoose1 : Situation {

    public override void Work_1() {
        for (int i = 0; i < choiceList.Count; i++) {
            if (choiceList[i].CheckAble(cardInfoList[0].card)) {
                SituationManager.instance.ResponseTo(choiceList[i].toIndex);
                break;
            }
        }
        GameSceneManager.instance.CloseInventoryDeck();

    }

    public override void Work_2() {
        GameSceneManager.instance.InventoryButtonWork();
    }

    public override void Work_3() {
        GameSceneManager.instance.DeckButtonWork();
    }
}
