/*
 * A MonoBehaviour for one combatant, player or enemy, in a turn-based card battle. It holds
 * health, shield, signed status counters and cards kept in five per-slot lists, an inventory list
 * and a player-passive list. Setting builds the combatant from preset or saved CardData: InsCards
 * instantiates prefabs, HealthSetting and Reset fix health, and the cards are wired to the scene's
 * slot UI. During battle, Update applies a chain of gates, then replays recorded presses from
 * SaveLoadManager or calls AI, while StartTurn and EndTurn hand turns back and forth through
 * TimeManager's nowFlow task queue. Save and Load snapshot and restore combat state, and the Take*
 * methods change that state, fire ConditionManager triggers and skip visuals while isVirtual.
 */
using System.Collections.Generic;
using UnityEngine;

public class Character : MonoBehaviour
{
    /// <summary>
    /// When true, a player character is also driven by AI: Update falls through to AI() and
    /// StartTurn queues ai.Work, exactly as for an enemy.
    /// </summary>
    public bool isAIMode;
    /// <summary>
    /// Matched against the Index column of enemySheet_Original in Setting to pick name, aggression
    /// and AI depth. The value 347 is special-cased in Setting: card data is copied by the preset
    /// and max health is taken from the player's preset plus the map bonus.
    /// </summary>
    public int enemyIndex;
    /// <summary>
    /// Set true by StartTurn and false by EndTurn and Death; Update does nothing while it is false.
    /// </summary>
    public bool isTurn;
    /// <summary>
    /// Selects which scene slot list, health bar, turn effect and recorded press list this
    /// character uses, and which side ConditionManager triggers are fired for.
    /// </summary>
    public bool isPlayer;
    /// <summary>
    /// True only while EndTurn runs its end-of-turn triggers and syncs, then cleared again before
    /// the opponent's turn is queued.
    /// </summary>
    public bool isTurnEnd;
    /// <summary>
    /// When true, state still changes but particle effects, animations, damage text and health-bar
    /// updates are skipped, and TakeDamage never reaches its death handling.
    /// </summary>
    public bool isVirtual;
    /// <summary>
    /// Lowered by TakeDamage, raised by TakeHeal and clamped to healthMax, and set to healthMax by
    /// Reset.
    /// </summary>
    public int health;
    /// <summary>
    /// Absorbs non-true damage in TakeDamage, stacks without limit in TakeShield and is zeroed at
    /// the start of this character's own turn.
    /// </summary>
    public int shield;

    /// <summary>
    /// Parent object for instantiated inventory cards; InsCards destroys it and builds a new one
    /// each time.
    /// </summary>
    public GameObject cardFolder_Inventory;
    /// <summary>
    /// Parent object for instantiated slot cards; ChangeCard also reparents replacement cards here,
    /// possibly into the opponent's folder.
    /// </summary>
    public GameObject cardFolder_Slot;
    /// <summary>
    /// Cards acting as player passives. The order matters because ChangeCard inserts a replacement
    /// at the index of the card it replaces.
    /// </summary>
    public List<Card> cardList_PlayerPassive;
    public List<Card> cardList_Inventory;
    /// <summary>
    /// One CardList_Slot per slot, indexed by Card.slotIndex. Setting always creates five, so every
    /// slotIndex in the card data must be 0 to 4.
    /// </summary>
    public List<CardList_Slot> cardListList_Slot;
    public List<Card> cardList_Changed;
    /// <summary>
    /// Scratch array reused by Setting for the GetComponentsInChildren results of each folder.
    /// </summary>
    Card[] cardArray;
    /// <summary>
    /// Holds the last instantiated or pooled card object. It is scratch shared by InsCards and
    /// ChangeCard and does not stay meaningful between calls.
    /// </summary>
    public GameObject cardIns;
    /// <summary>
    /// Scratch for ChangeCard: the card that takes the place of fromCard.
    /// </summary>
    Card tempCard;
    public GameObject prefab_3D;
    public CharacterInfo characterInfo;
    public Animator anim;
    /// <summary>
    /// Searched by cardType and/or specialType in PlayAnim_Cast and PlayAnim_Work, and by
    /// specialType "Hit" in TakeDamage, to choose animator triggers.
    /// </summary>
    public List<CharacterInfo.AnimInfo> animInfoList;
    public AI ai;

    /// <summary>
    /// Supplies card and slot data, the player's maxHP, nameIndex and 3D prefab. For the player it
    /// is replaced from SaveLoadManager unless training.
    /// </summary>
    public Preset preset;

    [Header("Origin")]
    public int healthMax;
    /// <summary>
    /// Serializable descriptions from which InsCards instantiates inventory cards; SaveCards
    /// rebuilds this list from the live cards.
    /// </summary>
    public List<CardData> cardDataList_Inventory;
    /// <summary>
    /// Like the inventory data, but each entry also carries the slotIndex the card goes back to.
    /// </summary>
    public List<CardData> cardDataList_Slot;
    /// <summary>
    /// When empty, Setting asks the preset to build its card data before the lists are chosen.
    /// </summary>
    public List<SlotData> slotDataList;

    [Header("Status")]
    public Card nowCastingCard;
    public bool isCasting;
    public bool isImmune_CastCondition;
    public bool isBurnDMG;
    public bool isTrueDMG;
    public bool isLifestealDMG;
    public bool isImmune_Damage;
    public bool isImmune_Weak;

    /// <summary>
    /// Signed net counter: Haste adds and Slow subtracts, so Haste 2 followed by Slow 3 leaves -1.
    /// charge_waste and strong_weak work the same way for Charge/Waste and Strong/Weak.
    /// </summary>
    public int haste_slow;
    public int charge_waste;
    public int strong_weak;

    /// <summary>
    /// Cards used during the current turn, cleared in StartTurn. GetLastUsedCard reads its last
    /// element, and ChangeCard removes a replaced card's mainCard from it.
    /// </summary>
    public List<Card> usedCardList;

    /// <summary>
    /// The *_Saved fields are the snapshot written by Save and read back by Load. Because Reset
    /// ends with Save, a Load right after Reset returns to the reset state.
    /// </summary>
    [HideInInspector] public Card nowCastingCard_Saved;
    [HideInInspector] public bool isCasting_Saved;
    [HideInInspector] public int health_Saved;
    [HideInInspector] public int healthMax_Saved;
    [HideInInspector] public int shield_Saved;
    [HideInInspector] public bool isImmune_CastCondition_Saved;
    [HideInInspector] public bool isBurnDMG_Saved;
    [HideInInspector] public bool isTrueDMG_Saved;
    [HideInInspector] public bool isLifestealDMG_Saved;
    [HideInInspector] public bool isImmune_Damage_Saved;
    [HideInInspector] public bool isImmune_Weak_Saved;
    [HideInInspector] public int charge_waste_Saved;
    [HideInInspector] public int haste_slow_Saved;
    [HideInInspector] public int strong_weak_Saved;
    /// <summary>
    /// Holds the same Card references as the live passive list, not copies; each card's internal
    /// state is snapshot separately through SaveAll and LoadAll.
    /// </summary>
    public List<Card> cardList_PlayerPassiveSaved;
    public List<Card> usedCardList_Saved;



    /// <summary>
    /// Copies every scalar status into its _Saved twin, then rebuilds both list snapshots from the
    /// live lists. Passive cards also get SaveAll so Load can restore their inner state. Used cards
    /// are stored by reference only, without SaveAll.
    /// </summary>
    public void Save()
    {
        nowCastingCard_Saved = nowCastingCard;
        isCasting_Saved = isCasting;
        health_Saved = health;
        healthMax_Saved = healthMax;
        shield_Saved = shield;
        isImmune_CastCondition_Saved = isImmune_CastCondition;
        isBurnDMG_Saved = isBurnDMG;
        isTrueDMG_Saved = isTrueDMG;
        isLifestealDMG_Saved = isLifestealDMG;
        isImmune_Damage_Saved = isImmune_Damage;
        isImmune_Weak_Saved = isImmune_Weak;
        charge_waste_Saved = charge_waste;
        haste_slow_Saved = haste_slow;
        strong_weak_Saved = strong_weak;

        // Cleared first so repeated Save calls replace the snapshot instead of appending
        // duplicates.
        cardList_PlayerPassiveSaved.Clear();
        for (int i = 0; i < cardList_PlayerPassive.Count; i++)
        {
            cardList_PlayerPassive[i].SaveAll();
            cardList_PlayerPassiveSaved.Add(cardList_PlayerPassive[i]);
        }

        usedCardList_Saved.Clear();
        for (int i = 0; i < usedCardList.Count; i++)
        {
            usedCardList_Saved.Add(usedCardList[i]);
        }
    }

    /// <summary>
    /// BackToOrigin runs first, on the lists as they are now, so cards changed since the snapshot
    /// revert before the scalar state and the passive list are overwritten from the snapshot.
    /// </summary>
    public void Load()
    {
        BackToOrigin();

        nowCastingCard = nowCastingCard_Saved;
        isCasting = isCasting_Saved;
        health = health_Saved;
        healthMax = healthMax_Saved;
        shield = shield_Saved;
        isImmune_CastCondition = isImmune_CastCondition_Saved;
        isBurnDMG = isBurnDMG_Saved;
        isTrueDMG = isTrueDMG_Saved;
        isLifestealDMG = isLifestealDMG_Saved;
        isImmune_Damage = isImmune_Damage_Saved;
        isImmune_Weak = isImmune_Weak_Saved;
        charge_waste = charge_waste_Saved;
        haste_slow = haste_slow_Saved;
        strong_weak = strong_weak_Saved;

        // Copied element by element, so the live list and the snapshot stay separate containers
        // and later edits to one do not touch the other.
        usedCardList.Clear();
        for (int i = 0; i < usedCardList_Saved.Count; i++)
        {
            usedCardList.Add(usedCardList_Saved[i]);
        }

        cardList_PlayerPassive.Clear();
        for (int i = 0; i < cardList_PlayerPassiveSaved.Count; i++)
        {
            // LoadAll restores each passive card's state captured by SaveAll before the card goes
            // back into the live list.
            cardList_PlayerPassiveSaved[i].LoadAll();
            cardList_PlayerPassive.Add(cardList_PlayerPassiveSaved[i]);
        }
    }

