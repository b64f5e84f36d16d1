/*
 * Builds an enemy prefab from spreadsheet data. Show scans enemySheet for the row whose Index
 * equals enemyIndex and copies its stats. It also collects card slots from that row, and from any
 * rows directly after it with Index 0, into rawCardList. Each RawCard then resolves its name and
 * tier to a card index through cardSheet, and checkError counts the names that stayed unresolved.
 * Make advances enemyIndex by one, runs Show, instantiates the enemy prefab, and writes HP, AI
 * settings, a descriptive name and the cards into its Preset.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class RawCard
{
    // 데이터
    public string cardName;
    public int tier;
    public string color;
    public int slotIndex;

    // 오브젝트 참조
    public EnemyPrefabMaker owner;

    //처리 및 출력
    public int cardIndex;

    /// <summary>
    /// Keeps owner so NameToIndex can reach cardSheet. cardIndex stays 0 until it is resolved.
    /// </summary>
    public RawCard(string _cardName, int _tier, string _color,int _slotIndex, EnemyPrefabMaker _owner)
    {
        cardName = _cardName;
        tier = _tier;
        color = _color;
        slotIndex = _slotIndex;
        owner = _owner;
    }

    public void NameToIndex()
    {
        for (int i = 0; i < owner.cardSheet.dataArray.Length; i++)
        {
            // Matches on name and tier and skips Sub concept rows. If several rows match, the last
            // one wins; if none match, cardIndex keeps its earlier value.
            if (owner.cardSheet.dataArray[i].Cardname == cardName && owner.cardSheet.dataArray[i].Tier == tier && owner.cardSheet.dataArray[i].CONCEPTTYPE != ConceptType.Sub)
            {
                cardIndex = owner.cardSheet.dataArray[i].Index;
            }
        }
    }
}

public class EnemyPrefabMaker : MonoBehaviour
{
    //데이터
    public int enemyIndex;
    public string enemyName;
    public int hp;
    public int level;

    /// <summary>
    /// Copied from the sheet's Casemany column into the AI component by Make.
    /// </summary>
    public int caseMany;
    public Aggression aggression;

    // 처리
    public bool isIndex;
    /// <summary>
    /// Number of slot cards, other than Random, whose name could not be resolved after the last
    /// Show.
    /// </summary>
    public int checkError;

    // 스킬
    public EnemySheet_Original enemySheet;
    public CardSheet_Original cardSheet;
    public List<RawCard> rawCardList;

    // 오브젝트 생성
    public GameObject enemyIns;
    public Preset preset;
    public GameObject cardIns;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Show()
    {
        // Results from an earlier Show are discarded first, so calling it twice does not duplicate
        // cards.
        rawCardList.Clear();

        checkError = 0;
        for (int i = 0; i < enemySheet.dataArray.Length; i++)
        {
            // Rawdata check.
            if (enemySheet.dataArray[i].Index == enemyIndex)
            {
                isIndex = true;
                hp = enemySheet.dataArray[i].HP;
                enemyName = enemySheet.dataArray[i].Enemyname;
                level = enemySheet.dataArray[i].Lv;
                caseMany = enemySheet.dataArray[i].Casemany;
                aggression = enemySheet.dataArray[i].AGGRESSION;
            }

            // A row with Index 0 leaves isIndex as it was, so such rows continue the enemy above
            // them, while any other nonzero index ends the run. For example, with rows 5, 0, 0, 6
            // and enemyIndex 5, slots are taken from the first three rows.
            if(enemySheet.dataArray[i].Index !=0 && enemySheet.dataArray[i].Index !=enemyIndex)
            {
                isIndex = false;
            }

            if (isIndex == true)
            {
                // Empty slot names are skipped. The slot number, 0 to 4, is kept so the card lands
                // in the matching preset folder.
                if (!string.IsNullOrEmpty(enemySheet.dataArray[i].Slot0))
                {
                    rawCardList.Add(new RawCard(enemySheet.dataArray[i].Slot0, enemySheet.dataArray[i].Tier0, enemySheet.dataArray[i].Color0, 0, this));
                }
                if (!string.IsNullOrEmpty(enemySheet.dataArray[i].Slot1))
                {
                    rawCardList.Add(new RawCard(enemySheet.dataArray[i].Slot1, enemySheet.dataArray[i].Tier1, enemySheet.dataArray[i].Color1, 1, this));
                }
                if (!string.IsNullOrEmpty(enemySheet.dataArray[i].Slot2))
                {
                    rawCardList.Add(new RawCard(enemySheet.dataArray[i].Slot2, enemySheet.dataArray[i].Tier2, enemySheet.dataArray[i].Color2, 2, this));
                }
                if (!string.IsNullOrEmpty(enemySheet.dataArray[i].Slot3))
                {
                    rawCardList.Add(new RawCard(enemySheet.dataArray[i].Slot3, enemySheet.dataArray[i].Tier3, enemySheet.dataArray[i].Color3, 3, this));
                }
                if (!string.IsNullOrEmpty(enemySheet.dataArray[i].Slot4))
                {
                    rawCardList.Add(new RawCard(enemySheet.dataArray[i].Slot4, enemySheet.dataArray[i].Tier4, enemySheet.dataArray[i].Color4, 4, this));
                }
            }
        }

        for (int i = 0; i < rawCardList.Count; i++)
        {
            rawCardList[i].NameToIndex();
            // Random slots are never looked up by name, so an index of 0 is expected for them.
            if (rawCardList[i].cardIndex == 0 && rawCardList[i].cardName!="Random")
            {
                checkError++;
            }
        }
    }

    public void Make()
    {
        // Incremented before Show, so each call builds the enemy after the one currently set.
        // Starting at 4, it builds enemy 5.
        enemyIndex++;
        Show();
        enemyIns = Instantiate(Resources.Load("Prefabs/EnemyPrefab") as GameObject);
        // Values are written into the Preset already on the prefab's Character component.
        preset = enemyIns.GetComponent<Character>().preset;
        preset.maxHP = hp;
        enemyIns.GetComponent<AI>().aggression = aggression;
        enemyIns.GetComponent<AI>().caseMany = caseMany;
        enemyIns.name = "Enemy_" + enemyIndex.ToString() + "_" + enemyName + "_level" + level.ToString();

        for (int i = 0; i < rawCardList.Count; i++)
        {
            AddCardToPreset(rawCardList[i]);
        }
    }

    public void AddCardToPreset(RawCard rawCard)
    {
        if (rawCard.cardName == "Random")
        {
            // A Random slot becomes a card pack entry. Its color must be the exact name of a
            // CardType value, or Enum.Parse throws.
            preset.cardPackInfoList.Add(new CardPackInfo(CardPackType.Original, (CardType)System.Enum.Parse(typeof(CardType), rawCard.color), rawCard.tier));
        }
        else
        {
            // Named cards are loaded by the name CardManager gives for the index, then parented to
            // the preset folder for their slot.
            cardIns = Instantiate(Resources.Load("Cards_Original/" + CardManager.instance.IndexToName(CardPackType.Original, rawCard.cardIndex)) as GameObject);
            cardIns.transform.SetParent(preset.folderList[rawCard.slotIndex].transform);
        }
    }
}
