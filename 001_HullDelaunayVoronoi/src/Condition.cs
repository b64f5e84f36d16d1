/*
 * Serves as a base component for conditions whose subclasses override the checks, text
 * specialization, event messages and Reset. The base versions return false, return the text
 * unchanged or do nothing. bool_Player and bool_Enemy hold one flag for each side, and Save and
 * Load copy them to and from the Saved fields.
 */
using UnityEngine;

public class Condition : MonoBehaviour
{
    public bool isTrigger;
    public bool isNoInfo;

    public int conditionIndex;
    public string conditionName;
    public string description;
    public int destination;

    public Sprite sprite;

    public bool bool_Player;
    public bool bool_Enemy;

    public bool bool_PlayerSaved;
    public bool bool_EnemySaved;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public virtual void AddTag(Card card)
    {

    }

    public virtual bool CheckCondition(Card card)
    {
        return false;
    }

    public virtual bool CheckCondition(bool isPlayer)
    {
        return false;
    }

    public virtual string Specialize(string text, bool isPlayer)
    {
        return text;
    }

    #region Save-Load

    /// <summary>
    /// Save takes a snapshot of both flags so that a later Load can restore them. Calling Load with
    /// no earlier Save restores whatever the Saved fields currently hold.
    /// </summary>
    public virtual void Save()
    {
        bool_PlayerSaved = bool_Player;
        bool_EnemySaved = bool_Enemy;
    }

    public virtual void Load()
    {
        bool_Player = bool_PlayerSaved;
        bool_Enemy = bool_EnemySaved;
    }

    #endregion

    #region Message

    public virtual void Message_Hurt(bool isPlayer)
    {

    }

    public virtual void Message_Healed(bool isPlayer)
    {

    }

    public virtual void Message_CriticalDMG(bool isPlayer)
    {

    }

    public virtual void Message_CriticalHeal(bool isPlayer)
    {

    }

    #endregion

    #region Reset

    public virtual void Reset(bool isPlayer)
    {

    }

    #endregion
}