    /// <summary>
    /// Puts combat state back to its battle-start values and then snapshots it. health copies
    /// healthMax, so healthMax must already be final, which is why Setting runs HealthSetting and
    /// the 347 override before calling this. isImmune_Weak and isImmune_CastCondition are not
    /// touched here.
    /// </summary>
    public void Reset()
    {
        nowCastingCard = null;

        isCasting = false;
        health = healthMax;
        shield = 0;
        charge_waste = 0;
        haste_slow = 0;
        strong_weak = 0;
        isImmune_Damage = false;
        isBurnDMG = false;
        isLifestealDMG = false;
        isTrueDMG = false;

        usedCardList.Clear();

        // Refreshes the snapshot so a later Load returns to this reset state rather than an older
        // one.
        Save();
    }

    void Start()
    {

    }

    /// <summary>
    /// Runs one step per frame. Every gate below must pass, and any failure returns until a later
    /// frame. A step first consumes one recorded button press for this side, then finishes loading
    /// once replay is exhausted, and finally lets the AI act unless this is a player without AI
    /// mode.
    /// </summary>
    void Update()
    {
        if (!GameSceneManager.instance.isBattleNow)
        {
            return;
        }

        if (!isTurn)
        {
            return;
        }

        if (isCasting)
        {
            return;
        }

        // Only the side owning the first timeline entry may act, so both characters can run Update
        // every frame without both acting.
        if (TimeManager.instance.timeline.timeInfoList[0].isPlayer != isPlayer)
        {
            return;
        }

        if (TimeManager.instance.isSlotWorkNow)
        {
            return;
        }

        if (nowCastingCard != null)
        {
            return;
        }

        if (TimeManager.instance.isPassed)
        {
            return;
        }

        // The flow reports whether it can accept the next action; until it can, nothing below
        // runs.
        if (!TimeManager.instance.nowFlow.IsNextAbleCheck())
        {
            return;
        }

        if (isPlayer)
        {
            // Replays one recorded press per frame: -1 ends the turn, and any other value is a
            // slot index whose button is pressed. Returning right after means the next recorded
            // entry waits until every gate passes again.
            if (SaveLoadManager.instance.pressedList_Player.Count != 0)
            {
                if (SaveLoadManager.instance.pressedList_Player[0] != -1)
                {
                    GameSceneManager.instance.GetSlot(isPlayer, SaveLoadManager.instance.pressedList_Player[0]).ButtonWork();
                }
                else
                {
                    TimeManager.instance.TurnEnd();
                }
                // Removed after being acted on, so the list drains front to back exactly once.
                SaveLoadManager.instance.pressedList_Player.RemoveAt(0);
                return;
            }
        }
        else
        {
            if (SaveLoadManager.instance.pressedList_Enemy.Count != 0)
            {
                if (SaveLoadManager.instance.pressedList_Enemy[0] != -1)
                {
                    GameSceneManager.instance.GetSlot(isPlayer, SaveLoadManager.instance.pressedList_Enemy[0]).ButtonWork_AI();
                }
                else
                {
                    TimeManager.instance.TurnEnd();
                }
                SaveLoadManager.instance.pressedList_Enemy.RemoveAt(0);
                return;
            }
        }

        // Reached only when this side has no recorded presses left, which is what marks a replayed
        // load as finished.
        if (SaveLoadManager.instance.isLoading)
        {
            SaveLoadManager.instance.LoadingDone();
        }

        // A human-controlled player stops here and acts through slot buttons instead of AI().
        if (isPlayer && !isAIMode)
        {
            return;
        }

        AI();
    }

    /// <summary>
    /// Chooses a cast trigger from animInfoList and plays it with PlayAnimFirst. Virtual characters
    /// and type C cards show nothing. specialType becomes "Util" only when it was "Owner", and an
    /// empty string otherwise. For the player with "Util": A1–A3 match both specialType and
    /// cardType, D1–D3 match cardType only, and other types match specialType only. Every other
    /// case matches by cardType unless it is Null. Example: player, A2, "Owner" finds the entry
    /// with "Util" and A2; the enemy with the same input finds the first A2 entry.
    /// </summary>
    public void PlayAnim_Cast(CardType cardType, string specialType)
    {
        if (isVirtual)
        {
            return;
        }

        if (cardType == CardType.C)
        {
            return;
        }

        if (specialType == "Owner")
        {
            specialType = "Util";
        }
        else
        {
            specialType = string.Empty;
        }

        if (isPlayer && specialType != string.Empty)
        {
            if (cardType == CardType.A1 || cardType == CardType.A2 || cardType == CardType.A3)
            {
                TimeManager.instance.nowFlow.PlayAnimFirst(anim, animInfoList.Find(a => a.specialType == specialType && a.cardType == cardType).GetTrigger_Cast(true));
            }
            else if (cardType == CardType.D1 || cardType == CardType.D2 || cardType == CardType.D3)
            {
                TimeManager.instance.nowFlow.PlayAnimFirst(anim, animInfoList.Find(a => a.cardType == cardType).GetTrigger_Cast(true));
            }
            else
            {
                TimeManager.instance.nowFlow.PlayAnimFirst(anim, animInfoList.Find(a => a.specialType == specialType).GetTrigger_Cast(true));
            }
        }
        else if (cardType != CardType.Null)
        {
            TimeManager.instance.nowFlow.PlayAnimFirst(anim, animInfoList.Find(a => a.cardType == cardType).GetTrigger_Cast(true));
        }
    }

    /// <summary>
    /// Same trigger selection as PlayAnim_Cast, but it takes GetTrigger_Work and queues it with
    /// PlayAnim instead of PlayAnimFirst.
    /// </summary>
    public void PlayAnim_Work(CardType cardType, string specialType)
    {
        if (isVirtual)
        {
            return;
        }

        if (cardType == CardType.C)
        {
            return;
        }

        if (specialType == "Owner")
        {
            specialType = "Util";
        }
        else
        {
            specialType = string.Empty;
        }

        if (isPlayer && specialType != string.Empty)
        {
            if (cardType == CardType.A1 || cardType == CardType.A2 || cardType == CardType.A3)
            {
                TimeManager.instance.nowFlow.PlayAnim(anim, animInfoList.Find(a => a.specialType == specialType && a.cardType == cardType).GetTrigger_Work());
            }
            else if (cardType == CardType.D1 || cardType == CardType.D2 || cardType == CardType.D3)
            {
                TimeManager.instance.nowFlow.PlayAnim(anim, animInfoList.Find(a => a.cardType == cardType).GetTrigger_Work());
            }
            else
            {
                TimeManager.instance.nowFlow.PlayAnim(anim, animInfoList.Find(a => a.specialType == specialType).GetTrigger_Work());
            }
        }
        else if (cardType != CardType.Null)
        {
            TimeManager.instance.nowFlow.PlayAnim(anim, animInfoList.Find(a => a.cardType == cardType).GetTrigger_Work());
        }
    }

    /// <summary>
    /// Converts live cards back into CardData and persists them through SaveLoadManager.SaveCard.
    /// Slot cards are written slot by slot in list order, each tagged with its slot list index, so
    /// InsCards can rebuild the same layout.
    /// </summary>
    public void SaveCards()
    {
        cardDataList_Inventory.Clear();
        cardDataList_Slot.Clear();

        for (int i = 0; i < cardList_Inventory.Count; i++)
        {
            cardDataList_Inventory.Add(new CardData(cardList_Inventory[i]));
        }

        for (int i = 0; i < cardListList_Slot.Count; i++)
        {
            for (int t = 0; t < cardListList_Slot[i].cardList.Count; t++)
            {
                cardDataList_Slot.Add(new CardData(cardListList_Slot[i].cardList[t], i));
            }
        }

        SaveLoadManager.instance.SaveCard();
    }

    /// <summary>
    /// Replaces both folder objects with new empty children of this object, then instantiates one
    /// prefab per CardData, loaded by name from Resources "Cards_Original/". Data whose
    /// cardPackType is not Original produces no card. Slot cards receive their slotIndex here, and
    /// Setting uses it to place them.
    /// </summary>
    public void InsCards()
    {
        if (cardFolder_Inventory != null)
        {
            Destroy(cardFolder_Inventory);
        }

        if (cardFolder_Slot != null)
        {
            Destroy(cardFolder_Slot);
        }

        cardFolder_Inventory = new GameObject("CardFolder_Inventory");
        cardFolder_Inventory.transform.SetParent(gameObject.transform);
        cardFolder_Slot = new GameObject("CardFolder_Slot");
        cardFolder_Slot.transform.SetParent(gameObject.transform);

        for (int i = 0; i < cardDataList_Inventory.Count; i++)
        {
            switch (cardDataList_Inventory[i].cardPackType)
            {
                case CardPackType.Original:
                    // The prefab name comes from CardManager.IndexToName for the data's pack type
                    // and card index.
                    cardIns = Instantiate(Resources.Load("Cards_Original/" + CardManager.instance.IndexToName(cardDataList_Inventory[i].cardPackType, cardDataList_Inventory[i].cardIndex).ToString()) as GameObject);
                    cardIns.transform.SetParent(cardFolder_Inventory.transform);
                    break;
            }
        }

        for (int i = 0; i < cardDataList_Slot.Count; i++)
        {
            switch (cardDataList_Slot[i].cardPackType)
            {
                case CardPackType.Original:
                    cardIns = Instantiate(Resources.Load("Cards_Original/" + CardManager.instance.IndexToName(cardDataList_Slot[i].cardPackType, cardDataList_Slot[i].cardIndex).ToString()) as GameObject);
                    cardIns.transform.SetParent(cardFolder_Slot.transform);
                    // slotIndex must be set before Setting reads it to pick the slot list.
                    cardIns.GetComponent<Card>().slotIndex = cardDataList_Slot[i].slotIndex;
                    break;
            }
        }
    }

