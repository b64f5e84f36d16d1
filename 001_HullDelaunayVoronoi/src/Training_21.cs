/*
 * Work1 to Work4 set castMany_Pure to 2, 1, 0 and 3 in turn, then re-sync the first CardInfo. The
 * target is TrainingEdit.card, the last sample card InsImage created, which is cardList[0] only
 * when the stage shows one card.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using EnumList;

public class Training_21 : Training_Trigger
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public override void Work1()
    {
        GameSceneManager.instance.trainingEdit.card.castMany_Pure = 2;
        GameSceneManager.instance.trainingEdit.cardInfoList[0].Sync();
    }

    public override void Work2()
    {
        GameSceneManager.instance.trainingEdit.card.castMany_Pure = 1;
        GameSceneManager.instance.trainingEdit.cardInfoList[0].Sync();
    }

    public override void Work3()
    {
        GameSceneManager.instance.trainingEdit.card.castMany_Pure = 0;
        GameSceneManager.instance.trainingEdit.cardInfoList[0].Sync();
    }

    public override void Work4()
    {
        GameSceneManager.instance.trainingEdit.card.castMany_Pure = 3;
        GameSceneManager.instance.trainingEdit.cardInfoList[0].Sync();
    }


}
