/*
 * Spawns, places and tracks visual effects for one character, and lists its animator trigger
 * names. Both InsEffect overloads build a folder object under the first child the first time they
 * need it. They ask EffectManager for an effect instance and move it to the anchor that
 * effectPosList gives for the requested position type. They mirror it for non-players and record
 * its EffectInfo in effectInfoList, which DestroyEffect scans by index. AnimInfo cycles through
 * trigger names for each card type.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharacterInfo : MonoBehaviour
{
    public bool isPlayer;

    public List<string> availableList = new List<string>();
    public List<AnimInfo> animInfoList = new List<AnimInfo>();
    public Animator anim;
    public AnimatorControllerParameter[] tempArray;

    public List<EffectPosInfo> effectPosList = new List<EffectPosInfo>();
    public List<EffectInfo> effectInfoList = new List<EffectInfo>();
    /// <summary>
    /// Holds the most recently spawned effect and is overwritten by each InsEffect call.
    /// </summary>
    GameObject effectIns;
    public GameObject effectFolder;

    [System.Serializable]
    public class AnimInfo
    {
        public CardType cardType;
        public string specialType;
        public List<string> triggerList_Cast;
        public List<string> triggerList_Work;
        public int lastIndex;

        public string castAnimName;

        /// <summary>
        /// When isIncreaseCount is true, lastIndex advances and wraps to 0 at the last entry, so
        /// with three triggers successive calls return entries 1, 2, 0, 1. When it is false, the
        /// current entry is returned unchanged.
        /// </summary>
        public string GetTrigger_Cast(bool isIncreaseCount)
        {
            if (isIncreaseCount)
            {
                if (lastIndex >= triggerList_Cast.Count - 1)
                    lastIndex = 0;
                else
                    lastIndex++;
            }

            return triggerList_Cast[lastIndex];
        }

        /// <summary>
        /// Reads the same lastIndex as the cast trigger, so it returns the work trigger paired with
        /// the last cast. triggerList_Work needs at least as many entries as triggerList_Cast.
        /// </summary>
        public string GetTrigger_Work()
        {
            return triggerList_Work[lastIndex];
        }
    }

    [System.Serializable]
    public class EffectPosInfo
    {
        public Card.EffectPosType type;
        public GameObject target;
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void MakeList()
    {
        // Requires an Animator under this object. The list is cleared first so that repeated calls
        // do not duplicate names.
        anim = GetComponentInChildren<Animator>();

        availableList.Clear();
        tempArray = anim.parameters;
        for(int i = 0; i < tempArray.Length; ++i)
        {
            availableList.Add(tempArray[i].name);
        }
    }

    public void InsEffect(EffectNameEnum effectName, Card.EffectPosType posType)
    {
        // Stored effect indices are one below the enum value, so a member with value 3 matches
        // EffectInfo.index 2. DestroyEffect uses the same mapping.
        int index = (int)effectName - 1;

        // Allows one live instance per effect. A matching entry already flagged isDestroyNow does
        // not block a new spawn.
        if (effectInfoList.Exists(a => (a.index == index) && !a.isDestroyNow))
            return;

        if(effectFolder == null)
        {
            // The identity local transform makes spawned effects share the first child's space.
            effectFolder = new GameObject("EffectFolder");
            effectFolder.transform.SetParent(transform.GetChild(0).transform);
            effectFolder.transform.localPosition = Vector3.zero;
            effectFolder.transform.localRotation = Quaternion.Euler(Vector3.zero);
            effectFolder.transform.localScale = Vector3.one;
        }

        effectIns = EffectManager.instance.InsEffectRet(effectFolder, effectName);
        // effectPosList must hold an entry for posType, because Find returns null when none
        // matches.
        effectIns.transform.position = effectPosList.Find(a => a.type == posType).target.transform.position;
        if(isPlayer)
            effectIns.transform.localScale = Vector3.one;
        else
            effectIns.transform.localScale = new Vector3(-1, -1, -1);
        effectIns.transform.localRotation = Quaternion.Euler(Vector3.zero);

        // Setting owner links the EffectInfo back to this character. Adding it to effectInfoList
        // makes it reachable by DestroyEffect.
        effectIns.GetComponent<EffectInfo>().owner = this;

        effectInfoList.Add(effectIns.GetComponent<EffectInfo>());
    }

    public void InsEffect(Card card, Card.EffectPosType posType)
    {
        if (effectFolder == null)
        {
            effectFolder = new GameObject("EffectFolder");
            effectFolder.transform.SetParent(transform.GetChild(0).transform);
            effectFolder.transform.localPosition = Vector3.zero;
            effectFolder.transform.localRotation = Quaternion.Euler(Vector3.zero);
            effectFolder.transform.localScale = Vector3.one;
        }

        // Each effect-producing card first triggers the live instances of its effect and then
        // spawns a new one, so this overload replaces an effect rather than skipping it.
        switch (card.cardType)
        {
            case CardType.A1:
                DestroyEffect(EffectNameEnum.Effect_0_SlashNormal);
                effectIns = EffectManager.instance.InsEffectRet(effectFolder, EffectNameEnum.Effect_0_SlashNormal);
                break;
            case CardType.A2:
                DestroyEffect(EffectNameEnum.Effect_1_CannonNormal);
                effectIns = EffectManager.instance.InsEffectRet(effectFolder, EffectNameEnum.Effect_1_CannonNormal);
                break;
            case CardType.A3:
                DestroyEffect(EffectNameEnum.Effect_2_GunShotNormal);
                effectIns = EffectManager.instance.InsEffectRet(effectFolder, EffectNameEnum.Effect_2_GunShotNormal);
                break;
            case CardType.D1:
                DestroyEffect(EffectNameEnum.Effect_3_BarrierNormal);
                effectIns = EffectManager.instance.InsEffectRet(effectFolder, EffectNameEnum.Effect_3_BarrierNormal);
                break;
            case CardType.D2:
                DestroyEffect(EffectNameEnum.Effect_4_HealNormal);
                effectIns = EffectManager.instance.InsEffectRet(effectFolder, EffectNameEnum.Effect_4_HealNormal);
                break;
            case CardType.D3:
                // A D3 card whose passiveType is Player spawns nothing, and C cards never do.
                if (card.passiveType == Card.PassiveType.Player)
                    return;

                DestroyEffect(EffectNameEnum.Effect_5_DarkNormal);
                effectIns = EffectManager.instance.InsEffectRet(effectFolder, EffectNameEnum.Effect_5_DarkNormal);
                break;
            case CardType.C:
                return;
            default:
                break;
        }

        effectIns.transform.position = effectPosList.Find(a => a.type == posType).target.transform.position;
        if (isPlayer)
            effectIns.transform.localScale = Vector3.one;
        else
            effectIns.transform.localScale = new Vector3(-1, -1, -1);
        effectIns.transform.localRotation = Quaternion.Euler(Vector3.zero);

        effectIns.GetComponent<EffectInfo>().owner = this;

        effectInfoList.Add(effectIns.GetComponent<EffectInfo>());
    }

    public void DestroyEffect(EffectNameEnum effectName)
    {
        int index = (int)effectName - 1;

        if (!effectInfoList.Exists(a => a.index == index))
            return;

        // Every matching entry is triggered, including ones already flagged isDestroyNow. None is
        // removed from the list here.
        for (int i = 0; i < effectInfoList.Count; i++)
        {
            if(effectInfoList[i].index == index)
            {
                effectInfoList[i].SetTrigger();
            }
        }
    }

    public void DestroyEffects()
    {
        // Destroying the folder also destroys every effect parented under it. Afterwards the
        // folder compares equal to null, so the next InsEffect builds a new one.
        Destroy(effectFolder);
    }
}