    /// <summary>
    /// Builds the character for a battle, and the order of steps matters. It chooses preset and AI
    /// parameters, picks where card data comes from, instantiates cards, computes max health,
    /// resets and snapshots state, rebuilds the five slot lists from the new card objects, binds
    /// them to the scene slots and finally checks pending card changes.
    /// </summary>
    public void Setting()
    {
        if (isPlayer)
        {
            // In training the preset already assigned to this character is kept; otherwise the
            // player's preset comes from SaveLoadManager.
            if (!SaveLoadManager.instance.isTraining)
            {
                preset = SaveLoadManager.instance.preset;
            }

            prefab_3D = preset.player_3D;
        }
        else
        {
            for (int i = 0; i < GameSceneManager.instance.enemySheet_Original.dataArray.Length; i++)
            {
                // Only the first sheet row whose Index equals enemyIndex is used, because of the
                // break below.
                if (GameSceneManager.instance.enemySheet_Original.dataArray[i].Index == enemyIndex)
                {
                    preset.nameIndex = GameSceneManager.instance.enemySheet_Original.dataArray[i].Enemynameindex;
                    ai.aggression = GameSceneManager.instance.enemySheet_Original.dataArray[i].AGGRESSION;
                    // Search depth grows with map level and node: 50 plus 10 per level, plus 10 at
                    // a middle boss or 20 at a boss, and 0 in training. Example: level 2 boss node
                    // gives 50 + 20 + 20 = 90.
                    ai.caseMany = 50 + MapManager.instance.nowMap.mapLevel * 10;
                    if (MapManager.instance != null && MapManager.instance.nowNode != null && MapManager.instance.nowNode.nodeNameEnum == NodeNameEnum.Node_4_MiddleBoss)
                    {
                        ai.caseMany += 10;
                    }
                    if (MapManager.instance != null && MapManager.instance.nowNode != null && MapManager.instance.nowNode.nodeNameEnum == NodeNameEnum.Node_1_Boss)
                    {
                        ai.caseMany += 20;
                    }
                    if (SaveLoadManager.instance.isTraining)
                    {
                        ai.caseMany = 0;
                    }
                    break;
                }
            }
        }

        if (ai != null)
        {
            ai.Setting();
        }

        if (slotDataList.Count == 0)
        {
            preset.MakeCardDataList();
        }

        if (enemyIndex == 347)
        {
            preset.CopyCardDataList();
        }

        // A loading player takes card and slot data from the save, and the else branch below
        // writes it back into the preset so both refer to the same lists.
        if (isPlayer && SaveLoadManager.instance.isLoading)
        {
            cardDataList_Slot = SaveLoadManager.instance.cardDataList_Slot;
            cardDataList_Inventory = SaveLoadManager.instance.cardDataList_Inventory;
            slotDataList = SaveLoadManager.instance.slotDataList;
        }

        // A new run for the player, and every enemy, takes the lists straight from the preset.
        if ((isPlayer && !SaveLoadManager.instance.isLoading) || !isPlayer)
        {
            cardDataList_Slot = preset.cardDataList;
            slotDataList = preset.slotDataList;
        }
        else
        {
            preset.cardDataList = cardDataList_Slot;
            preset.slotDataList = slotDataList;
        }

        if (characterInfo != null)
        {
            characterInfo.isPlayer = isPlayer;
        }
        // Passives are cleared before rebuilding, so passives from an earlier battle do not carry
        // over.
        cardList_PlayerPassive.Clear();
        InsCards();
        // HealthSetting must come before the 347 override and Reset, since Reset copies healthMax
        // into health.
        HealthSetting();

        if (enemyIndex == 347)
        {
            healthMax = GameSceneManager.instance.player.preset.maxHP + MapManager.instance.hpBouns;
        }

        Reset();
        // The slot lists and the inventory are rebuilt from scratch from the card objects InsCards
        // just created.
        cardListList_Slot.Clear();
        cardList_Inventory.Clear();

        cardListList_Slot.Add(new CardList_Slot(this));
        cardListList_Slot.Add(new CardList_Slot(this));
        cardListList_Slot.Add(new CardList_Slot(this));
        cardListList_Slot.Add(new CardList_Slot(this));
        cardListList_Slot.Add(new CardList_Slot(this));

        // Cards flagged isSub are skipped here and are not added to a slot list themselves.
        cardArray = cardFolder_Slot.GetComponentsInChildren<Card>();
        for (int i = 0; i < cardArray.Length; i++)
        {
            if (cardArray[i].isSub)
            {
                continue;
            }

            cardArray[i].owner = this;
            // For slot cards, enemy is assigned only in the scene named "Game"; inventory cards
            // below always get it.
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Game")
            {
                cardArray[i].enemy = GameSceneManager.instance.GetEnemyFor(this);
            }
            cardArray[i].Setting();
            // Throws if a card's slotIndex is outside 0 to 4, the range of slot lists created
            // above.
            cardListList_Slot[cardArray[i].slotIndex].cardList.Add(cardArray[i]);
        }

        cardArray = cardFolder_Inventory.GetComponentsInChildren<Card>();
        for (int i = 0; i < cardArray.Length; i++)
        {
            if (cardArray[i].isSub)
            {
                continue;
            }

            cardArray[i].owner = this;
            cardArray[i].enemy = GameSceneManager.instance.GetEnemyFor(this);
            cardArray[i].Setting();
            cardList_Inventory.Add(cardArray[i]);
        }

        // Hands each slot list to the matching scene slot, so the UI and this character share the
        // same list objects.
        if (isPlayer)
        {
            SlotSetting_Player();
        }
        else
        {
            SlotSetting_Enemy();
        }

        CheckCardChanges();
    }

    /// <summary>
    /// Sets healthMax only; without a MapManager the existing value is kept. The player gets preset
    /// maxHP plus the map hpBouns. An enemy's value depends on the node type and map level L:
    /// default, quest and start nodes use 25 + 10L. Middle boss and boss use 30 + 10L below level 3
    /// and 20 + 15L from level 3. Other node types leave it unchanged, and training overrides
    /// everything.
    /// </summary>
    public void HealthSetting()
    {
        if (MapManager.instance == null)
        {
            return;
        }

        if (isPlayer)
        {
            healthMax = preset.maxHP;
            healthMax += MapManager.instance.hpBouns;
        }
        else
        {
            switch (MapManager.instance.nowNode.nodeNameEnum)
            {
                case NodeNameEnum.Node_0_Default:
                    healthMax = 25 + MapManager.instance.nowMap.mapLevel * 10;
                    break;
                case NodeNameEnum.Node_5_Quest:
                    healthMax = 25 + MapManager.instance.nowMap.mapLevel * 10;
                    break;
                case NodeNameEnum.Node_4_MiddleBoss:
                    // Both formulas give 50 at level 2, and from level 3 the steeper one takes
                    // over: level 3 gives 20 + 45 = 65 instead of 60.
                    if (MapManager.instance.nowMap.mapLevel >= 3)
                    {
                        healthMax = 20 + MapManager.instance.nowMap.mapLevel * 15;
                    }
                    else
                    {
                        healthMax = 30 + MapManager.instance.nowMap.mapLevel * 10;
                    }
                    break;
                case NodeNameEnum.Node_1_Boss:
                    if (MapManager.instance.nowMap.mapLevel >= 3)
                    {
                        healthMax = 20 + MapManager.instance.nowMap.mapLevel * 15;
                    }
                    else
                    {
                        healthMax = 30 + MapManager.instance.nowMap.mapLevel * 10;
                    }
                    break;
                case NodeNameEnum.Node_2_Start:
                    healthMax = 25 + MapManager.instance.nowMap.mapLevel * 10;
                    break;
            }

            // Ordinary nodes add one point per day passed on top of the level formula.
            if (MapManager.instance.nowNode.nodeNameEnum == NodeNameEnum.Node_0_Default)
            {
                healthMax += MapManager.instance.nowMap.dayPassed;
            }

            if (SaveLoadManager.instance.isTraining)
            {
                healthMax = GameSceneManager.instance.trainingEdit.nowTraining.enemyHP;
            }
        }
    }

    /// <summary>
    /// Binds slot i's UI to this character's slot list i by reference and rebuilds its card info.
    /// The scene slotList needs at least as many entries as there are slot lists.
    /// </summary>
    public void SlotSetting_Player()
    {
        for (int i = 0; i < cardListList_Slot.Count; i++)
        {
            GameSceneManager.instance.slotList[i].index = i;
            GameSceneManager.instance.slotList[i].cardList = cardListList_Slot[i].cardList;
            GameSceneManager.instance.slotList[i].InsCardInfo();
        }
    }

    /// <summary>
    /// Same binding as SlotSetting_Player, on the enemy's scene slots.
    /// </summary>
    public void SlotSetting_Enemy()
    {
        for (int i = 0; i < cardListList_Slot.Count; i++)
        {
            GameSceneManager.instance.slotList_Enemy[i].index = i;
            GameSceneManager.instance.slotList_Enemy[i].cardList = cardListList_Slot[i].cardList;
            GameSceneManager.instance.slotList_Enemy[i].InsCardInfo();
        }
    }

