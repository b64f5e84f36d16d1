/*
 * On Start, adds the tier-3 "card available" effect to the back folder of the second sample
 * CardInfo, so the stage needs at least two.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using EnumList;

public class Training_43 : MonoBehaviour
{
    void Start()
    {
        Work1();
    }

    void Update()
    {
        
    }

    public void Work1()
    {
        GameSceneManager.instance.trainingEdit.cardInfoList[1].InsEffect(GameSceneManager.instance.trainingEdit.cardInfoList[1].effect_backFolder, CardEffectNameEnum.CardEffect_16_CardAvailableTier3);
    }
}
