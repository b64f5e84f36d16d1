/*
 * Work1 places the condition-lock effect in the first CardInfo's front folder, and Work2 removes
 * it by the same effect name, so the two hooks toggle one overlay.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using EnumList;

public class Training_8 : Training_Trigger
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public override void Work1()
    {
        GameSceneManager.instance.trainingEdit.cardInfoList[0].InsEffect(GameSceneManager.instance.trainingEdit.cardInfoList[0].effect_frontFolder, CardEffectNameEnum.CardEffect_1_CardConditionLock);

    }

    public override void Work2()
    {
        GameSceneManager.instance.trainingEdit.cardInfoList[0].RemoveEffect(CardEffectNameEnum.CardEffect_1_CardConditionLock);
    }
}
