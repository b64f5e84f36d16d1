/*
 * Stage hooks that set the player's shield to 1 (Work1) or 0 (Work2) and refresh the first sample
 * CardInfo. Both return at once during battle, leaving the battle's shield untouched.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using EnumList;

public class Training_1 : Training_Trigger
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public override void Work1()
    {
        if (GameSceneManager.instance.isBattleNow)
        {
            return;
        }

        GameSceneManager.instance.player.shield = 1;
        GameSceneManager.instance.trainingEdit.cardInfoList[0].Sync(); 
    }

    public override void Work2()
    {
        if (GameSceneManager.instance.isBattleNow)
        {
            return;
        }

        GameSceneManager.instance.player.shield = 0;
        GameSceneManager.instance.trainingEdit.cardInfoList[0].Sync();
    }
    
}
