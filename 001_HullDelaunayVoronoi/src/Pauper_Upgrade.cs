using UnityEngine;

/// <summary>
/// Situation that gives the player an upgraded copy of the node's first fixed card.
/// </summary>
public class Pauper_Upgrade : Situation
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
        // The node must hold at least one fixed card pack; the copy's tier is changed by 1 before
        // it goes to the inventory.
        GameSceneManager.instance.player.AddCardData_Inventory(CardManager.instance.GetTierChangeCardData(new CardData(nowNode.cardPackInfoList_Fixed[0]), 1));

        // Setting refreshes the player after the inventory change.
        GameSceneManager.instance.player.Setting();

        base.Work_1();
    }
}
