/*
 * Collects the condition components placed under scene folders, gives each one the index and
 * localized name of its matching sheet row, and answers name and description lookups from those
 * sheets. It also owns the per-side status and passive icon lists, builds their UI objects from
 * Resources prefabs and lays them out on a grid. Events are forwarded to registered triggers and
 * to the special conditions. Setting must run before any lookup, because it fills conditionList,
 * originalCondition and the index of each condition. Clear empties the icon and trigger lists and
 * resets the special conditions; triggerList_Saved is left as it is.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class ConditionManager : MonoBehaviour
{
    #region Variable

    /// <summary>
    /// Filled by Setting from all three condition folders. Lookups return the first entry whose
    /// conditionIndex or space-stripped name matches.
    /// </summary>
    public List<Condition> conditionList;
    /// <summary>
    /// Scratch array that Setting reuses for each folder in turn.
    /// </summary>
    Condition[] conditionArray;

    /// <summary>
    /// Filled by Setting, with each conditionName set to its GameObject name, so the
    /// GetCondition_CardTag overloads match on object names.
    /// </summary>
    public List<Condition_CardTag> cardTagList;
    Condition_CardTag[] cardTagArray;

    public GameObject conditionFolder;
    public GameObject conditionFolder_Trigger;
    public GameObject conditionFolder_Special;
    public GameObject cardTagFolder;

    // Each condition array
    public List<StatusInfo> statusInfoList_Player = new List<StatusInfo>();
    /// <summary>
    /// Enemy-side status icons in creation order; a list position decides the icon's grid slot in
    /// AddCondition.
    /// </summary>
    public List<StatusInfo> statusInfoList_Enemy = new List<StatusInfo>();

    // Each passive array
    public List<SecondBlockHelper> passiveInfoList_Player = new List<SecondBlockHelper>();
    /// <summary>
    /// Enemy-side passive icons; the order sets the layout in PassivePosSync, and InsertPassive can
    /// place an entry in front of an existing one.
    /// </summary>
    public List<SecondBlockHelper> passiveInfoList_Enemy = new List<SecondBlockHelper>();

    public GameObject statusInfoFolder_Player;
    public GameObject statusInfoFolder_Enemy;

    public Image statusInfoBackground_Player;
    public Image statusInfoBackground_Enemy;

    /// <summary>
    /// StatusInfoBackgroundSync indexes this list from 0 to 2, so it needs at least three sprites.
    /// </summary>
    public List<Sprite> statusInfoBackgroundList;

    public GameObject passiveFolder_Player;
    public GameObject passiveFolder_Enemy;

    GameObject statusInfoIns;
    StatusInfo statusInfo;
    GameObject passiveInfoIns;
    SecondBlockHelper secondBlockHelper_Passive;

    /// <summary>
    /// Grid sizes for both icon layouts: the column is count % xMany and the row is count / yMany.
    /// Neither may be zero, because integer division or modulo by zero throws.
    /// </summary>
    public int xMany;
    public int yMany;

    /// <summary>
    /// Shared result of GetConditionIndexList. Each call clears and refills this same list, so a
    /// list returned earlier changes too.
    /// </summary>
    public List<int> returnList = new List<int>(); // Container

    // Card for special condition
    public Card card_Player;
    /// <summary>
    /// GetCard hands out this card or card_Player after rebinding owner and enemy to the current
    /// game participants.
    /// </summary>
    public Card card_Enemy;

    /// <summary>
    /// Conditions from the special folder; they also stay in conditionList. They receive the
    /// Message_* and Reset calls.
    /// </summary>
    public List<Condition> specialConditionList;

    /// <summary>
    /// AddTrigger keeps each trigger in this list at most once.
    /// </summary>
    public List<Trigger> triggerList = new List<Trigger>();
    /// <summary>
    /// Save and Load copy entries between this list and triggerList, and each replaces the target
    /// list's entire contents.
    /// </summary>
    public List<Trigger> triggerList_Saved = new List<Trigger>(); // Saving container

    // Original info
    public ConditionSheet_Original originalCondition;
    /// <summary>
    /// Indexed by the integer value of the current language in Setting, so it needs one sheet per
    /// language value.
    /// </summary>
    public List<ConditionSheet_Original> originalConditionList;
    /// <summary>
    /// Its names, with spaces removed, are matched against GameObject names. Setting reads the
    /// localized name from the same row number j of originalCondition, so the rows of both sheets
    /// must line up.
    /// </summary>
    public ConditionSheet_Original originalCondition_Refrence;
    #endregion

    #region Method
    /// <summary>
    /// Only the first object to run Awake becomes the instance; later ones leave it unchanged.
    /// </summary>
    public static ConditionManager instance;

    private void Awake()
    {
        if(instance == null)
        {
            instance = this;
        }    
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Copies the current trigger references into the saved list so that Load can bring back this
    /// set later.
    /// </summary>
    public void Save()
    {
        triggerList_Saved.Clear();

        for(int i = 0; i < triggerList.Count; i++)
        {
            triggerList_Saved.Add(triggerList[i]);
        }
    }

    /// <summary>
    /// Replaces the live trigger list with the saved copy; triggers added since Save are dropped.
    /// </summary>
    public void Load()
    {
        triggerList.Clear();

        for(int i = 0; i < triggerList_Saved.Count; i++)
        {
            triggerList.Add(triggerList_Saved[i]);
        }
    }

    /// <summary>
    /// Each call appends to conditionList, specialConditionList and cardTagList without clearing
    /// them first.
    /// </summary>
    public void Setting()
    {
        // The language enum's integer value must be a valid index into originalConditionList.
        originalCondition = originalConditionList[(int)SaveLoadManager.instance.language];

        // GetComponentsInChildren also includes a Condition on the folder object itself and on
        // deeper descendants, but it skips inactive ones by default.
        conditionArray = conditionFolder.gameObject.GetComponentsInChildren<Condition>();

        for (int i = 0; i < conditionArray.Length; i++)
        {
            conditionList.Add(conditionArray[i]);

            // The reference name is matched with its spaces removed, so a row named "Critical
            // Heal" matches an object named "CriticalHeal". If several rows match, the last one
            // wins. If none match, conditionIndex keeps its inspector value.
            for (int j = 0; j < originalCondition_Refrence.dataArray.Length; j++)
                if (originalCondition_Refrence.dataArray[j].Conditionname.Replace(" ", string.Empty) == conditionArray[i].gameObject.name)
                {
                    conditionArray[i].conditionIndex = originalCondition_Refrence.dataArray[j].Index;
                    conditionArray[i].conditionName = originalCondition.dataArray[j].Conditionname;

                }
                else
                {

                }
        }

        // 트리거 컨디션에서도
        conditionArray = conditionFolder_Trigger.gameObject.GetComponentsInChildren<Condition>();

        // Same matching as above, for the trigger folder.
        for (int i = 0; i < conditionArray.Length; i++)
        {
            conditionList.Add(conditionArray[i]);

            for (int j = 0; j < originalCondition_Refrence.dataArray.Length; j++)
                if (originalCondition_Refrence.dataArray[j].Conditionname.Replace(" ", string.Empty) == conditionArray[i].gameObject.name)
                {
                    conditionArray[i].conditionIndex = originalCondition_Refrence.dataArray[j].Index;
                    conditionArray[i].conditionName = originalCondition.dataArray[j].Conditionname;

                }
                else
                {

                }
        }

        // 스페셜 컨디션에서도
        conditionArray = conditionFolder_Special.gameObject.GetComponentsInChildren<Condition>();

        // Same matching for the special folder. These conditions also go into
        // specialConditionList, so they receive the Message_* and Reset calls.
        for (int i = 0; i < conditionArray.Length; i++)
        {
            conditionList.Add(conditionArray[i]);
            specialConditionList.Add(conditionArray[i]);

            for (int j = 0; j < originalCondition_Refrence.dataArray.Length; j++)
                if (originalCondition_Refrence.dataArray[j].Conditionname.Replace(" ", string.Empty) == conditionArray[i].gameObject.name)
                {
                    conditionArray[i].conditionIndex = originalCondition_Refrence.dataArray[j].Index;
                    conditionArray[i].conditionName = originalCondition.dataArray[j].Conditionname;

                }
                else
                {

                }
        }

        // Card tags get no sheet lookup; their name is the object name exactly as written.
        cardTagArray = cardTagFolder.gameObject.GetComponentsInChildren<Condition_CardTag>();

        for (int i = 0; i < cardTagArray.Length; i++)
        {
            cardTagList.Add(cardTagArray[i]);
            cardTagArray[i].conditionName = cardTagArray[i].name;
        }
    }

    /// <summary>
    /// Returns the localized name. If a registered condition has this index, the name first passes
    /// through that condition's Specialize for the given side.
    /// </summary>
    public string GetConditionName(int index, bool isPlayer)
    {
        // Guards only the upper bound, so an index equal to or past the sheet length yields an
        // empty string. A negative index is not checked.
        if (index >= originalCondition.dataArray.Length)
        {
            Debug.Log("Condition Overflow");

            return string.Empty;
        }

        // Exists and then Find each scan the list, and both pick the first condition with this
        // index.
        if (conditionList.Exists(
            delegate (Condition a) {
                return a.conditionIndex == index;
            }))
        {
            return
            conditionList.Find(
            delegate (Condition a) {
                return a.conditionIndex == index;
            }
            ).Specialize(originalCondition.dataArray[index].Conditionname, isPlayer);
        }
        else
        {
            return originalCondition.dataArray[index].Conditionname;
        }
    }

    /// <summary>
    /// Same flow as GetConditionName, with no range check on index. isLeftside picks the left or
    /// the right description column.
    /// </summary>
    public string GetDescription(int index, bool isPlayer, bool isLeftside = true)
    {
        if (conditionList.Exists(
            delegate (Condition a) {
                return a.conditionIndex == index;
            }))
        {
            if (isLeftside)
            {
                return
                conditionList.Find(
                delegate (Condition a) {
                    return a.conditionIndex == index;
                }
                ).Specialize(originalCondition.dataArray[index].Descriptionleftside, isPlayer);
            }
            else
            {
                return
                conditionList.Find(
                delegate (Condition a) {
                    return a.conditionIndex == index;
                }
                ).Specialize(originalCondition.dataArray[index].Descriptionrightside, isPlayer);
            }
        }
        else
        {
            if (isLeftside)
            {
                return originalCondition.dataArray[index].Descriptionleftside;
            }
            else
            {
                return originalCondition.dataArray[index].Descriptionrightside;
            }
        }
    }


    // 문자열 속 컨디션 파악하기
    public List<int> GetConditionIndexList(string text)
    {
        // Reuses the shared returnList, so the caller's previous result is wiped.
        returnList.Clear();

        for(int i = 0; i < originalCondition.dataArray.Length; i++)
        {
            // Skips empty names, because Contains with an empty string is true for any text.
            if(originalCondition.dataArray[i].Conditionname != string.Empty)
            {
                // Plain substring match: if one row's name lies inside another row's name, text
                // that contains the longer name returns both indices. Results come in row order,
                // not in the order they appear in the text.
                if(text.Contains(originalCondition.dataArray[i].Conditionname))
                {
                    returnList.Add(i);
                }
            }
        }

        return returnList;
    }

    public string CardTagToConditionName(CardTag cardTag)
    {
        switch (cardTag)
        {
            case CardTag.Instant:
                return originalCondition.dataArray[63].Conditionname;

            case CardTag.IgnoreSeal:
                return originalCondition.dataArray[58].Conditionname;

            default:
                break;
        }

        // Tags other than the two handled above map to an empty string.
        return string.Empty;
    }

    /// <summary>
    /// Returns the same shared card every time, after binding owner and enemy from
    /// GameSceneManager. A caller still holding it sees the new binding.
    /// </summary>
    public Card GetCard(bool isPlayer)
    {
        if (isPlayer)
        {
            card_Player.owner = GameSceneManager.instance.player;
            card_Player.enemy = GameSceneManager.instance.enemy;
            return card_Player;
        }
        else
        {
            card_Enemy.owner = GameSceneManager.instance.enemy;
            card_Enemy.enemy = GameSceneManager.instance.player;

            return card_Enemy;

        }
    }

    #region Card tag condition
    /// <summary>
    /// Compares the enum member name with the object name, so the two must be spelled the same.
    /// Returns null if none match.
    /// </summary>
    public Condition_CardTag GetCondition_CardTag(Condition_CardTagNameEnum cardTag)
    {
        return
        cardTagList.Find(
        delegate (Condition_CardTag a) {
            return a.conditionName == cardTag.ToString();
        }
        );
    }

    /// <summary>
    /// Exact, case-sensitive match; returns null if none match.
    /// </summary>
    public Condition_CardTag GetCondition_CardTag(string cardTag)
    {
        return
        cardTagList.Find(
        delegate (Condition_CardTag a) {
            return a.conditionName == cardTag;});
    }
    #endregion

    /// <summary>
    /// Strips spaces only from the stored localized name, not from the argument. A conditionName
    /// whose sheet row has spaces needs the argument without spaces. Returns null if none match.
    /// </summary>
    public Condition GetCondition(string conditionName)
    {
        return
            conditionList.Find(
            delegate (Condition a) {
                return a.conditionName.Replace(" ", string.Empty) == conditionName;
            });
    }
    #endregion

    #region Status condition Method
    /// <summary>
    /// Chooses a background by icon count: with 0 icons, (0-1)/5 truncates to 0; 1 to 5 icons give
    /// 0; 6 to 10 give 1; 11 or more are clamped to 2.
    /// </summary>
    private void StatusInfoBackgroundSync()
    {
        statusInfoBackground_Player.sprite = statusInfoBackgroundList[Mathf.Max(0, Mathf.Min(2, (statusInfoList_Player.Count - 1) / 5))];
        statusInfoBackground_Enemy.sprite = statusInfoBackgroundList[Mathf.Max(0, Mathf.Min(2, (statusInfoList_Enemy.Count - 1) / 5))];
    }

    /// <summary>
    /// Adds a status icon for a condition on one side. Nothing happens outside the "Game" scene,
    /// for conditions flagged isNoInfo, or when that side already shows an icon for this condition.
    /// </summary>
    public void AddCondition(Condition condition, bool isPlayer)
    {
        if (SceneManager.GetActiveScene().name != "Game")
        {
            return;
        }

        if(condition.isNoInfo)
        {
            return;
        }

        if (isPlayer)
        {
            if(statusInfoList_Player.FindIndex(
                delegate(StatusInfo a) {
                    return a.targetCondition == condition;
                }) != -1)
            {
                return;
            }
        }
        else
        {
            if(statusInfoList_Enemy.FindIndex(
                delegate(StatusInfo a) {
                    return a.targetCondition == condition;
                }) != -1)
            {
                return;
            }
        }

        // The prefab is loaded from a Resources path, so it must exist under Resources/Prefabs.
        statusInfoIns = Instantiate(Resources.Load("Prefabs/StatusInfo") as GameObject);
        statusInfo = statusInfoIns.GetComponent<StatusInfo>();

        statusInfo.targetCondition = condition;

        if(isPlayer)
        {
            statusInfoIns.transform.SetParent(statusInfoFolder_Player.transform);

            // The slot comes from the count before adding, and rows go upward. With xMany = yMany
            // = 5 and 7 icons already, x = -170 + 85*2 = 0 and y = -85 + 85*1 = 0.
            statusInfoIns.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-170 + (85 * (statusInfoList_Player.Count % xMany)), -85 + (85 * (statusInfoList_Player.Count / yMany)), 0);
            statusInfo.isPlayer = true;
            statusInfoList_Player.Add(statusInfo);
        }
        else
        {
            statusInfoIns.transform.SetParent(statusInfoFolder_Enemy.transform);

            statusInfoIns.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-170 + (85 * (statusInfoList_Enemy.Count % xMany)), -85 + (85 * (statusInfoList_Enemy.Count / yMany)), 0);
            statusInfo.isPlayer = false;
            statusInfoList_Enemy.Add(statusInfo);
        }

        // SetParent keeps the world transform by default, which can change the local scale, so the
        // scale is set back to one afterwards.
        statusInfoIns.transform.localScale = Vector3.one;

        // Runs after targetCondition and isPlayer are assigned, so that Setting can use them.
        statusInfo.Setting(isPlayer);

        // The list just grew, so the background can move to the next size.
        StatusInfoBackgroundSync();
    }
    #endregion

    // Passive Method
    #region Passive Method

    public void AddPassive(Card card, CardInfo cardInfo)
    {
        /* 패시베이브 추가하는 함수
          카드를 턴에 매칭시키기
          owner에 따라 다르게 적용
        */

        // 맨 처음 새로 증식해서 넣었을 때만 해주기
        // 그렇지 않으면, 중복해서 추가해주게 됨

        if (card.owner.isVirtual)
        {
            // Owners flagged virtual never get passive icons.
            return;
        }

        if (card.owner.isPlayer)
        {
            // A card gets at most one passive icon per side.
            if (passiveInfoList_Player.Exists(
                delegate (SecondBlockHelper a) {
                    return a.card == card;
                }))
            {
                return;
            }
        }
        else
        {
            if (passiveInfoList_Enemy.Exists(
                delegate (SecondBlockHelper a) {
                    return a.card == card;
                }))
            {
                return;
            }
        }

        passiveInfoIns = Instantiate(Resources.Load("Prefabs/PassiveInfo") as GameObject);
        passiveInfoIns.transform.localScale = Vector3.one;


        secondBlockHelper_Passive = passiveInfoIns.GetComponent<SecondBlockHelper>();

        // cardInfo may be null. RemovePassive later checks cardInfo_From before it plays the
        // out-line effect.
        secondBlockHelper_Passive.cardInfo_From = cardInfo;

        secondBlockHelper_Passive.Setting();

        secondBlockHelper_Passive.cardInfo.isDownHelper = true;

        // Enemy icons get a different targetVec3 on their card helper.
        if(!card.owner.isPlayer)
        {
            secondBlockHelper_Passive.cardInfo.cardHelper.targetVec3 = new Vector3(-225, 200, 0);
        }    

        secondBlockHelper_Passive.card = card;

        secondBlockHelper_Passive.anim.SetTrigger("Initialize");

        secondBlockHelper_Passive.Sync();

        if (card.owner.isPlayer)
        {
            passiveInfoIns.transform.SetParent(passiveFolder_Player.transform);

            // Passive rows go downward, with a -15 offset. With xMany = yMany = 5 and 6 icons, the
            // slot is (-85, 85 - 85 - 15) = (-85, -15), the same slot that PassivePosSync computes
            // from its base of 70.
            passiveInfoIns.GetComponent<RectTransform>().anchoredPosition3D 
                = new Vector3(-170 + (85 * (passiveInfoList_Player.Count % xMany)), 85 - (85 * (passiveInfoList_Player.Count / yMany)), 0) + new Vector3(0, -15, 0);
            

            passiveInfoList_Player.Add(secondBlockHelper_Passive);
        }
        else
        {
            passiveInfoIns.transform.SetParent(passiveFolder_Enemy.transform);

            passiveInfoIns.GetComponent<RectTransform>().anchoredPosition3D
               = new Vector3(-170 + (85 * (passiveInfoList_Enemy.Count % xMany)), 85 - (85 * (passiveInfoList_Enemy.Count / yMany)), 0) + new Vector3(0, -15, 0);


            passiveInfoList_Enemy.Add(secondBlockHelper_Passive);
        }

        passiveInfoIns.transform.localScale = Vector3.one;

        // Auto-tagged cards hide the frame and add the effect for the owner's side. A card with
        // both the Auto and the Virus tag gets both effects.
        if (card.CheckTag(CardTag.Auto))
        {
            secondBlockHelper_Passive.frame.gameObject.SetActive(false);
            if (card.owner.isPlayer)
            {
                EffectManager.instance.InsEffect(secondBlockHelper_Passive.effectFolder, EffectNameEnum.Effect_19_PassiveInfoPlayerAuto);
            }
            else
            {
                EffectManager.instance.InsEffect(secondBlockHelper_Passive.effectFolder, EffectNameEnum.Effect_20_PassiveInfoEnemyAuto);
            }
        }

        if (card.CheckTag(CardTag.Virus))
        {
            secondBlockHelper_Passive.frame.gameObject.SetActive(false);

            EffectManager.instance.InsEffect(secondBlockHelper_Passive.effectFolder, EffectNameEnum.Effect_21_PassiveInfoVirus);
        }

        // The fly-in line effect plays only for the player's passives that come from a card view.
        if (card.owner.isPlayer && cardInfo != null)
            EffectManager.instance.BezierEffect(secondBlockHelper_Passive.cardInfo_From.gameObject, passiveInfoIns, EffectNameEnum.Effect_59_PassiveInLineEffect);
        else
        {

        }
    }

    // 바이러스 증식시 해당 바이러스 패시브 앞으로 가져오기
    public void InsertPassive(Card fromCard, Card toCard)
    {
        // Stays -1 if fromCard has no icon on its own side.
        int xIndex = -1;

        if(fromCard.owner.isPlayer)
        {
            xIndex = passiveInfoList_Player.FindIndex(
                delegate (SecondBlockHelper a) {
                    return a.card == fromCard;
                });
        }
        else
        {
            xIndex = passiveInfoList_Enemy.FindIndex(
                delegate (SecondBlockHelper a) {
                    return a.card == fromCard;
                });
        }

        passiveInfoIns = Instantiate(Resources.Load("Prefabs/PassiveInfo") as GameObject);
        passiveInfoIns.transform.localScale = Vector3.one;

        secondBlockHelper_Passive = passiveInfoIns.GetComponent<SecondBlockHelper>();

        // cardInfo_From is never set here, so when these icons are removed, no out-line effect
        // plays for them.
        secondBlockHelper_Passive.Setting();

        if (!toCard.owner.isPlayer)
        {
            secondBlockHelper_Passive.cardInfo.cardHelper.targetVec3 = new Vector3(-225, 200, 0);
        }

        secondBlockHelper_Passive.card = toCard;

        secondBlockHelper_Passive.anim.SetTrigger("Initialize");

        secondBlockHelper_Passive.Sync();

        if (toCard.owner.isPlayer)
        {
            passiveInfoIns.transform.SetParent(passiveFolder_Player.transform);

            // Takes fromCard's slot from xIndex. No PassivePosSync runs here, so the shifted icons
            // keep their old positions until the next sync.
            passiveInfoIns.GetComponent<RectTransform>().anchoredPosition3D
                = new Vector3(-170 + (85 * (xIndex % xMany)), 85 - (85 * (xIndex / yMany)), 0) + new Vector3(0, -15, 0);

            // The index is searched in toCard's side list, so fromCard must already have an icon
            // there, or Insert gets -1 and throws. The new icon goes in front of fromCard's icon.
            passiveInfoList_Player.Insert(
                passiveInfoList_Player.FindIndex(delegate (SecondBlockHelper a) {
                    return a.card == fromCard;
                }), secondBlockHelper_Passive);
        }
        else
        {
            passiveInfoIns.transform.SetParent(passiveFolder_Enemy.transform);

            passiveInfoIns.GetComponent<RectTransform>().anchoredPosition3D
                = new Vector3(-170 + (85 * (xIndex % xMany)), 85 - (85 * (xIndex / yMany)), 0) + new Vector3(0, -15, 0);

            passiveInfoList_Enemy.Insert(
                passiveInfoList_Enemy.FindIndex(delegate (SecondBlockHelper a) {
                    return a.card == fromCard;
                }), secondBlockHelper_Passive);
        }

        passiveInfoIns.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Removes the card's passive icon on its owner's side, then lays out both sides again. Virtual
    /// owners return at once.
    /// </summary>
    public void RemovePassive(Card card)
    {
        if (card.owner.isVirtual)
        {
            return;
        }

        int xIndex = -1;

        if (card.owner.isPlayer)
        {
            xIndex = passiveInfoList_Player.FindIndex(
                delegate (SecondBlockHelper a) {
                    return a.card == card;
                });
            

            if (xIndex != -1)
            {
                // The out-line effect plays only for player icons created with a card view.
                if (passiveInfoList_Player[xIndex].cardInfo_From != null)
                    EffectManager.instance.BezierEffect(passiveInfoList_Player[xIndex].gameObject, passiveInfoList_Player[xIndex].cardInfo_From.gameObject, EffectNameEnum.Effect_63_PassiveOutLineEffect);
                
                // The player icon is destroyed half a second later but leaves the list at once, so
                // the re-layout below ignores it. Enemy icons are destroyed straight away.
                Destroy(passiveInfoList_Player[xIndex].gameObject, 0.5f);

                passiveInfoList_Player.RemoveAt(xIndex);
            }
        }
        else
        {
            xIndex = passiveInfoList_Enemy.FindIndex(
                delegate (SecondBlockHelper a) {
                    return a.card == card;
                });

            if (xIndex != -1)
            {
                Destroy(passiveInfoList_Enemy[xIndex].gameObject);
                passiveInfoList_Enemy.RemoveAt(xIndex);
            }
        }

        // Runs even if the card had no icon.
        PassivePosSync();
    }

    /// <summary>
    /// Sends each icon to the slot for its list position through SetMove, with rows going downward.
    /// For example, index 6 with xMany = yMany = 5 gives (-85, -15).
    /// </summary>
    private void PassivePosSync()
    {
        for (int i = 0; i < passiveInfoList_Player.Count; i++)
        {
            passiveInfoList_Player[i].SetMove(new Vector3(-170 + (85 * (i % xMany)), 70 - (85 * (i / yMany)), 0));
        }

        for (int i = 0; i < passiveInfoList_Enemy.Count; i++)
        {
            passiveInfoList_Enemy[i].SetMove(new Vector3(-170 + (85 * (i % xMany)), 70 - (85 * (i / yMany)), 0));
        }
    }

    /// <summary>
    /// Refreshes the text of every icon that belongs to this card, on both sides.
    /// </summary>
    public void PassiveSync(Card card)
    {
        /* 수치 변환이 되었을 때
            패시브 인포창의 수치도 바꿔줌
        */

        for (int i = 0; i < passiveInfoList_Player.Count; i++)
        {
            if (passiveInfoList_Player[i].card == card)
            {
                passiveInfoList_Player[i].TextSync();
            }
        }

        for (int i = 0; i < passiveInfoList_Enemy.Count; i++)
        {
            if (passiveInfoList_Enemy[i].card == card)
            {
                passiveInfoList_Enemy[i].TextSync();
            }
        }
    }
    #endregion

    /// <summary>
    /// Destroy takes effect at the end of the frame, so the lists are emptied separately after the
    /// loops. Saved triggers are kept.
    /// </summary>
    public void Clear()
    {
        #region Trigger clear
        triggerList.Clear();
        #endregion

        #region Status clear
        for (int i = statusInfoList_Player.Count - 1; i > -1; i--)
        {
            // Status icons get their own Clear call before their objects are destroyed; passive
            // icons do not.
            statusInfoList_Player[i].Clear();
            Destroy(statusInfoList_Player[i].gameObject);
        }
        for (int i = statusInfoList_Enemy.Count - 1; i > -1; i--)
        {
            statusInfoList_Enemy[i].Clear();
            Destroy(statusInfoList_Enemy[i].gameObject);
        }
        #endregion

        #region Passive clear
        for (int i = passiveInfoList_Player.Count - 1; i > -1; i--)
        {
            Destroy(passiveInfoList_Player[i].gameObject);
        }
        for (int i = passiveInfoList_Enemy.Count - 1; i > -1; i--)
        {
            Destroy(passiveInfoList_Enemy[i].gameObject);
        }
        #endregion

        statusInfoList_Player.Clear();
        statusInfoList_Enemy.Clear();

        passiveInfoList_Player.Clear();
        passiveInfoList_Enemy.Clear();

        // Lowers both sides' flags on every special condition.
        ConditionReset();
    }

    /// <summary>
    /// Calls Setting again on every existing status icon, with the side taken from the list it is
    /// in.
    /// </summary>
    public void ConditionSetting()
    {
        for (int i = 0; i < statusInfoList_Player.Count; i++)
        {
            statusInfoList_Player[i].Setting(true);
        }
        for (int i = 0; i < statusInfoList_Enemy.Count; i++)
        {
            statusInfoList_Enemy[i].Setting(false);
        }
    }

    public void ConditionReset()
    {
        for(int i = 0; i < specialConditionList.Count; i++)
        {
            specialConditionList[i].Reset(true);
            specialConditionList[i].Reset(false);
        }
    }

    /// <summary>
    /// Registers a trigger once; a trigger already in the list, compared by ==, is ignored.
    /// </summary>
    public void AddTrigger(Trigger trigger)
    {
        if(triggerList.Exists(
            delegate(Trigger a) {
                return a == trigger;
            })
            )
        {
            return;
        }

        triggerList.Add(trigger);
    }

    public void RemoveTrigger(Trigger trigger)
    {
        // Does nothing if the trigger is not in the list.
        triggerList.Remove(trigger);
    }

    /// <summary>
    /// Forwards a heal or damage event to every special condition. For CriticalHurt the side is
    /// flipped, so the critical-damage message goes to the other side.
    /// </summary>
    public void ActiveCondition_Player(ConditionNameEnum condition, bool isPlayer)
    {
        switch (condition)
        {
            // healed가 True인 시점 = 현재 카드를 시전 중
            case ConditionNameEnum.Healed:
                for (int i = specialConditionList.Count - 1; i > -1; i--)
                {
                    specialConditionList[i].Message_Healed(isPlayer);
                }
                break;
            case ConditionNameEnum.Hurt:
                for (int i = specialConditionList.Count - 1; i > -1; i--)
                {
                    specialConditionList[i].Message_Hurt(isPlayer);
                }
                break;
            case ConditionNameEnum.CriticalHeal:
                for (int i = specialConditionList.Count - 1; i > -1; i--)
                {
                    specialConditionList[i].Message_CriticalHeal(isPlayer);
                }
                break;
            case ConditionNameEnum.CriticalHurt:
                for (int i = specialConditionList.Count - 1; i > -1; i--)
                {
                    specialConditionList[i].Message_CriticalDMG(!isPlayer);
                }
                break;
            default:
                break;
        }
    }

    // 트리거 컨디션 발동
    public void ActiveTrigger(TriggerEnum triggerEnum)
    {
        switch (triggerEnum)
        {
            // Iterates backward. The Count check skips indices that are gone after a handler
            // removed triggers: with 5 triggers, if the one at index 4 removes two, index 3 is
            // skipped because Count is 3, and index 2 still runs.
            case TriggerEnum.TimeFlow:
                for(int i = triggerList.Count - 1; i > -1; i--)
                {
                    if(triggerList.Count <= i)
                    {
                        continue;
                    }    

                    triggerList[i].Message_TimeFlow();
                }
                break;
            default:
                break;
        }
    }

    public void ActiveTrigger_Player(TriggerEnum triggerEnum, bool isPlayer)
    {
        switch (triggerEnum)
        {
            case TriggerEnum.ShieldBroken:
                for (int i = triggerList.Count - 1; i > -1; i--)
                {
                    if(triggerList.Count <= i)
                    {
                        continue;
                    }    

                    triggerList[i].Message_ShieldBroken(isPlayer);
                }
                break;
            case TriggerEnum.CastAny:
                for (int i = triggerList.Count - 1; i > -1; i--)
                {
                    if (triggerList.Count <= i)
                    {
                        continue;
                    }

                    triggerList[i].Message_Cast(isPlayer);
                }
                break;
            // Resets the special conditions' flags for this side first. Then every trigger gets
            // TurnStart before any trigger gets EnemyTurnStart.
            case TriggerEnum.Turn_PStart:
                for (int i = 0; i < specialConditionList.Count; i++)
                {
                    specialConditionList[i].Reset(isPlayer);
                }

                for (int i = triggerList.Count - 1; i > -1; i--)
                {
                    if (triggerList.Count <= i)
                    {
                        continue;
                    }

                    triggerList[i].Message_TurnStart(isPlayer);
                }
                for (int i = triggerList.Count - 1; i > -1; i--)
                {
                    if (triggerList.Count <= i)
                    {
                        continue;
                    }

                    triggerList[i].Message_EnemyTurnStart(isPlayer);
                }
                break;
            // Every trigger gets TurnEnd before any gets EnemyTurnEnd, using the same backward,
            // removal-tolerant loop.
            case TriggerEnum.Turn_PEnd:
                for (int i = triggerList.Count - 1; i > -1; i--)
                {
                    if (triggerList.Count <= i)
                    {
                        continue;
                    }

                    triggerList[i].Message_TurnEnd(isPlayer);
                }
                for (int i = triggerList.Count - 1; i > -1; i--)
                {
                    if (triggerList.Count <= i)
                    {
                        continue;
                    }

                    triggerList[i].Message_EnemyTurnEnd(isPlayer);
                }
                break;
            case TriggerEnum.TakeHit:
                for (int i = triggerList.Count - 1; i > -1; i--)
                {
                    if (triggerList.Count <= i)
                    {
                        continue;
                    }

                    triggerList[i].Message_TakeHit(isPlayer);
                }
                break;
            case TriggerEnum.CriticalDMG:
                for (int i = triggerList.Count - 1; i > -1; i--)
                {
                    if (triggerList.Count <= i)
                    {
                        continue;
                    }

                    triggerList[i].Message_CriticalDMG(isPlayer);
                }
                break;
            default:
                break;
        }
    }

    public void ActiveTrigger_Card(TriggerEnum triggerEnum, Card _card)
    {
        // 트리거 효과를 적용시켜줌
        switch (triggerEnum)
        {
            case TriggerEnum.ExhaustAny:
                for (int i = triggerList.Count - 1; i > -1; i--)
                {
                    if (triggerList.Count <= i)
                    {
                        continue;
                    }

                    triggerList[i].Message_Exhuast(_card);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Forwards a status change to every trigger with the same backward loop and no event filter.
    /// </summary>
    public void ActiveTrigger_Status(Status.StatusType _type, bool _isPlayer, int _amount)
    {
        for (int i = triggerList.Count - 1; i > -1; i--)
        {
            if (triggerList.Count <= i)
            {
                continue;
            }

            triggerList[i].Message_Status(_type, _isPlayer, _amount);
        }
    }

    /// <summary>
    /// Forwards a shield amount to every trigger in the same way.
    /// </summary>
    public void ActiveTrigger_Shield(bool _isPlayer, int _amount)
    {
        for (int i = triggerList.Count - 1; i > -1; i--)
        {
            if (triggerList.Count <= i)
            {
                continue;
            }

            triggerList[i].Message_Shield(_isPlayer, _amount);
        }
    }
}