    /// <summary>
    /// Picks a random slot that holds at least one card, active or used; Random.Range with int
    /// bounds excludes the upper bound. Example: only slots 1 and 3 hold cards, so the result is 1
    /// or 3 with equal odds. Returns 0 when every slot is empty.
    /// </summary>
    public int GetAbleSlotIndex()
    {
        List<int> indexList = new List<int>();
        for (int i = 0; i < cardListList_Slot.Count; i++)
        {
            if (cardListList_Slot[i].cardList.Count + cardListList_Slot[i].cardList_AllUsed.Count != 0)
            {
                indexList.Add(i);
            }
        }

        if (indexList.Count == 0)
        {
            return 0;
        }
        return indexList[Random.Range(0, indexList.Count)];
    }


    /// <summary>
    /// Picks a random slot whose active plus used cards number fewer than three. It also returns 0
    /// when every slot already holds three, even though slot 0 is full then.
    /// </summary>
    public int GetAbleSlotIndex_NotFull()
    {
        List<int> indexList = new List<int>();
        for (int i = 0; i < cardListList_Slot.Count; i++)
        {
            if (cardListList_Slot[i].cardList.Count + cardListList_Slot[i].cardList_AllUsed.Count < 3)
            {
                indexList.Add(i);
            }
        }

        if (indexList.Count == 0)
        {
            return 0;
        }
        return indexList[Random.Range(0, indexList.Count)];
    }



    /// <summary>
    /// Replaces fromCard by another card in place. The new card is toCard taken from the pool, or a
    /// pooled card earlier changed from this fromCard with the same cardIndex, or a new instance
    /// loaded from Resources. The method links origins, inserts the new card where fromCard was (in
    /// the opponent's slot when exactly one of the two cards has the Virus tag), parks fromCard in
    /// the pool, assigns owner and enemy, handles exhaustion and passives, and ends with SlotSync.
    /// </summary>
    public void ChangeCard(int cardIndex, Card toCard, Card fromCard)
    {
        // The replaced card's main card no longer counts as used this turn.
        usedCardList.Remove(fromCard.mainCard);

        // The old card's triggers are removed so they stop firing once it leaves play.
        for (int i = 0; i < fromCard.triggerList.Count; i++)
        {
            ConditionManager.instance.RemoveTrigger(fromCard.triggerList[i]);
        }

        tempCard = null;
        cardIns = null;

        for (int i = 0; i < fromCard.cardList.Count; i++) //서브카드 정리
        {
            fromCard.cardList[i].selectInfo.isPaid = false;
        }
        // Clears fromCard's pending-check flag, so CheckCardChange on the used-card list skips it
        // later.
        fromCard.isNeedCheck = false;

        //새 카드 만들기
        if (toCard == null)
        {
            // Reusing a pooled card means changing the same card into the same index again brings
            // back the earlier instance instead of making a new one.
            if (CardManager.instance.cardList_Pool.Exists(a => a.fromCard == fromCard && a.cardIndex == cardIndex))
            {
                // The Exists test and this Find both match on fromCard and cardIndex, so the pooled
                // card returned has the requested index.
                tempCard = CardManager.instance.cardList_Pool.Find(a => a.fromCard == fromCard && a.cardIndex == cardIndex);
                CardManager.instance.cardList_Pool.Remove(tempCard);
                cardIns = tempCard.gameObject;
            }
            else
            {
                // A new instance is loaded by name for fromCard's pack type, and its cardIndex is
                // written explicitly with the requested index.
                cardIns = Instantiate(Resources.Load("Cards_Original/" + CardManager.instance.IndexToName(fromCard.cardPackType, cardIndex).ToString()) as GameObject);

                tempCard = cardIns.GetComponent<Card>();
                tempCard.cardIndex = cardIndex;
            }
        }
        else
        {
            // toCard must already be in the pool. Otherwise the method returns here, after only
            // the used-list, trigger and sub-card steps above.
            tempCard = CardManager.instance.cardList_Pool.Find(a => a == toCard);
            if (tempCard == null)
            {
                return;
            }

            CardManager.instance.cardList_Pool.Remove(toCard);
            cardIns = tempCard.gameObject;
        }

        //fromCard의 원본이 AI원본이면 새 카드의 원본도 AI원본이 되도록
        if (fromCard.originIndex == 0)
        {
            // An originIndex of 0 is treated as not yet recorded, so the first change stores
            // fromCard's own index on both cards. Example: 12 changes to 30, and both get origin
            // 12; 30 then changes to 45, and 45 copies origin 12.
            fromCard.originIndex = fromCard.cardIndex;
            tempCard.originIndex = fromCard.cardIndex;
        }
        else
        {
            tempCard.originIndex = fromCard.originIndex;
        }

        //AI는 원본변화 기록: AI플레이어는 원본이 바뀔 시(KO당할 시) 자동으로 원본으로 돌아갈 때 사용한다.
        if (fromCard.owner.isVirtual && cardIndex != -1)
        {
            // A cardIndex of -1 is not recorded here; instead it marks the new card isAIOrigin
            // just below.
            CardManager.instance.changeInfoList.Add(new ChangeInfo(fromCard, tempCard));
        }

        //카드 연결
        if (cardIndex == -1)
        {
            tempCard.isAIOrigin = true;
        }
        else
        {
            tempCard.fromCard = fromCard;
        }
        // fromCardList keeps each predecessor once, even when the same card is changed into this
        // one repeatedly.
        if (!tempCard.fromCardList.Exists(a => a == fromCard))
        {
            tempCard.fromCardList.Add(fromCard);
        }

        //새 카드 정리
        tempCard.slotIndex = fromCard.slotIndex;
        // This first Setting runs before placement; a second one runs after owner and enemy are
        // resolved further down.
        tempCard.Setting();

        // fromCard is parked under the pool folder, and its main card joins the pool, where a
        // later change can find it again.
        fromCard.gameObject.transform.SetParent(CardManager.instance.cardPoolFolder.transform);
        CardManager.instance.cardList_Pool.Add(fromCard.mainCard);

        //카드 교체 트리거 이펙트
        int changeAnimIndex = -1;
        // Effect_0_SlashNormal counts as no change effect. A new card with the Virus tag shows its
        // effect on the opponent.
        if (!isVirtual && tempCard.specialEffect_Change != EffectNameEnum.Effect_0_SlashNormal)
        {
            if (tempCard.CheckTag(CardTag.Virus))
            {
                GameSceneManager.instance.GetEnemyFor(this).characterInfo.InsEffect(tempCard.specialEffect_Change, Card.EffectPosType.Center);
            }
            else
            {
                characterInfo.InsEffect(tempCard.specialEffect_Change, Card.EffectPosType.Center);
            }
        }

        // The XOR holds when exactly one of the two cards has the Virus tag, meaning the card
        // crosses to the other side; positions are then measured on fromCard.enemy's list for the
        // same slotIndex.
        if (tempCard.passiveType == Card.PassiveType.No && (fromCard.CheckTag(CardTag.Virus) ^ tempCard.CheckTag(CardTag.Virus)))
        {
            if (changeAnimIndex == -1)
            {
                changeAnimIndex = fromCard.enemy.cardListList_Slot[fromCard.slotIndex].cardList.FindIndex(a => a == fromCard);
            }
            if (changeAnimIndex == -1 && fromCard.owner.cardListList_Slot[fromCard.slotIndex].cardList_AllUsed.Exists(a => a == fromCard))
            {
                changeAnimIndex = fromCard.enemy.cardListList_Slot[fromCard.slotIndex].cardList.Count;
            }
            if (changeAnimIndex == -1 && fromCard.passiveType == Card.PassiveType.Player)
            {
                changeAnimIndex = fromCard.enemy.cardListList_Slot[fromCard.slotIndex].cardList.Count;
            }
            if (changeAnimIndex == -1 && fromCard.tier == -1)
            {
                changeAnimIndex = fromCard.enemy.cardListList_Slot[fromCard.slotIndex].cardList.Count;
            }
            if (changeAnimIndex >= 3)
            {
                changeAnimIndex = 2;
            }
        }
        else
        {
            if (changeAnimIndex == -1)
            {
                changeAnimIndex = fromCard.owner.cardListList_Slot[fromCard.slotIndex].cardList.FindIndex(a => a == fromCard);
            }
            if (changeAnimIndex == -1 && fromCard.owner.cardListList_Slot[fromCard.slotIndex].cardList_AllUsed.Exists(a => a == fromCard))
            {
                changeAnimIndex = fromCard.owner.cardListList_Slot[fromCard.slotIndex].cardList.Count;
            }
            if (changeAnimIndex == -1 && fromCard.passiveType == Card.PassiveType.Player)
            {
                changeAnimIndex = fromCard.owner.cardListList_Slot[fromCard.slotIndex].cardList.Count;
            }
            if (changeAnimIndex == -1 && fromCard.tier == -1)
            {
                changeAnimIndex = fromCard.owner.cardListList_Slot[fromCard.slotIndex].cardList.Count;
            }
            if (changeAnimIndex >= 3)
            {
                changeAnimIndex = 2;
            }
        }

        // Otherwise the card is parented to the destination folder and inserted into the
        // destination slot list at changeAnimIndex.
        if (tempCard.tier == -1 && tempCard.cardIndex != 400) //슬롯에 카드가 없이 변화되는 경우
        {
            GameSceneManager.instance.GetSlot(isPlayer, fromCard.slotIndex).card_Basic = tempCard;
        }
        else
        {
            if ((fromCard.CheckTag(CardTag.Virus) ^ tempCard.CheckTag(CardTag.Virus)))
            {
                tempCard.gameObject.transform.SetParent(fromCard.enemy.cardFolder_Slot.transform);
            }
            else
            {
                tempCard.gameObject.transform.SetParent(fromCard.owner.cardFolder_Slot.transform);
            }

            if (tempCard.passiveType == Card.PassiveType.No && (fromCard.CheckTag(CardTag.Virus) ^ tempCard.CheckTag(CardTag.Virus)))
            {
                fromCard.enemy.cardListList_Slot[fromCard.slotIndex].cardList.Insert(changeAnimIndex, tempCard);
            }
            else
            {
                fromCard.owner.cardListList_Slot[fromCard.slotIndex].cardList.Insert(changeAnimIndex, tempCard);
            }
        }

        // fromCard leaves its slot only after the new card has been placed.
        fromCard.RemoveCard();

        // A Virus flip swaps sides: the new card belongs to fromCard's enemy and targets
        // fromCard's owner.
        if (fromCard.CheckTag(CardTag.Virus) ^ tempCard.CheckTag(CardTag.Virus))
        {
            tempCard.owner = fromCard.enemy;
            tempCard.enemy = fromCard.owner;
        }
        else
        {
            tempCard.owner = fromCard.owner;
            tempCard.enemy = fromCard.enemy;
        }

        // Index 400 is removed again at once and kept in CardManager's trashList instead of
        // staying in play.
        if (tempCard.cardIndex == 400)
        {
            tempCard.RemoveCard();
            CardManager.instance.trashList.Add(tempCard);
        }

        // Runs again now that owner and enemy are final.
        tempCard.Setting();
        // Copied after Setting, so the new card keeps the replaced card's remaining castMany_Pure.
        tempCard.castMany_Pure = fromCard.castMany_Pure;

        if (fromCard.passiveType == Card.PassiveType.Player) //플레이어 패시브에서 변화하는 경우
        {
            // A passive-to-passive change on the same owner keeps the passive's place: it is
            // inserted at fromCard's index, and its transform takes fromCard's sibling position.
            if (tempCard.passiveType == Card.PassiveType.Player && fromCard.owner == tempCard.owner && cardList_PlayerPassive.FindIndex(a => a == fromCard) != -1) //변화하는 카드도 플레이어 패시브인 경우
            {
                ConditionManager.instance.InsertPassive(fromCard, tempCard);
                tempCard.owner.cardList_PlayerPassive.Insert(cardList_PlayerPassive.FindIndex(a => a == fromCard), tempCard);
                cardIns.transform.SetSiblingIndex(fromCard.transform.GetSiblingIndex());
            }

            // fromCard is removed from the passive conditions whether or not the new card is
            // itself a passive.
            fromCard.RemoveCard();
            ConditionManager.instance.RemovePassive(fromCard);
        }

        // For a non-passive card on a non-virtual owner: if no casts remain and the card has a
        // tier, it is exhausted at once, with the exhaust effect on the player's UI. Otherwise
        // only the change effect plays. Example: an old card with castMany_Pure 0 passes that 0
        // on, so the new card goes straight to the used list.
        if (tempCard.passiveType == Card.PassiveType.No)
        {
            if (!isVirtual)
            {
                if (tempCard.castMany_Pure <= 0 && tempCard.tier != -1)
                {
                    if (tempCard.owner.isPlayer)
                    {
                        EffectManager.instance.InsCardEffectNotChild(GameSceneManager.instance.slotList[tempCard.slotIndex].cardInfoList[changeAnimIndex].effect_frontFolder, CardEffectNameEnum.CardEffect_2_CardExhaust);
                    }

                    tempCard.owner.cardListList_Slot[tempCard.slotIndex].ExhaustCard(tempCard);
                }
                else
                {
                    if (tempCard.owner.isPlayer)
                    {
                        EffectManager.instance.InsCardEffectNotChild(GameSceneManager.instance.slotList[tempCard.slotIndex].cardInfoList[changeAnimIndex].effect_frontFolder, CardEffectNameEnum.CardEffect_5_CardChange);
                    }
                }
            }
        }
        else if (tempCard.passiveType == Card.PassiveType.Player && isVirtual) //가상오너 변경 상태에서 플레이어 패시브 카드로 변화된 경우
        {
            // The card becomes a live passive (registered, added to the passive list, PassiveWork
            // run) and is then taken out of the slot list so it exists only as a passive.
            ConditionManager.instance.AddPassive(tempCard, null);
            tempCard.owner.cardList_PlayerPassive.Add(tempCard);
            tempCard.PassiveWork();
            tempCard.owner.cardListList_Slot[tempCard.slotIndex].cardList.Remove(tempCard);
        }

        GameSceneManager.instance.SlotSync();
    }

