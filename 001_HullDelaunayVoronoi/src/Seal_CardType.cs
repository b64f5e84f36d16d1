using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A seal that limits the colours a pack can deal: the first card is always alwaysType and the rest
/// are drawn from ableList.
/// </summary>
public class Seal_CardType : Seal
{
    public List<CardType> ableList;
    public CardType alwaysType;

    /// <summary>
    /// This hides Seal.index and holds only the random pick. The seal's own number stays in the
    /// base field.
    /// </summary>
    private int index;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void Work()
    {
        for (int i = 0; i < cardPack.cardPackInfoList.Count; i++)
        {
            if(i == 0)
            {
                cardPack.cardPackInfoList[i].cardType = alwaysType;
            }
            else
            {
                // RandIndex draws again whenever it lands on Colorless, so an ableList that is
                // empty or holds only Colorless never returns.
                RandIndex();
                cardPack.cardPackInfoList[i].cardType = ableList[index];
            }
        }

        // Shares a copy, not the list itself, so the Clear in DestroyWork leaves this seal's
        // ableList intact.
        SaveLoadManager.instance.ableCardTypeList = new List<CardType>(ableList);

    }

    void RandIndex()
    {
        index = UnityEngine.Random.Range(0, ableList.Count);

        if (ableList[index] == CardType.C)
        {
            RandIndex();
        }
    }

    public override void DestroyWork()
    {
        SaveLoadManager.instance.ableCardTypeList.Clear();
    }
}
