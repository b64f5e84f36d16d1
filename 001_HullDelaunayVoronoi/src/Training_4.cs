/*
 * Work1 gives the second sample card castMany_Pure 3 and the first card as fromCard, then re-syncs
 * the second CardInfo. Work2 is empty, so nothing reverts the change.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using EnumList;

public class Training_4 : Training_Trigger
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public override void Work1()
    {
        
        GameSceneManager.instance.trainingEdit.cardList[1].castMany_Pure = 3;
        GameSceneManager.instance.trainingEdit.cardList[1].fromCard = GameSceneManager.instance.trainingEdit.cardList[0];
        GameSceneManager.instance.trainingEdit.cardInfoList[1].Sync();
    }

    public override void Work2()
    {

    }
}