    /// <summary>
    /// Does one AI step per call by taking the front of ai.nowAction.indexList. No action or an
    /// empty list ends the turn, and -1 is logged as done and also ends the turn. Any other index
    /// queues that slot's ButtonWork_AI on the flow, after a 0.4 s wait for the enemy, then moves
    /// the index to indexList_Done. Example: [2, 0, -1] presses slot 2, then slot 0, then ends the
    /// turn over three calls.
    /// </summary>
    public void AI()
    {
        if (ai.nowAction == null || ai.nowAction.indexList.Count == 0) //액션이 끝났으면 턴을 넘긴다
        {
            TimeManager.instance.TurnEnd();
        }
        else
        {
            if (ai.nowAction.indexList[0] == -1)
            {
                ai.indexList_Done.Add(ai.nowAction.indexList[0]);
                ai.nowAction.indexList.RemoveAt(0); //-1은 pass

                TimeManager.instance.TurnEnd();
            }
            else
            {
                // When the flow is not ready, nothing is taken from the list, so the same index is
                // tried again on a later call.
                if (TimeManager.instance.nowFlow.IsNextAbleCheck())
                {
                    if (isPlayer)
                    {
                        TimeManager.instance.nowFlow.AddTask(GameSceneManager.instance.slotList[ai.nowAction.indexList[0]].ButtonWork_AI);
                    }
                    else
                    {
                        TimeManager.instance.nowFlow.WaitFor(0.4f);
                        TimeManager.instance.nowFlow.AddTask(GameSceneManager.instance.slotList_Enemy[ai.nowAction.indexList[0]].ButtonWork_AI);
                    }
                    ai.indexList_Done.Add(ai.nowAction.indexList[0]);
                    ai.nowAction.indexList.RemoveAt(0);
                }

            }
        }
    }

    /// <summary>
    /// Starts this character's turn. It resets per-turn TimeManager flags and makes this the
    /// current character, clears used cards, used flags and slot selections, sets isTurn, fires the
    /// turn-start trigger and drops the shield. It then refreshes conditions and UI, fires TimeFlow
    /// once if any passive has the Auto tag, and queues ai.Work for an AI-driven side.
    /// </summary>
    public void StartTurn()
    {
        // The camera goes to this character when the opponent is mid-cast, and to the general view
        // otherwise.
        if (GameSceneManager.instance.GetEnemyFor(this).isCasting)
        {
            GameSceneManager.instance.CamToCharacter(isPlayer);
        }
        else
        {
            GameSceneManager.instance.CamToGeneral();
        }

        if (isPlayer)
        {
            GameSceneManager.instance.playerTurnEffect.SetActive(true);
            TimeManager.instance.buttonReservedList.Clear();
            TimeManager.instance.isSlotWorkNow = false;
        }
        else
        {
            GameSceneManager.instance.enemyTurnEffect.SetActive(true);
        }

        EffectManager.instance.DestroyWithEffectIns();

        TimeManager.instance.isPassed = false;
        TimeManager.instance.nowCharacter = this;
        TimeManager.instance.nowFlow.isNoWait = false;
        TimeManager.instance.isSlotWorkNow = false;
        TimeManager.instance.buttonReservedList.Clear();
        usedCardList.Clear();
        ResetUsed();
        ResetSelectedSlot();

        isTurn = true;

        ConditionManager.instance.ActiveTrigger_Player(TriggerEnum.Turn_PStart, isPlayer);

        // ShieldBroken fires only when shield is left over and the character is not virtual,
        // before the shield is zeroed.
        if (!isVirtual)
        {
            GameSceneManager.instance.GetHealthBar(isPlayer).anim.SetTrigger("Shield_Off");
            if (shield != 0)
            {
                ConditionManager.instance.ActiveTrigger(TriggerEnum.ShieldBroken);
            }
        }
        // Shield lasts only until the start of its owner's next turn.
        shield = 0;

        ConditionManager.instance.ConditionSetting();

        GameSceneManager.instance.HealthBarSync();
        GameSceneManager.instance.StatusBarSync();
        CheckCardChanges();
        GameSceneManager.instance.SlotSync();

        // The break fires TimeFlow at most once, however many passives have the Auto tag.
        for (int i = 0; i < cardList_PlayerPassive.Count; i++)
        {
            if (cardList_PlayerPassive[i].CheckTag(CardTag.Auto))
            {
                ConditionManager.instance.ActiveTrigger(TriggerEnum.TimeFlow);
                break;
            }
        }

        if (!isPlayer || isAIMode)
        {
            TimeManager.instance.nowFlow.AddTask(ai.Work);
        }
    }

    /// <summary>
    /// Ends this character's turn: it hides the turn effect, fires turn-end triggers with isTurnEnd
    /// true, checks card changes for both sides, then queues the opponent's StartTurn on the flow.
    /// Turns therefore alternate through the task queue rather than by a direct call.
    /// </summary>
    public void EndTurn()
    {
        if (isPlayer)
        {
            GameSceneManager.instance.playerTurnEffect.SetActive(false);
        }
        else
        {
            GameSceneManager.instance.enemyTurnEffect.SetActive(false);
        }

        isTurn = false;
        isTurnEnd = true;

        ConditionManager.instance.ActiveTrigger_Player(TriggerEnum.Turn_PEnd, isPlayer);
        ConditionManager.instance.ConditionSetting();

        GameSceneManager.instance.HealthBarSync();
        GameSceneManager.instance.StatusBarSync();
        CheckCardChanges();
        GameSceneManager.instance.GetEnemyFor(this).CheckCardChanges();
        GameSceneManager.instance.SlotSync();

        isTurnEnd = false;

        TimeManager.instance.nowFlow.AddTask(GameSceneManager.instance.GetEnemyFor(this).StartTurn);
    }

