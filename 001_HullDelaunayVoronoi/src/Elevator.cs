/*
 * Moves to the target row of the first choice whose check accepts the slot 0 card, so choice order
 * decides which wins when several match. With no match, only the inventory and deck views close
 * and the situation stays.
 */
using UnityEngine;

public class Elevator : Situation {
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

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
