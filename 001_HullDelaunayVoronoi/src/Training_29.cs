/*
 * Work1, Work2 and Work3 set castMany_Pure on TrainingEdit.card, the last sample card InsImage
 * made, to 1, 0 and 2, each followed by a Sync of the first CardInfo.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using EnumList;

public class Training_29 : Training_Trigger
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public override void Work1()
    {
        GameSceneManager.instance.trainingEdit.card.castMany_Pure = 1;
        GameSceneManager.instance.trainingEdit.cardInfoList[0].Sync();
    }

    public override void Work2()
    {
        GameSceneManager.instance.trainingEdit.card.castMany_Pure = 0;
        GameSceneManager.instance.trainingEdit.cardInfoList[0].Sync();
    }

    public override void Work3()
    {
        GameSceneManager.instance.trainingEdit.card.castMany_Pure = 2;
        GameSceneManager.instance.trainingEdit.cardInfoList[0].Sync();
    }
}
