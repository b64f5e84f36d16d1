/*
 * Work1 marks the player as casting the first sample card and Work2 clears that state. Each then
 * re-syncs the first CardInfo. Unlike Training_1, these hooks also run during battle.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using EnumList;

public class Training_11 : Training_Trigger
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public override void Work1()
    {
        GameSceneManager.instance.player.nowCastingCard = GameSceneManager.instance.trainingEdit.cardList[0];
        GameSceneManager.instance.player.isCasting = true;
        GameSceneManager.instance.trainingEdit.cardInfoList[0].Sync();
    }

    public override void Work2()
    {
        GameSceneManager.instance.player.nowCastingCard = null;
        GameSceneManager.instance.player.isCasting = false;
        GameSceneManager.instance.trainingEdit.cardInfoList[0].Sync();
    }
}
