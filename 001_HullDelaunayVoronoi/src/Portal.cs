/*
 * Resolves a portal situation from the card in the first slot. The first choice whose CheckAble
 * accepts the card redirects to another situation. Otherwise, a card enables every portal node on
 * the map and marks each one visited.
 */
using UnityEngine;

public class Portal : Situation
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
        for (int i = 0; i < choiceList.Count; i++)
        {
            if (choiceList[i].CheckAble(cardInfoList[0].card))
            {
                SituationManager.instance.ResponseTo(choiceList[i].toIndex);
                GameSceneManager.instance.CloseInventoryDeck();
                return;
            }
        }

        // A card that matched no choice still opens all Node_7_Portal nodes; an empty slot skips
        // this and just closes the situation.
        if (cardInfoList[0].card != null)
        {
            for (int i = 0; i < MapManager.instance.nodeList.Count; i++)
            {
                if (MapManager.instance.nodeList[i].nodeNameEnum == NodeNameEnum.Node_7_Portal)
                {
                    MapManager.instance.nodeList[i].isAble = true;
                    MapManager.instance.nodeList[i].VisitDone();
                }
            }
        }

        GameSceneManager.instance.CloseInventoryDeck();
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
