/*
 * On Start, gives the second sample card castMany_Pure 3 and the first card as its fromCard, then
 * re-syncs the second CardInfo; this needs two sample cards.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using EnumList;

public class Training_37 : MonoBehaviour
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
        GameSceneManager.instance.trainingEdit.cardInfoList[1].card.castMany_Pure = 3;
        GameSceneManager.instance.trainingEdit.cardInfoList[1].card.fromCard = GameSceneManager.instance.trainingEdit.cardList[0];
        GameSceneManager.instance.trainingEdit.cardInfoList[1].Sync();
    }
}
