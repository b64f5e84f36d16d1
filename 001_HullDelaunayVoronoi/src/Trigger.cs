/*
 * Base listener for battle events. Each virtual Message_ method is an empty hook for one event:
 * turn start or end, cast, exhaust, shield, status, hit, critical damage or time flow. Subclasses
 * override only what they need and usually compare the bool side argument with
 * card.owner.isPlayer.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using EnumList;

public class Trigger : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    public virtual void Message_TurnStart(bool _isPlayer)
    {

    }

    public virtual void Message_EnemyTurnStart(bool _isPlayer)
    {

    }

    public virtual void Message_TurnEnd(bool _isPlayer)
    {

    }

    public virtual void Message_EnemyTurnEnd(bool _isPlayer)
    {

    }

    public virtual void Message_Cast(bool _isPlayer)
    {

    }

    /// <summary>
    /// Receives the exhausted card itself rather than a side flag.
    /// </summary>
    public virtual void Message_Exhuast(Card _card)
    {

    }

    public virtual void Message_ShieldBroken(bool isPlayer)
    {

    }

    public virtual void Message_Status(Status.StatusType _type, bool _isPlayer, int _amount)
    {

    }

    

    public virtual void Message_TakeHit(bool isPlayer)
    {

    }

    public virtual void Message_CriticalDMG(bool isPlayer)
    {

    }

    public virtual void Message_Shield(bool _isPlayer, int _amount)
    {

    }

    public virtual void Message_TimeFlow()
    {

    }

    

}
