/*
 * Builds a preset's card and slot lists. MakeCardDataList collects cards from each folder's child
 * Card components and from card packs. It then puts each card in a slot holding up to three cards
 * of one type, and drops any card that finds none. isSpecificSlot keeps the authored slot list
 * instead of building one slot per folder. CopyCardDataList instead makes both lists the player's
 * own list objects.
 */
using System.Collections.Generic;
using UnityEngine;

public class Preset : MonoBehaviour {

    public bool isSpecificSlot;

    public PresetNameEnum nameEnum;
    public int nameIndex;
    public int maxHP;
    public Sprite sprite;
    public int rarity;

    public List<CardPackInfo> cardPackInfoList;
    public List<CardData> cardDataList;
    public List<SlotData> slotDataList;

    public List<GameObject> folderList;
    public Card[] cardArray;
    public int startingBouns;
    public SealNameEnum seal;

    public GameObject player_3D;

    void Awake()
    {
    }

    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// Only queues the pack; slots are filled later by MakeCardDataList. It reads slots 0 to 4 and
    /// drops the pack if none fits.
    /// </summary>
    public void AddCard(CardPackInfo cardPackInfo)
    {
        int index = 0; // 슬롯에 이미 카드가 있는가?

        // index를 1씩 증가시키면서 카드를 집어넣을 수 있는지 계산함.
        for (int i = 0; i < 5; i++)
        {
            // 슬롯 카드타입이랑 불일치 하고, 슬롯 카드가 있는 경우 패스
            if (slotDataList[i].cardType != cardPackInfo.cardType && slotDataList[i].cardType != CardType.Null)
            {
                continue;
            }

            // A Null or same-type slot with fewer than three cards takes the pack.
            if (slotDataList[i].cardMany < 3)
            {
                cardPackInfoList.Add(cardPackInfo);
                break;
            }
        }
    }

    /// <summary>
    /// Prefers a same-type slot with room, else claims the first Null slot by setting its type,
    /// else returns -1. Example: slots [A1 holding 3, Null] with type A1 return 1, and that slot
    /// becomes A1.
    /// </summary>
    int GetEmptyIndex(CardType cardType)
    {
        int index = -1; // 슬롯에 이미 카드가 있는가?

        for(int i =0; i < slotDataList.Count; i++)
        {
            // 슬롯 카드타입이랑 불일치 하고, 슬롯 카드가 있는 경우 패스
            if (slotDataList[i].cardType != cardType)
            {
                continue;
            }

            if (slotDataList[i].cardMany < 3)
            {
                return i;
            }
        }

        for(int i = 0; i < slotDataList.Count; i++)
        {
            if(slotDataList[i].cardType == CardType.Null)
            {
                slotDataList[i].cardType = cardType;
                return i;
            }
        }

        return index;
    }

    /// <summary>
    /// Afterwards the preset and the player share the same list objects, so MakeCardDataList's
    /// Clear also empties the player's lists.
    /// </summary>
    public void CopyCardDataList()
    {
        if (cardDataList != GameSceneManager.instance.player.cardDataList_Slot)
            cardDataList.Clear();
        if (slotDataList != GameSceneManager.instance.player.slotDataList)
            slotDataList.Clear();

        cardDataList = GameSceneManager.instance.player.cardDataList_Slot;
        slotDataList = GameSceneManager.instance.player.slotDataList;
    }

    public void MakeCardDataList()
    {
        cardDataList.Clear();

        // With isSpecificSlot the authored slots keep their types and counts, and the assignment
        // below builds on them.
        if (isSpecificSlot == false)
        {
            slotDataList.Clear();
        }

        for (int i = 0; i < folderList.Count; i++)
        {
            cardArray = null;
            cardArray = folderList[i].GetComponentsInChildren<Card>();

            for (int j = 0; j < cardArray.Length; j++)
            {
                if (cardArray[j].isSub == true)
                    continue;

                cardArray[j].GetExcel_Main();
                cardDataList.Add(new CardData(cardArray[j], i));
            }

            if (isSpecificSlot == false)
            {
                if (cardArray.Length != 0)
                {
                    // The slot type comes from the first component found, even if it is a sub card
                    // skipped above; an empty folder gives a Null slot.
                    slotDataList.Add(new SlotData(cardArray[0].cardType));
                }
                else
                {
                    slotDataList.Add(new SlotData(CardType.Null));
                }
            }
        }

        for (int i = 0; i < cardPackInfoList.Count; i++)
        {
            if(cardPackInfoList[i].cardType == CardType.A_random)
            {
                List<CardType> list = new List<CardType>();
                list.Add(CardType.A1);
                list.Add(CardType.A2);
                if (SaveLoadManager.instance.unlock_A3 == true)
                    list.Add(CardType.A3);

                // Random.Range with ints excludes the upper bound, so each type is equally likely.
                // Writing the result back fixes the type for later calls.
                cardPackInfoList[i].cardType = list[Random.Range(0, list.Count)];
            }

            if (cardPackInfoList[i].cardType == CardType.D_random)
            {
                List<CardType> list = new List<CardType>();
                list.Add(CardType.D1);
                list.Add(CardType.D2);
                if (SaveLoadManager.instance.unlock_D3 == true)
                    list.Add(CardType.D3);

                cardPackInfoList[i].cardType = list[Random.Range(0, list.Count)];
            }

            if (cardPackInfoList[i].cardType == CardType.Null)
            {
                // Copies the previous pack's type, which is already resolved from any random type.
                cardPackInfoList[i].cardType = cardPackInfoList[i - 1].cardType;
            }

            cardDataList.Add(new CardData(cardPackInfoList[i]));
        }

        // 카드데이터가 이미 슬롯인덱스가 배정된 경우가 있음(특정 데이터들)
        // 특정슬롯이 아니라면 나타날 리 없음, 그아니면 cardarray_data로 들어옴
        // 때문에 우리는 preset 프레이팹을 만들때 해당 슬롯인덱스를 정해준것.
        int index = -1; // 슬롯에 이미 카드가 있는가?

        for (int i = 0; i < cardDataList.Count; i++)
        {
            if (cardDataList[i].slotIndex != -1)
            {
                // A preassigned slot is typed only when still Null; every card aimed at it is
                // counted.
                if(slotDataList[cardDataList[i].slotIndex].cardType == CardType.Null)
                {
                    slotDataList[cardDataList[i].slotIndex].cardType = cardDataList[i].cardType;
                }
                slotDataList[cardDataList[i].slotIndex].Increase();
            }
            else
            {
                // GetEmptyIndex may claim a Null slot here, so card order decides which slot each
                // type gets.
                cardDataList[i].slotIndex = GetEmptyIndex(cardDataList[i].cardType);
                if (cardDataList[i].slotIndex != -1)
                    slotDataList[cardDataList[i].slotIndex].Increase();
            }
        }

        // Runs backwards so RemoveAt does not shift the indices still to visit.
        for (int i = cardDataList.Count - 1; i > -1; i--)
        {
            if (cardDataList[i].slotIndex == -1)
            {
                cardDataList.RemoveAt(i);
            }
        }
    }
}