    /// <summary>
    /// Clears the used flag on every slot card, active and used up, and on every passive.
    /// </summary>
    public void ResetUsed()
    {
        for (int i = 0; i < cardListList_Slot.Count; i++)
        {
            cardListList_Slot[i].SetIsUsedAll(false);
        }
        for (int i = 0; i < cardList_PlayerPassive.Count; i++)
        {
            cardList_PlayerPassive[i].SetIsUsed(false);
        }
    }

    /// <summary>
    /// Returns the most recently used card this turn, or null when none has been used.
    /// </summary>
    public Card GetLastUsedCard()
    {
        if (usedCardList.Count == 0)
        {
            return null;
        }
        else
        {
            return usedCardList[usedCardList.Count - 1];
        }
    }

    /// <summary>
    /// Clears the scene's current slot and the selection and AI-paid flags of slot cards. The card
    /// being cast keeps its selection, since ClearSelectedSlot skips it.
    /// </summary>
    public void ResetSelectedSlot()
    {
        GameSceneManager.instance.nowSlot = null;
        for (int i = 0; i < cardListList_Slot.Count; i++)
        {
            cardListList_Slot[i].ClearSelectedSlot();
        }
    }

    /// <summary>
    /// Calls each card's BackToOrigin with the card itself, covering passives and both active and
    /// used slot cards; inventory cards are not touched.
    /// </summary>
    public void BackToOrigin()
    {
        for (int i = 0; i < cardList_PlayerPassive.Count; i++)
        {
            cardList_PlayerPassive[i].BackToOrigin(cardList_PlayerPassive[i]);
        }

        for (int i = 0; i < cardListList_Slot.Count; i++)
        {
            for (int t = 0; t < cardListList_Slot[i].cardList.Count; t++) //카드 정리
            {
                cardListList_Slot[i].cardList[t].BackToOrigin(cardListList_Slot[i].cardList[t]);
            }

            for (int t = 0; t < cardListList_Slot[i].cardList_AllUsed.Count; t++)
            {
                cardListList_Slot[i].cardList_AllUsed[t].BackToOrigin(cardListList_Slot[i].cardList_AllUsed[t]);
            }
        }
    }

    /// <summary>
    /// Asks slot cards, passives and then each empty scene slot's card_Basic to check for pending
    /// changes. Used-up slot cards are checked only when flagged isNeedCheck.
    /// </summary>
    public void CheckCardChanges()
    {
        for (int i = 0; i < cardListList_Slot.Count; i++)
        {
            cardListList_Slot[i].CheckCardChange();
        }
        for (int i = 0; i < cardList_PlayerPassive.Count; i++)
        {
            cardList_PlayerPassive[i].CheckCardChange();
        }

        if (isPlayer)
        {
            for (int i = 0; i < GameSceneManager.instance.slotList.Count; i++)
            {
                if (GameSceneManager.instance.slotList[i].cardList.Count != 0)
                {
                    continue;
                }

                if (GameSceneManager.instance.slotList[i].card_Basic == null)
                {
                    continue;
                }

                GameSceneManager.instance.slotList[i].card_Basic.CheckCardChange();
            }
        }
        else
        {
            for (int i = 0; i < GameSceneManager.instance.slotList_Enemy.Count; i++)
            {
                if (GameSceneManager.instance.slotList_Enemy[i].cardList.Count != 0)
                {
                    continue;
                }

                if (GameSceneManager.instance.slotList_Enemy[i].card_Basic == null)
                {
                    continue;
                }

                GameSceneManager.instance.slotList_Enemy[i].card_Basic.CheckCardChange();
            }
        }
    }

