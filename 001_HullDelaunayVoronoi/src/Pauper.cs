/*
 * Turns the card in the first slot into a reward on a neighbouring map node. Work_1 wraps the card
 * in a card pack, lets SelectLinkedNode choose a linked node, and rewrites that node into an
 * enabled quest node that holds the pack, then finishes the situation. Work_2 and Work_3 only
 * forward to the inventory and deck buttons.
 */
using UnityEngine;

public class Pauper : Situation
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void Work_1()
    {
        // With no card offered, nothing is closed, changed or finished, and the situation stays
        // open.
        if (cardInfoList[0].card == null)
        {
            return;
        }
        GameSceneManager.instance.CloseInventoryDeck();
        cardPackInfo = new CardPackInfo(cardInfoList[0].card);
        WorkType = 1;
        if (WorkType == 1)
        {
            SelectLinkedNode();
            if(selectedIndex != -1)
            {
                nowNode.linkedNodeList[selectedIndex].nodeNameEnum = NodeNameEnum.Node_5_Quest;
                nowNode.linkedNodeList[selectedIndex].situationIndex_Day = SituationManager.instance.GetSituationIndex(7);
                nowNode.linkedNodeList[selectedIndex].situationIndex_Night = SituationManager.instance.GetSituationIndex(7);
                nowNode.linkedNodeList[selectedIndex].enemyNameEnum = EnemyNameEnum.Null;
                nowNode.linkedNodeList[selectedIndex].cardPackInfoList_Fixed.Add(cardPackInfo);
                nowNode.linkedNodeList[selectedIndex].isAble = true;
                nowNode.linkedNodeList[selectedIndex].Sync();
            }
        }
        SituationManager.instance.SituationDone();

        base.Work_1();
    }

    public override void Work_2()
    {
        GameSceneManager.instance.InventoryButtonWork();
    }
    public override void Work_3()
    {
        GameSceneManager.instance.DeckButtonWork();
    }
}
