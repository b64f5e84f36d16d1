/*
 * Lets the slot 0 card pick a choice. Picking choice 0 also turns one linked map node, chosen by
 * SelectLinkedNode, into an enabled quest node with no enemy before moving on.
 */
using UnityEngine;

public class InjuredAnimal : Situation {

    public override void Work_1() {
        for (int i = 0; i < choiceList.Count; i++) {
            if (choiceList[i].CheckAble(cardInfoList[0].card)) {
                if (i == 0) {
                    SelectLinkedNode();
                    // A selectedIndex of -1 means no node was chosen, so the map stays unchanged.
                    // The day and night situations both use the sheet row whose Situationindex is
                    // 32, and Sync refreshes the node after its fields change.
                    if (selectedIndex != -1) {
                        nowNode.linkedNodeList[selectedIndex].nodeNameEnum = NodeNameEnum.Node_5_Quest;
                        nowNode.linkedNodeList[selectedIndex].situationIndex_Day = SituationManager.instance.GetSituationIndex(32);
                        nowNode.linkedNodeList[selectedIndex].situationIndex_Night = SituationManager.instance.GetSituationIndex(32);
                        nowNode.linkedNodeList[selectedIndex].enemyNameEnum = EnemyNameEnum.Null;
                        nowNode.linkedNodeList[selectedIndex].isAble = true;
                        nowNode.linkedNodeList[selectedIndex].Sync();
                    }
                }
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