    /// <summary>
    /// True when any passive card reports CheckImmune; false when none does or the passive list is
    /// empty.
    /// </summary>
    public bool PhasingCheck()
    {
        for (int i = 0; i < cardList_PlayerPassive.Count; i++)
        {
            if (cardList_PlayerPassive[i].CheckImmune())
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Predicts damage after shield without changing any state, and returns 0 while immune. It
    /// subtracts shield whatever the damage type, unlike TakeDamage. Example: shield 4 and 10
    /// incoming gives 6; shield 12 gives 0; shield 10 against 10 also gives 0.
    /// </summary>
    public int DamageHitCheck(int amount)
    {
        if (isImmune_Damage)
        {
            return 0;
        }

        if (shield > amount)
        {
            amount = 0;
        }
        else
        {
            amount -= shield;
        }

        return amount;
    }

    /// <summary>
    /// Applies one hit. It shows an impact effect, fires TakeHit and lets shield absorb non-true
    /// damage. It then lowers health, fires the hurt conditions, applies lifesteal and burn, and
    /// hands off to the tester or Death when health runs out. A null source is treated as true
    /// damage from this character itself.
    /// </summary>
    public void TakeDamage(Damage source, int amount)
    {
        if (source == null)
        {
            source = new Damage();
            source.owner = this;
            source.damageType = Damage.DamageType.True;
        }

        if (!isVirtual)
        {
            // The impact effect depends on card type, with bands of 10 and more, 5 to 9, and 0 to
            // 4. It plays before the amount and immunity checks, so zero and ignored hits still
            // show an impact.
            switch (source.cardType)
            {
                case CardType.A1:
                    if (amount >= 10)
                    {
                        characterInfo.InsEffect(EffectNameEnum.Effect_9_SlashHeavy, Card.EffectPosType.Center);
                    }
                    else if (amount >= 5)
                    {
                        characterInfo.InsEffect(EffectNameEnum.Effect_0_SlashNormal, Card.EffectPosType.Center);
                    }
                    else if (amount >= 0)
                    {
                        characterInfo.InsEffect(EffectNameEnum.Effect_8_SlashLight, Card.EffectPosType.Center);
                    }
                    break;
                case CardType.A2:
                    if (amount >= 10)
                    {
                        characterInfo.InsEffect(EffectNameEnum.Effect_11_CannonHeavy, Card.EffectPosType.Center);
                    }
                    else if (amount >= 5)
                    {
                        characterInfo.InsEffect(EffectNameEnum.Effect_1_CannonNormal, Card.EffectPosType.Center);
                    }
                    else if (amount >= 0)
                    {
                        characterInfo.InsEffect(EffectNameEnum.Effect_10_CannonLight, Card.EffectPosType.Center);
                    }
                    break;
                case CardType.A3:
                    if (amount >= 10)
                    {
                        characterInfo.InsEffect(EffectNameEnum.Effect_13_GunShotHeavy, Card.EffectPosType.Center);
                    }
                    else if (amount >= 5)
                    {
                        characterInfo.InsEffect(EffectNameEnum.Effect_2_GunShotNormal, Card.EffectPosType.Center);
                    }
                    else if (amount >= 0)
                    {
                        characterInfo.InsEffect(EffectNameEnum.Effect_22_GunShotLight, Card.EffectPosType.Center);
                    }
                    break;
                case CardType.Null:
                    characterInfo.InsEffect(EffectNameEnum.Effect_0_SlashNormal, Card.EffectPosType.Center);
                    break;
            }
        }

        if (amount <= 0)
        {
            return;
        }

        // An immune hit still fires TakeHit, but health and shield stay unchanged.
        if (isImmune_Damage)
        {
            if (!isVirtual)
            {
                EffectManager.instance.InsDamageText(this, CardType.D3, "Ignore DMG");
            }

            ConditionManager.instance.ActiveTrigger_Player(TriggerEnum.TakeHit, isPlayer);
            return;
        }

        ConditionManager.instance.ActiveTrigger_Player(TriggerEnum.TakeHit, isPlayer);

        // Shield is skipped both for true damage and when the attacker has isTrueDMG. Example:
        // shield 9 against 8 leaves shield 1 and health unchanged; shield 5 against 8 breaks the
        // shield and 3 reaches health.
        if (source.damageType != Damage.DamageType.True && !source.owner.isTrueDMG)
        {
            if (shield > amount)
            {
                shield -= amount;
                if (!isVirtual)
                {
                    GameSceneManager.instance.GetHealthBar(isPlayer).anim.SetTrigger("HighlightShield");
                    if (amount >= 10)
                    {
                        characterInfo.InsEffect(EffectNameEnum.Effect_18_BarrierDamageHeavy, Card.EffectPosType.Front);
                    }
                    else
                    {
                        characterInfo.InsEffect(EffectNameEnum.Effect_17_BarrierDamageLight, Card.EffectPosType.Front);
                    }
                }

                amount = 0;
            }
            else
            {
                if (!isVirtual && shield != 0)
                {
                    GameSceneManager.instance.GetHealthBar(isPlayer).anim.SetTrigger("Shield_Off");
                    characterInfo.InsEffect(EffectNameEnum.Effect_31_BarrierBreak, Card.EffectPosType.Front);
                    ConditionManager.instance.ActiveTrigger_Player(TriggerEnum.ShieldBroken, isPlayer);
                }
                amount -= shield;
                shield = 0;
            }
        }

        health -= amount;

        if (!isVirtual)
        {
            if (amount > 0)
            {
                GameSceneManager.instance.GetHealthBar(isPlayer).anim.SetTrigger("Shake");
            }
            if (amount >= 10)
            {
                GameSceneManager.instance.cameraAnim_General.SetTrigger("CameraShake_Level1");
            }
        }

        // The conditions and the 10-point thresholds below use the amount left after shield, not
        // the raw hit.
        if (amount > 0)
        {
            source.isHit = true;
            ConditionManager.instance.ActiveCondition_Player(ConditionNameEnum.Hurt, isPlayer);
        }
        if (amount >= 10)
        {
            ConditionManager.instance.ActiveCondition_Player(ConditionNameEnum.CriticalHurt, isPlayer);
            // CriticalDMG is fired for the opposite side, the one that dealt the hit.
            ConditionManager.instance.ActiveTrigger_Player(TriggerEnum.CriticalDMG, !isPlayer);
        }

        if (source.damageType == Damage.DamageType.Lifesteal || source.owner.isLifestealDMG)
        {
            // Lifesteal heals this character's opponent by the damage that got through, even when
            // that is 0, which TakeHeal ignores.
            GameSceneManager.instance.GetEnemyFor(this).TakeHeal(amount);
        }

        if (source.damageType == Damage.DamageType.Burn || source.owner.isBurnDMG)
        {
            if (amount > 0 && !isVirtual)
            {
                GameSceneManager.instance.GetHealthBar(isPlayer).anim.SetTrigger("Burn");
                characterInfo.InsEffect(EffectNameEnum.Effect_34_BurnDamage, Card.EffectPosType.Center);
            }
            // Burn damage also lowers max health by the same amount, so the loss cannot be healed
            // back.
            healthMax -= amount;
        }

        if (!isVirtual)
        {
            if (source.mainCard != null && source.mainCard.passiveType == Card.PassiveType.Player && source.mainCard.cardType == CardType.D2)
            {
                characterInfo.DestroyEffect(EffectNameEnum.Effect_12_PoisionNormal);
                characterInfo.InsEffect(EffectNameEnum.Effect_12_PoisionNormal, Card.EffectPosType.Center);
            }
            EffectManager.instance.InsDamageText(this, source.cardType, amount);
            GameSceneManager.instance.HealthBarSync();

            if (amount > 0)
            {
                TimeManager.instance.nowFlow.PlayAnimFirst(anim, animInfoList.Find(a => a.specialType == "Hit").GetTrigger_Cast(true));
            }

            // The death check runs only for non-virtual characters, since it sits inside the
            // !isVirtual block.
            if (health <= 0)
            {
                if (GameSceneManager.instance.tester.isTestingMode)
                {
                    if (GameSceneManager.instance.tester.isEnemyTestNow)
                    {
                        // In enemy testing, both healths are recorded at the slot for each 20
                        // units of pastTime, plus one. Example: pastTime 45 writes index 3.
                        GameSceneManager.instance.tester.enemyResult.playerHealthArray[Mathf.FloorToInt(TimeManager.instance.pastTime / 20) + 1] = GameSceneManager.instance.player.health.ToString();
                        GameSceneManager.instance.tester.enemyResult.enemyHealthArray[Mathf.FloorToInt(TimeManager.instance.pastTime / 20) + 1] = GameSceneManager.instance.enemy.health.ToString();
                        GameSceneManager.instance.tester.EnemyTest();
                    }
                    else
                    {
                        GameSceneManager.instance.tester.DeckTest();
                    }

                    return;
                }

                Death();
            }
        }
    }

    /// <summary>
    /// Ignores amounts of 0 or less. Healed fires only when health is below max. CriticalHeal also
    /// needs both the amount and the missing health to be at least 10. Health is then clamped to
    /// healthMax. Example: 40/50 healed by 15 fires both and ends at 50; 45/50 fires only Healed.
    /// </summary>
    public void TakeHeal(int amount)
    {
        if (amount <= 0)
        {
            return;
        }

        if (health < healthMax)
        {
            ConditionManager.instance.ActiveCondition_Player(ConditionNameEnum.Healed, isPlayer);

            if (amount >= 10 && healthMax - health >= 10)
            {
                ConditionManager.instance.ActiveCondition_Player(ConditionNameEnum.CriticalHeal, isPlayer);
            }
        }

        health += amount;

        if (health >= healthMax)
        {
            health = healthMax;
        }

        if (!isVirtual)
        {
            EffectManager.instance.InsDamageText(this, CardType.D2, amount);
            GameSceneManager.instance.HealthBarSync();
        }
    }

    /// <summary>
    /// Adds shield with no upper bound. The shield trigger fires before the value changes, and the
    /// bar shows Shield_On for a first shield or HighlightShield when one already exists.
    /// </summary>
    public void TakeShield(int amount)
    {
        if (amount <= 0)
        {
            return;
        }

        if (!isVirtual)
        {
            GameSceneManager.instance.GetHealthBar(isPlayer).anim.ResetTrigger("Shield_Off");

            ConditionManager.instance.ActiveTrigger_Shield(isPlayer, amount);

            if (shield > 0)
            {
                GameSceneManager.instance.GetHealthBar(isPlayer).anim.SetTrigger("HighlightShield");
            }
            else
            {
                GameSceneManager.instance.GetHealthBar(isPlayer).anim.SetTrigger("Shield_On");
            }
        }

        shield += amount;

        if (!isVirtual)
        {
            EffectManager.instance.InsDamageText(this, CardType.D1, amount);
            GameSceneManager.instance.HealthBarSync();
        }
    }

    /// <summary>
    /// Ends the battle when this character dies. It stops both turns, resets the player, removes
    /// helpers and queues kill animations. The dead side's isPlayer then chooses the outcome: game
    /// over by mode for the player, and for the enemy the clear check, training completion or a
    /// queued Reward. The last queued task restores normal speed.
    /// </summary>
    public void Death()
    {
        AchievementManager.instance.BattleCheck();
        GameSceneManager.instance.CamToGeneral();
        GameSceneManager.instance.isBattleNow = false;

        GameSceneManager.instance.player.isTurn = false;
        GameSceneManager.instance.enemy.isTurn = false;

        // Always the player is reset and snapshotted, whichever side died.
        GameSceneManager.instance.player.Reset();

        GameSceneManager.instance.DestroyHelpers();

        if (isPlayer)
        {
            if (!SaveLoadManager.instance.isTraining)
            {
                GameSceneManager.instance.log.transform.SetAsLastSibling();
                GameSceneManager.instance.log.OpenWork();
            }
        }
        else
        {
            GameSceneManager.instance.log.Setting();
            GameSceneManager.instance.log.gameObject.SetActive(false);
        }

        TimeManager.instance.Setting();
        TimeManager.instance.nowFlow.PlayAnim(GameSceneManager.instance.barHP_Player.anim, "Kill");
        TimeManager.instance.nowFlow.PlayAnim(GameSceneManager.instance.barHP_Enemy.anim, "Kill");
        TimeManager.instance.nowFlow.PlayAnim(anim, "BattleEnd_Die");
        EffectManager.instance.DestroyWithEffectIns();

        if (isPlayer)
        {
            if (GameSceneManager.instance.isStandard)
            {
                GameSceneManager.instance.gameOver_Standard.SetActive(true);

                // nameIndex 166, 167 and 168 pick pack sprites 0 to 2; any other value leaves the
                // sprite as it was.
                switch (preset.nameIndex)
                {
                    case 166:
                        GameSceneManager.instance.gameOverPack_Standard.sprite = GameSceneManager.instance.packSpriteList[0];
                        break;
                    case 167:
                        GameSceneManager.instance.gameOverPack_Standard.sprite = GameSceneManager.instance.packSpriteList[1];
                        break;
                    case 168:
                        GameSceneManager.instance.gameOverPack_Standard.sprite = GameSceneManager.instance.packSpriteList[2];
                        break;
                }

                // Standard mode clears every stored PlayerPrefs value and reloads, so the run
                // cannot continue.
                SaveLoadManager.instance.DeleteAll_PlayerPref();
                SaveLoadManager.instance.Load();
            }
            else if (SaveLoadManager.instance.isTraining)
            {
                GameSceneManager.instance.gameOver_Training.gameObject.SetActive(true);
            }
            else
            {
                GameSceneManager.instance.gameOver_Story.SetActive(true);
                GameSceneManager.instance.StatusSync_StoryGameOver();

                switch (preset.nameIndex)
                {
                    case 166:
                        GameSceneManager.instance.gameOverPack_Story.sprite = GameSceneManager.instance.packSpriteList[0];
                        break;
                    case 167:
                        GameSceneManager.instance.gameOverPack_Story.sprite = GameSceneManager.instance.packSpriteList[1];
                        break;
                    case 168:
                        GameSceneManager.instance.gameOverPack_Story.sprite = GameSceneManager.instance.packSpriteList[2];
                        break;
                }
                SaveLoadManager.instance.SaveStoryDie();
            }
        }
        else
        {
            // Enemy death on the boss node of a map with no next map counts as a clear.
            if (MapManager.instance.nowMap.nextMapIndex == -1 && MapManager.instance.nowNode.nodeNameEnum == NodeNameEnum.Node_1_Boss)
            {
                AchievementManager.instance.ClearCheck();
            }

            if (SaveLoadManager.instance.isTraining)
            {
                SaveLoadManager.instance.SetTraining(GameSceneManager.instance.trainingEdit.nowIndex);
                GameSceneManager.instance.ShowTrainingDone();

                GameSceneManager.instance.trainingEdit.HideTipLocked();
                GameSceneManager.instance.trainingEdit.SetCursorActive();
                TimeManager.instance.nowFlow.AddTask(MapManager.instance.Destroy_Stage);
            }
            else
            {
                TimeManager.instance.nowFlow.AddTask(Reward);
            }
        }

        TimeManager.instance.nowFlow.AddTask(ToNormalSpeed);
    }

    /// <summary>
    /// Queued last by Death, so normal speed returns only after the battle-end tasks before it.
    /// </summary>
    private void ToNormalSpeed()
    {
        StageSlowEffectController.instance.SetChildrenSpeed(false);
    }

    /// <summary>
    /// Wipes stored PlayerPrefs and reloads, switches music to the map and plays the ending
    /// cutscene. Reward queues it after the final boss.
    /// </summary>
    public void BackToMain()
    {
        SaveLoadManager.instance.DeleteAll_PlayerPref();
        SaveLoadManager.instance.Load();

        SoundManager.instance.ToMap();
        GameSceneManager.instance.InsCutScene_Ending();
    }

    /// <summary>
    /// After the final boss it waits 2 s and queues BackToMain. Otherwise it waits 2 s, except in
    /// standard mode at map level 0, then queues the card pack Sync.
    /// </summary>
    public void Reward()
    {
        if (MapManager.instance.nowMap.nextMapIndex == -1 && MapManager.instance.nowNode.nodeNameEnum == NodeNameEnum.Node_1_Boss)
        {
            TimeManager.instance.nowFlow.WaitFor(2f);
            TimeManager.instance.nowFlow.AddTask(BackToMain);
            return;
        }

        if (!GameSceneManager.instance.isStandard || MapManager.instance.nowMap.mapLevel != 0)
        {
            TimeManager.instance.nowFlow.WaitFor(2f);
        }

        TimeManager.instance.nowFlow.AddTask(GameSceneManager.instance.cardPack.Sync);
    }

    /// <summary>
    /// Applies a status to this character's signed counters. Charge and Waste change the casting
    /// card's cast count. Haste and Slow move the casting card's pending time task and its timeline
    /// block, but only for a non-virtual owner. Weak is ignored under isImmune_Weak, yet its
    /// trigger still fires. Conditions not listed do nothing.
    /// </summary>
    public void TakeStatus(ConditionNameEnum conditionEnum, int amount)
    {
        switch (conditionEnum)
        {
            case ConditionNameEnum.Charge:
                if (nowCastingCard != null)
                {
                    nowCastingCard.CastManyChange(amount);
                }

                charge_waste += amount;
                if (!isVirtual)
                {
                    characterInfo.InsEffect(EffectNameEnum.Effect_25_Charge, Card.EffectPosType.Center);
                }
                break;
            case ConditionNameEnum.Waste:
                if (nowCastingCard != null)
                {
                    nowCastingCard.CastManyChange(-amount);
                }
                charge_waste -= amount;
                if (!isVirtual)
                {
                    characterInfo.InsEffect(EffectNameEnum.Effect_24_Waste, Card.EffectPosType.Center);
                }
                break;
            case ConditionNameEnum.Haste:
                if (TimeManager.instance.timeTaskList.Exists(a => a.card == nowCastingCard) && !isVirtual)
                {
                    // Haste subtracts from timeAfter and Slow adds to it, so each point moves the
                    // task one unit earlier or later.
                    TimeManager.instance.timeTaskList.Find(a => a.card == nowCastingCard).timeAfter -= amount;

                    if (TimeManager.instance.timeline.secondBlockHelperList.Exists(a => a.card == nowCastingCard))
                    {
                        TimeManager.instance.timeline.secondBlockHelperList.Find(a => a.card == nowCastingCard).SetMoveLeft(amount);
                    }
                }
                haste_slow += amount;
                if (!isVirtual)
                {
                    characterInfo.InsEffect(EffectNameEnum.Effect_27_Haste, Card.EffectPosType.Center);
                }
                break;
            case ConditionNameEnum.Slow:
                if (TimeManager.instance.timeTaskList.Exists(a => a.card == nowCastingCard) && !isVirtual)
                {
                    TimeManager.instance.timeTaskList.Find(a => a.card == nowCastingCard).timeAfter += amount;

                    if (TimeManager.instance.timeline.secondBlockHelperList.Exists(a => a.card == nowCastingCard))
                    {
                        TimeManager.instance.timeline.secondBlockHelperList.Find(a => a.card == nowCastingCard).SetMoveRight(amount);
                    }
                }
                haste_slow -= amount;
                if (!isVirtual)
                {
                    characterInfo.InsEffect(EffectNameEnum.Effect_26_Slow, Card.EffectPosType.Center);
                }
                ConditionManager.instance.ActiveTrigger_Status(Status.StatusType.Slow, isPlayer, amount);
                break;
            case ConditionNameEnum.Strong:
                strong_weak += amount;
                if (!isVirtual)
                {
                    characterInfo.InsEffect(EffectNameEnum.Effect_29_Strong, Card.EffectPosType.Center);
                }
                break;
            case ConditionNameEnum.Weak:
                if (!isImmune_Weak)
                {
                    strong_weak -= amount;
                    if (!isVirtual)
                    {
                        characterInfo.InsEffect(EffectNameEnum.Effect_28_Weak, Card.EffectPosType.Center);
                    }
                }
                ConditionManager.instance.ActiveTrigger_Status(Status.StatusType.Weak, isPlayer, amount);
                break;
        }


    }

    /// <summary>
    /// Cards of one slot: cardList holds the active cards in play order and cardList_AllUsed holds
    /// the exhausted ones. The _Saved lists keep references for Save and Load.
    /// </summary>
    [System.Serializable]
    public class CardList_Slot
    {
        public Character owner;
        public List<Card> cardList;
        public List<Card> cardList_AllUsed;

        public List<Card> cardList_Saved;
        public List<Card> cardList_AllUsedSaved;

        public CardList_Slot(Character _owner)
        {
            owner = _owner;
            cardList = new List<Card>();
            cardList_AllUsed = new List<Card>();
            cardList_Saved = new List<Card>();
            cardList_AllUsedSaved = new List<Card>();
        }

        /// <summary>
        /// Resets the selection and AI-paid flags of every active card and its sub-cards. The card
        /// the owner is casting is skipped, so an in-progress cast keeps its selection.
        /// </summary>
        public void ClearSelectedSlot()
        {
            for (int i = 0; i < cardList.Count; i++)
            {
                if (owner.nowCastingCard != null && owner.nowCastingCard == cardList[i])
                {
                    continue;
                }

                cardList[i].selectInfo.Reset();
                cardList[i].isAIPaid = false;

                for (int t = 0; t < cardList[i].cardList.Count; t++)
                {
                    cardList[i].cardList[t].selectInfo.Reset();
                    cardList[i].cardList[t].isAIPaid = false;
                }
            }
        }

        public void SetIsUsedAll(bool toTrue)
        {
            for (int i = 0; i < cardList.Count; i++)
            {
                cardList[i].SetIsUsed(toTrue);
            }
            for (int i = 0; i < cardList_AllUsed.Count; i++)
            {
                cardList_AllUsed[i].SetIsUsed(toTrue);
            }
        }

        /// <summary>
        /// Active cards are always checked. Used cards are checked only when flagged isNeedCheck,
        /// and the flag is cleared afterwards so each flag leads to one check.
        /// </summary>
        public void CheckCardChange()
        {
            for (int i = 0; i < cardList.Count; i++)
            {
                cardList[i].CheckCardChange();
            }

            for (int i = 0; i < cardList_AllUsed.Count; i++)
            {
                if (!cardList_AllUsed[i].isNeedCheck)
                {
                    continue;
                }

                cardList_AllUsed[i].CheckCardChange();
                cardList_AllUsed[i].isNeedCheck = false;
            }
        }

        /// <summary>
        /// Moves a card from active to used and sets its remaining casts to 0. It ignores null
        /// cards, sub-cards and tier -1 cards. The card is added to the used list at most once,
        /// ExhaustAny fires unless the card is isForTrigger, and an ExhaustBonus card shows an
        /// effect on its owner.
        /// </summary>
        public void ExhaustCard(Card card)
        {
            if (card == null || card.isSub)
            {
                return;
            }

            if (card.tier == -1)
            {
                return;
            }

            card.castMany_Pure = 0;
            cardList.Remove(card);
            if (!cardList_AllUsed.Exists(a => a == card))
            {
                cardList_AllUsed.Add(card);
            }

            if (!card.isForTrigger)
            {
                ConditionManager.instance.ActiveTrigger_Card(TriggerEnum.ExhaustAny, card);
            }

            if (!card.owner.isVirtual)
            {
                if (card.CheckTag(CardTag.ExhaustBonus))
                {
                    card.owner.characterInfo.InsEffect(EffectNameEnum.Effect_60_CharacterExhausted, Card.EffectPosType.Center);
                }
            }
        }

        /// <summary>
        /// Snapshots both lists by reference after calling SaveAll on each card, so Load can
        /// restore card state as well as membership and order.
        /// </summary>
        public void Save()
        {
            cardList_Saved.Clear();
            cardList_AllUsedSaved.Clear();
            for (int i = 0; i < cardList.Count; i++)
            {
                cardList[i].SaveAll();
                cardList_Saved.Add(cardList[i]);
            }
            for (int i = 0; i < cardList_AllUsed.Count; i++)
            {
                cardList_AllUsed[i].SaveAll();
                cardList_AllUsedSaved.Add(cardList_AllUsed[i]);
            }
        }

        /// <summary>
        /// Rebuilds both lists from the snapshot, calling LoadAll on each card before it is
        /// re-added.
        /// </summary>
        public void Load()
        {
            cardList.Clear();
            cardList_AllUsed.Clear();

            for (int i = 0; i < cardList_Saved.Count; i++)
            {
                cardList_Saved[i].LoadAll();
                cardList.Add(cardList_Saved[i]);
            }
            for (int i = 0; i < cardList_AllUsedSaved.Count; i++)
            {
                cardList_AllUsedSaved[i].LoadAll();
                cardList_AllUsed.Add(cardList_AllUsedSaved[i]);
            }
        }
    }

    /// <summary>
    /// Only records the card data: no Card object is created until InsCards runs again. It also
    /// flags a new card for the UI and saves the card lists right away.
    /// </summary>
    public void AddCardData_Inventory(CardData _cardData)
    {
        cardDataList_Inventory.Add(_cardData);
        GameSceneManager.instance.isNewCard = true;
        GameSceneManager.instance.SetNewCardAnim();
        SaveLoadManager.instance.SaveCard();
    }
}
