/*
 * Describes one selectable option. It holds a list of card tag strings that decide which cards
 * qualify, the index the option leads to, and a reward type string that the constructor maps to a
 * card effect. CheckAble tests a card against those tags through the condition registry, or tests
 * an empty slot when it is given null.
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

[System.Serializable]
public class Choice 
{
    public List<string> cardTagList;
    public int toIndex;

    public string rewardType;
    public CardEffectNameEnum cardEffect;

    /// <summary>
    /// Copies the tag array one element at a time, so later changes to the caller's array do not
    /// reach cardTagList. Only the exact strings Tier1 to Tier4 set cardEffect; any other reward
    /// type leaves the field at its default value.
    /// </summary>
    public Choice(string[] array,int _toIndex, string _rewardType)
    {
        cardTagList = new List<string>();
        for (int a = 0; a < array.Length; a++)
        {
            cardTagList.Add(array[a]);
        }
        toIndex = _toIndex;
        rewardType = _rewardType;

        switch (rewardType)
        {
            case "Tier1":
                cardEffect = CardEffectNameEnum.CardEffect_14_CardAvailableTier1;
                break;
            case "Tier2":
                cardEffect = CardEffectNameEnum.CardEffect_15_CardAvailableTier2;
                break;
            case "Tier3":
                cardEffect = CardEffectNameEnum.CardEffect_16_CardAvailableTier3;
                break;
            case "Tier4":
                cardEffect = CardEffectNameEnum.CardEffect_17_CardAvailableTier4;
                break;
            default: break;
        }
    }

    /// <summary>
    /// For a null card, the result is true only if some tag is the literal Null or Empty. For a
    /// real card, the result is true when at least one tag maps to a registered condition that
    /// accepts the card. An empty tag list gives false.
    /// </summary>
    public bool CheckAble(Card card)
    {
        

        if (card == null)
        {
            for(int a = 0; a < cardTagList.Count; a++)
            {
                if(cardTagList[a] == "Null")
                {
                    return true;
                }
                if (cardTagList[a] == "Empty")
                {
                    return true;
                }
            }
            return false;
        }

        bool value = false;
        for (int a = 0; a < cardTagList.Count; a++)
        {
            // A null lookup means the tag has no condition, so the tag is skipped instead of
            // failing the check.
            if(ConditionManager.instance.GetCondition_CardTag(cardTagList[a]) == null)
            {
                continue;
            }
            if(ConditionManager.instance.GetCondition_CardTag(cardTagList[a]).CheckCondition(card) == true)
            {
                value = true;
            }
        }

        return value;
    }
}
