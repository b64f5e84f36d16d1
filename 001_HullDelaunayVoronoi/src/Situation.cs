/*
 * Base class for an event met at a map node. It holds the cards placed into slots, the helpers and
 * choices on offer, and three response hooks that subclasses override. By default those hooks call
 * the situation manager's default response with indexes 0 to 2. SelectLinkedNode filters the
 * current node's linked nodes through the required conditions and picks the first default node.
 * CheckClass and CheckTag test the card held in a given slot.
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Situation : MonoBehaviour
{
    public enum SituationAfterType { Battle}


    public SituationType type;

    public Map_Node nowNode;

    public List<Vector3> cardInfoPosList;
    public List<CardInfo> cardInfoList;

    public List<GameObject> situationHelperPrefabList;
    public List<Vector3> situationHelperPosList;
    public List<SituationHelper> situationHelperList;

    public EnemyNameEnum enemyNameEnum;
    public CardPackInfo cardPackInfo;


    public float percentage_1;
    public float percentage_2;

    public int WorkType;


    public List<Condition_Situation> needConditonList;
    public int selectedIndex;

    protected int targetIndex = -1;
    public List<Choice> choiceList;

    void Start()
    {

    }

    void Update()
    {
        
    }

    /// <summary>
    /// Walks the list backwards so that RemoveAt does not shift entries that are still unchecked; a
    /// node is removed on its first failed condition. The removals change nowNode.linkedNodeList in
    /// place. selectedIndex stays -1 when no remaining node is Node_0_Default.
    /// </summary>
    public void SelectLinkedNode()
    {
        nowNode.GetLinkedNodeList();
        selectedIndex = -1;
        for (int a = nowNode.linkedNodeList.Count-1; a > -1 ; a--)
        {
            for(int b=0; b < needConditonList.Count; b++)
            {
                // Conditions are checked against the linked node at index a.
                if (needConditonList[b].CheckCondition(nowNode.linkedNodeList[a]) == false)
                {
                    nowNode.linkedNodeList.RemoveAt(a);
                    break;
                }
            }
        }

        for (int a =0; a < nowNode.linkedNodeList.Count; a++)
        {
            if(nowNode.linkedNodeList[a].nodeNameEnum != NodeNameEnum.Node_0_Default)
            {
                continue;
            }

            selectedIndex = a;
            break;
        }
    }

    public virtual void BeforeWork() { }
    public virtual void Work_1() { SituationManager.instance.DefaultResponse(0); }
    public virtual void Work_2() { SituationManager.instance.DefaultResponse(1); }
    public virtual void Work_3() { SituationManager.instance.DefaultResponse(2); }
    public virtual void AfterWork() { }
    public virtual void Estimate() { }

    /// <summary>
    /// Only the first call takes effect; later calls are ignored while targetIndex is not -1.
    /// </summary>
    protected void SetTargetIndex(int index)
    {
        if(targetIndex == -1)
        {
            targetIndex = index;
        }
    }

    /// <summary>
    /// An empty slot counts as no match; otherwise the result is true when DownCast to T gives a
    /// non-null value.
    /// </summary>
    protected bool CheckClass<T>(int cardInfoIndex) where T : class
    {
        if(cardInfoList[cardInfoIndex].card == null)
        {
            return false;
        }
        if (cardInfoList[cardInfoIndex].card.DownCast<T>() != null)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// An empty slot gives false; otherwise the registered condition for the tag decides.
    /// </summary>
    protected bool CheckTag(Condition_CardTagNameEnum cardTag,int cardInfoIndex)
    {
        if (cardInfoList[cardInfoIndex].card == null)
        {
            return false;
        }
        if (ConditionManager.instance.GetCondition_CardTag(cardTag).CheckCondition(cardInfoList[cardInfoIndex].card))
        {
            return true;
        }

        return false;
    }

}
