/*
 * Grows a card pack as its level rises, then opens it so the player can take or revert each card.
 * Setting fixes the slot limit, shows the 3D model and seeds one tier-0 slot plus bonus levels,
 * and Sync shows the closed pack. OpenButton turns every slot into a Card with a CardInfo view,
 * empties the slot list and drops the level to 0. Animation events call ShowPack to reveal the
 * views one by one. Take, revert and keep lead to PackDone, which tears the views down. Each level
 * step adds a random slot or raises a slot's tier, and seals attached to the pack get a reference
 * to it and run Work on every SealSync.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

[System.Serializable]
public class CardPackInfo
{
    public CardPackType cardPackType;
    public CardType cardType;
    public int tier;

    public int slotIndex;
    public int cardIndex;

    /// <summary>
    /// With CardType.Null a type is drawn at random from A1, A2, D1, D2, plus A3 and D3 when
    /// unlocked, so there are four to six choices; any other type is kept as given.
    /// </summary>
    public CardPackInfo(CardPackType _cardPackType, CardType _cardType, int _tier)
    {
        cardPackType = _cardPackType;
        if (_cardType == CardType.Null)
        {
            List<CardType> typeList = new List<CardType>();
            typeList.Add(CardType.A1); typeList.Add(CardType.A2);
            if (SaveLoadManager.instance.unlock_A3) typeList.Add(CardType.A3);
            typeList.Add(CardType.D1); typeList.Add(CardType.D2);
            if (SaveLoadManager.instance.unlock_D3) typeList.Add(CardType.D3);
            cardType = typeList[Random.Range(0, typeList.Count)];
        }
        else cardType = _cardType;
        tier = _tier;

        slotIndex = 0;
        // A cardIndex of -1 tells OpenButton to roll a random card for this slot.
        cardIndex = -1;
    }

    /// <summary>
    /// Builds a slot from an existing card and keeps its cardIndex, so OpenButton recreates that
    /// exact card instead of rolling one.
    /// </summary>
    public CardPackInfo(Card _card)
    {
        cardIndex = _card.cardIndex;

        cardPackType = _card.cardPackType;
        cardType = _card.cardType;
        tier = _card.tier;

        slotIndex = -1;
    }
}

/// <summary>
/// One on-screen card position; isDone is set once its card is taken or reverted, so later clicks
/// on it are ignored until PackDone resets it.
/// </summary>
[System.Serializable]
public class CardViewInfo
{
    public bool isDone;
    public Card card;
    public GameObject cardFolder;
    public Animator anim;
    public GameObject buttonFolder;
    public GameObject lockEffect;
}

public class CardPack : MonoBehaviour
{
    [Header("Info")]
    public int maxCard;
    /// <summary>
    /// Slot count captured by OpenButton; it picks the view layout in GetCardViewInfo and the odd
    /// or even list through IsEven.
    /// </summary>
    public int cardMany;
    /// <summary>
    /// Next view that ShowPack reveals; it counts up from 0 after OpenButton.
    /// </summary>
    public int nowIndex;
    public CardPackType cardPackType;
    public List<CardPackInfo> cardPackInfoList;

    [Header("CardInfoIns (Open)")]
    public List<CardInfo> cardInfoList;
    public GameObject cardInfoIns;
    public Vector3 infoPos;
    public CardInfo cardInfo;

    [Header("InstantiateCardIns")]
    public GameObject cardIns;
    public Card card;

    [Header("LevelSetting")]
    public int level;
    /// <summary>
    /// Cards still waiting for take or revert; PackDone runs when it reaches 0.
    /// </summary>
    public int buttonCount;

    /// <summary>
    /// Base weights for the level-up draw, copied into manyProc and tierProc on every step before
    /// either is zeroed.
    /// </summary>
    public float manyProc_Origin;
    public float tierProc_Origin;
    public float manyProc;
    public float tierProc;
    private float nowProc;

    public int nowTierTargetIndex;

    [Header("Animation")]
    public Animator anim;

    [Header("View")]
    public GameObject packViewFolder;
    public GameObject cardViewFolder;
    public GameObject packCameraFolder;
    public Animator pack_Anim;
    public TextMeshProUGUI pack_LevelText;

    /// <summary>
    /// Odd views serve 1, 3 or 5 cards and even views serve 2 or 4; GetCardViewInfo maps card
    /// indexes onto them.
    /// </summary>
    public List<CardViewInfo> cardViewInfoList_Odd;
    public List<CardViewInfo> cardViewInfoList_Even;

    public List<Image> tierImageList;
    public Sprite tierSprite_Fill;
    public Sprite tierSprite_Empty;

    [Header("Seal")]
    public List<Seal> sealList;
    public GameObject sealIns;
    public List<GameObject> sealInsList;

    public List<GameObject> sealParticleList;
    public List<Image> sealImageList;
    public List<TextMeshProUGUI> sealNameTextList;
    public List<TextMeshProUGUI> sealDescriptionTextList;
    public List<Translater> sealTranslaterList_Name;
    public List<Translater> sealTranslaterList_Description;
    public Sprite sealBlankSprite;

    [Header("3D")]
    public List<GameObject> pack3DList;
    public GameObject lock4, lock5;

    private void Start()
    {
        
    }

    private void Update()
    {
        
    }

    public void Setting()
    {
        // A non-standard run starts with 3 slots, and achievements 1 and 2 each unlock one more; a
        // standard run always allows 5.
        if (!GameSceneManager.instance.isStandard)
        {
            maxCard = 3;
            if (SaveLoadManager.instance.achievementList[1])
            {
                lock4.SetActive(false);
                maxCard++;
            }
            if (SaveLoadManager.instance.achievementList[2])
            {
                lock5.SetActive(false);
                maxCard++;
            }
        }
        else
        {
            maxCard = 5;
            lock4.SetActive(false);
            lock5.SetActive(false);
        }

        for (int i = 0; i < pack3DList.Count; i++) pack3DList[i].SetActive(false);
        // Preset name indexes 166, 167 and 168 pick the pack model; any other value leaves every
        // model hidden.
        switch (GameSceneManager.instance.player.preset.nameIndex)
        {
            case 166: pack3DList[0].SetActive(true); break;
            case 167: pack3DList[1].SetActive(true); break;
            case 168: pack3DList[2].SetActive(true); break;
        }

        // From this start the level always equals the slot count plus the sum of the tiers.
        level = 1;
        cardPackInfoList.Add(new CardPackInfo(CardPackType.Original, CardType.Null, 0));

        // After a story death the larger of the preset's starting bonus and the saved bonus is
        // applied; other loads apply the saved bonus only when it is at least 1. A fresh run
        // applies the starting bonus and adds the preset's seal.
        if (SaveLoadManager.instance.isLoading)
        {
            if (SaveLoadManager.instance.isStoryDie == 1)
            {
                IncreaseLevel(Mathf.Max(GameSceneManager.instance.player.preset.startingBouns, SaveLoadManager.instance.cardPackBonus));
            }
            else if (SaveLoadManager.instance.cardPackBonus >= 1)
            {
                IncreaseLevel(SaveLoadManager.instance.cardPackBonus);
            }
        }
        else
        {
            IncreaseLevel(GameSceneManager.instance.player.preset.startingBouns);
            AddSeal(GameSceneManager.instance.player.preset.seal);
        }

        pack_LevelText.text = level.ToString();
    }

    public void Sync()
    {
        // A level of 0 means the pack was opened since it was last filled, so it is reseeded with
        // one tier-0 slot at level 1, as in Setting.
        if (level == 0)
        {
            level = 1;
            cardPackInfoList.Add(new CardPackInfo(CardPackType.Original, CardType.Null, 0));
            pack_LevelText.text = level.ToString();
        }

        gameObject.SetActive(true);
        packViewFolder.SetActive(true);
        packCameraFolder.SetActive(true);

        pack_Anim.SetTrigger("CardPack_In");

        SealSync();

        TierSync();
    }

    /// <summary>
    /// The layout depends on cardMany: 1 card uses Odd[2], 2 cards use Even[1] and Even[2], 3 cards
    /// use Odd[1..3], and 4 or 5 cards use Even[index] or Odd[index]. Other counts, and indexes
    /// past 1 or 2 for two or three cards, give null.
    /// </summary>
    CardViewInfo GetCardViewInfo(int index)
    {
        switch (cardMany)
        {
            case 1:
                return cardViewInfoList_Odd[2];
            case 2:
                if (index == 0) return cardViewInfoList_Even[1];
                else if (index == 1) return cardViewInfoList_Even[2];
                else return null;
            case 3:
                if (index == 0) return cardViewInfoList_Odd[1];
                else if (index == 1) return cardViewInfoList_Odd[2];
                else if (index == 2) return cardViewInfoList_Odd[3];
                else return null;
            case 4:
                return cardViewInfoList_Even[index];
            case 5:
                return cardViewInfoList_Odd[index];
        }

        return null;
    }

    public void OpenButton()
    {
        AchievementManager.instance.PackCheck();

        // cardMany has to be set before the loop because GetCardViewInfo reads it.
        cardMany = cardPackInfoList.Count;
        pack_LevelText.text = "0";

        nowIndex = 0;
        anim.SetTrigger("CardPack_Open");
        pack_Anim.SetTrigger("CardPack_Open");
        packViewFolder.SetActive(false);
        cardViewFolder.SetActive(true);

        buttonCount = cardPackInfoList.Count;
        for (int i = 0; i < cardPackInfoList.Count; i++)
        {
            // A rolled slot draws a random card index for the pack type, the slot's card type and
            // its tier; a stored index rebuilds that card.
            if (cardPackInfoList[i].cardIndex == -1)
            {
                cardIns = Instantiate(Resources.Load("Cards_Original/" + CardManager.instance.IndexToName(cardPackType, CardManager.instance.GetRandomTargetCardIndex(cardPackType, cardPackInfoList[i].cardType, cardPackInfoList[i].tier, true, true)))) as GameObject;
            }
            else
            {
                cardIns = Instantiate(Resources.Load("Cards_Original/" + CardManager.instance.IndexToName(cardPackType, cardPackInfoList[i].cardIndex))) as GameObject;
            }

            cardIns.transform.SetParent(gameObject.transform);

            card = cardIns.GetComponent<Card>();
            card.owner = GameSceneManager.instance.player;
            card.Setting();

            // The view keeps the card so TakeCardButton and RevertButton can reach it by view
            // index.
            GetCardViewInfo(i).card = card;

            cardInfoIns = Instantiate(Resources.Load("Prefabs/Card")) as GameObject;
            cardInfoIns.transform.SetParent(GetCardViewInfo(i).cardFolder.transform);
            cardInfoIns.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
            cardInfoIns.transform.localScale = Vector3.one;
            cardInfoIns.transform.localRotation = Quaternion.Euler(Vector3.zero);
            cardInfoIns.transform.localScale = Vector3.one;

            cardInfo = cardInfoIns.GetComponent<CardInfo>();
            cardInfo.cardHelper.targetVec3 = new Vector3(350, 0, 0);
            cardInfo.card = card;
            cardInfo.type = CardInfo.CardInfoType.CardPack;

            cardInfo.Sync();
            cardInfoList.Add(cardInfo);
        }

        // Emptying the slots and setting the level to 0 lets the next Sync reseed the pack; the
        // seals are removed and the pack level is saved.
        cardPackInfoList.Clear();
        level = 0;

        DestroySeal();

        SaveLoadManager.instance.SavePackLevel();
    }

    /// <summary>
    /// The parity decides which view list take and revert index into, and which animation event
    /// reaches ShowPack.
    /// </summary>
    public bool IsEven()
    {
        if (cardMany % 2 == 0) return true;
        else return false;
    }

    public void ShowPack(int triggerIndex)
    {
        // Packs of one to three cards use centred views, so only triggers landing on those views
        // count: trigger 2 for one card, 1 and 2 for two, 1 to 3 for three. Packs of four or five
        // accept every trigger.
        if (cardMany == 1 && triggerIndex != 2) return;
        else if (cardMany == 2 && (triggerIndex != 1 && triggerIndex != 2)) return;
        else if (cardMany == 3 && (triggerIndex != 1 && triggerIndex != 2 && triggerIndex != 3)) return;

        // Views are revealed in nowIndex order whatever trigger value arrives.
        GetCardViewInfo(nowIndex).buttonFolder.SetActive(true);
        // The lock effect is shown while revert is not unlocked.
        if (!SaveLoadManager.instance.unlock_revert) GetCardViewInfo(nowIndex).lockEffect.SetActive(true);
        else GetCardViewInfo(nowIndex).lockEffect.SetActive(false);
        GetCardViewInfo(nowIndex).anim.SetTrigger("In");

        nowIndex++;
    }

    public void KeepButton()
    {
        // Adds one level to the emptied pack and closes it; cards that were not taken are
        // destroyed in PackDone.
        IncreaseLevel(1);
        PackDone();
    }

    public void TakeCardButton(int index)
    {
        if (IsEven())
        {
            // The isDone guard makes a second click on the same view do nothing, so buttonCount
            // drops only once per card.
            if (cardViewInfoList_Even[index].isDone) return;
            cardViewInfoList_Even[index].isDone = true;
            GameSceneManager.instance.player.AddCardData_Inventory(new CardData(cardViewInfoList_Even[index].card));
            cardViewInfoList_Even[index].anim.SetTrigger("Take");
        }
        else
        {
            if (cardViewInfoList_Odd[index].isDone) return;
            cardViewInfoList_Odd[index].isDone = true;
            GameSceneManager.instance.player.AddCardData_Inventory(new CardData(cardViewInfoList_Odd[index].card));
            cardViewInfoList_Odd[index].anim.SetTrigger("Take");
        }

        buttonCount--;
        if (buttonCount == 0) PackDone();
    }

    public void RevertButton(int index)
    {
        if (IsEven())
        {
            if (cardViewInfoList_Even[index].isDone) return;
            cardViewInfoList_Even[index].isDone = true;
            // The refund grows with tier: a tier-2 card gives back 3 levels.
            IncreaseLevel(cardViewInfoList_Even[index].card.tier + 1);
            cardViewInfoList_Even[index].anim.SetTrigger("Revert");
        }
        else
        {
            if (cardViewInfoList_Odd[index].isDone) return;
            cardViewInfoList_Odd[index].isDone = true;
            IncreaseLevel(cardViewInfoList_Odd[index].card.tier + 1);
            cardViewInfoList_Odd[index].anim.SetTrigger("Revert");
        }

        buttonCount--;
        if (buttonCount == 0) PackDone();
    }

    /// <summary>
    /// Ends the open pack by finishing loading, resetting the player and destroying the current
    /// stage, then clearing every card view.
    /// </summary>
    public void PackDone()
    {
        SaveLoadManager.instance.LoadingDone();
        GameSceneManager.instance.player.Setting();
        MapManager.instance.Destroy_Stage();

        // The CardInfo objects are destroyed from the end of the list, and the view slots lose
        // their card and isDone so the next opening starts clean.
        for (int i = cardInfoList.Count - 1; i > -1; i--) Destroy(cardInfoList[i].gameObject);
        cardInfoList.Clear();

        for (int i = 0; i < cardViewInfoList_Even.Count; i++)
        {
            cardViewInfoList_Even[i].card = null;
            cardViewInfoList_Even[i].isDone = false;
        }
        for (int i = 0; i < cardViewInfoList_Odd.Count; i++)
        {
            cardViewInfoList_Odd[i].card = null;
            cardViewInfoList_Odd[i].isDone = false;
        }

        pack_Anim.SetTrigger("CardPack_Out");
        // The pack camera is switched off one second later, leaving time for the out animation.
        Invoke("PackCameraOff", 1.0f);

        packViewFolder.SetActive(true);
        cardViewFolder.SetActive(false);
        gameObject.SetActive(false);
    }

    public void PackCameraOff()
    {
        packCameraFolder.SetActive(false);
    }

    /// <summary>
    /// Runs one step per point, each step checking the cap itself, and saves once at the end.
    /// </summary>
    public void IncreaseLevel(int many)
    {
        for (int i = 0; i < many; i++) IncreaseLevel();
        SaveLoadManager.instance.SavePackLevel();
    }

    private void IncreaseLevel()
    {
        // The cap is reached exactly when every slot exists and sits at tier 3. With maxCard 3
        // that is 3 slots plus 3 * 3 tiers = 12.
        if (level >= maxCard * 4) return;

        tierProc = tierProc_Origin;
        manyProc = manyProc_Origin;

        bool allMaxTier = true;
        for (int i = 0; i < cardPackInfoList.Count; i++) if (cardPackInfoList[i].tier != 3) allMaxTier = false;
        // A weight is zeroed when its option is impossible, because no tier can rise or the slots
        // are full, so the draw always falls on the other one. With weights 1 and 3 and both
        // options open, a new slot comes 1 time in 4.
        if (allMaxTier) tierProc = 0.0f;

        if (cardPackInfoList.Count >= maxCard) manyProc = 0.0f;

        nowProc = Random.Range(0.0f, manyProc + tierProc);
        if(nowProc < manyProc)
        {
            cardPackInfoList.Add(new CardPackInfo(CardPackType.Original, CardType.Null, 0));
        }
        else
        {
            IncreaseTier(Random.Range(0, cardPackInfoList.Count));
        }

        level++;

        pack_LevelText.text = level.ToString();
    }

    /// <summary>
    /// If the chosen slot is already tier 3, the search moves forward, wrapping to slot 0, until it
    /// finds a lower tier. IncreaseLevel calls this only when some slot is below 3, so the search
    /// ends.
    /// </summary>
    void IncreaseTier(int index)
    {
        nowTierTargetIndex = index;
        if(cardPackInfoList[nowTierTargetIndex].tier == 3)
        {
            if(index + 1 != cardPackInfoList.Count)
            {
                nowTierTargetIndex++;
                IncreaseTier(nowTierTargetIndex);
            }
            else
            {
                IncreaseTier(0);
            }
            return;
        }

        cardPackInfoList[index].tier++;
    }

    /// <summary>
    /// Each seal runs DestroyWork before its GameObject is destroyed, and both lists are then
    /// cleared.
    /// </summary>
    public void DestroySeal()
    {
        for (int i = sealList.Count - 1; i > -1; i--) sealList[i].DestroyWork();
        for (int i = sealInsList.Count - 1; i > -1; i--) Destroy(sealInsList[i].gameObject);
        sealInsList.Clear();
        sealList.Clear();
    }

    public void AddSeal(SealNameEnum sealName)
    {
        // Null means no seal; otherwise the prefab is loaded from Seals/ by the enum's name.
        if (sealName == SealNameEnum.Null) return;

        sealIns = Instantiate(Resources.Load("Seals/" + sealName.ToString())) as GameObject;
        sealIns.transform.SetParent(gameObject.transform);
        sealInsList.Add(sealIns);
        sealIns.GetComponent<Seal>().Setting();
        sealList.Add(sealIns.GetComponent<Seal>());

        SealSync();
    }

    public void SealSync()
    {
        // Every sync re-links each seal to this pack and runs its Work again.
        for (int i = 0; i < sealList.Count; i++)
        {
            sealList[i].cardPack = this;
            sealList[i].Work();
        }

        // UI slots past the seal count are blanked. The name, description, translater and particle
        // lists are indexed in step with sealImageList.
        for (int i = 0; i < sealImageList.Count; i++)
        {
            if(i >= sealList.Count)
            {
                sealImageList[i].sprite = sealBlankSprite;
                sealNameTextList[i].text = string.Empty;
                sealDescriptionTextList[i].text = string.Empty;

                sealParticleList[i].SetActive(false);
            }
            else
            {
                sealParticleList[i].SetActive(true);

                sealImageList[i].sprite = sealList[i].sprite;
                sealTranslaterList_Name[i].index = sealList[i].nameIndex;
                sealTranslaterList_Name[i].Sync();
                sealTranslaterList_Description[i].index = sealList[i].descriptionIndex;
                sealTranslaterList_Description[i].isSpecialized = true;
                sealTranslaterList_Description[i].Sync();
            }
        }
    }

    public void TierSync()
    {
        for (int i = 0; i < tierImageList.Count; i++)
        {
            if (i < cardPackInfoList.Count)
            {
                tierImageList[i].sprite = tierSprite_Fill;
                // Icons run in reverse slot order. With slot tiers [0, 3], icon 0 takes the tier-3
                // colour, icon 1 the tier-0 colour, and the rest show the empty sprite in white.
                tierImageList[i].color = CardManager.instance.tierColorList[cardPackInfoList[cardPackInfoList.Count - 1 - i].tier];
            }
            else
            {
                tierImageList[i].sprite = tierSprite_Empty;
                tierImageList[i].color = Color.white;
            }
        }
    }
}
