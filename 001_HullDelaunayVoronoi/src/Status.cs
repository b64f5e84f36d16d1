/*
 * Applies a status to the owner, the enemy or both in AfterWork, after the base AfterWork runs.
 * StatusType lists the six statuses, which the other status cards use as opposite pairs:
 * Waste/Charge, Slow/Haste and Weak/Strong. Each chosen side receives amount of the matching
 * ConditionNameEnum through TakeStatus. Afterwards the status bars are synced in every case, and
 * the slots only when the owner is not virtual.
 */
using UnityEngine;
public class Status : Card
{
    /// <summary>
    /// The other status cards map each value to a sign of charge_waste, haste_slow or strong_weak.
    /// </summary>
    public enum StatusType
    {
        Waste,
        Charge,
        Slow,
        Haste,
        Weak,
        Strong
    }

    public bool toOwner;
    public bool toTarget;

    public StatusType statusType;
    public Status()
    {
    }

    void Start()
    {

    }

    void Update()
    {

    }

    public override void AfterWork()
    {
        base.AfterWork();
        // toOwner and toTarget are independent, so with both set the same amount goes to each side
        // (for example, Slow 2 to owner and enemy).
        switch (statusType)
        {
            case StatusType.Waste:
                if (toOwner)
                {
                    owner.TakeStatus(ConditionNameEnum.Waste, amount);
                }
                if (toTarget)
                {
                    enemy.TakeStatus(ConditionNameEnum.Waste, amount);
                }
                break;
            case StatusType.Charge:
                if (toOwner)
                {
                    owner.TakeStatus(ConditionNameEnum.Charge, amount);
                }
                if (toTarget)
                {
                    enemy.TakeStatus(ConditionNameEnum.Charge, amount);
                }
                break;
            case StatusType.Slow:
                if (toOwner)
                {
                    owner.TakeStatus(ConditionNameEnum.Slow, amount);
                }
                if (toTarget)
                {
                    enemy.TakeStatus(ConditionNameEnum.Slow, amount);
                }
                break;
            case StatusType.Haste:
                if (toOwner)
                {
                    owner.TakeStatus(ConditionNameEnum.Haste, amount);
                }
                if (toTarget)
                {
                    enemy.TakeStatus(ConditionNameEnum.Haste, amount);
                }
                break;
            case StatusType.Weak:
                if (toOwner)
                {
                    owner.TakeStatus(ConditionNameEnum.Weak, amount);
                }
                if (toTarget)
                {
                    enemy.TakeStatus(ConditionNameEnum.Weak, amount);
                }
                break;
            case StatusType.Strong:
                if (toOwner)
                {
                    owner.TakeStatus(ConditionNameEnum.Strong, amount);
                }
                if (toTarget)
                {
                    enemy.TakeStatus(ConditionNameEnum.Strong, amount);
                }
                break;
            default:
                break;
        }
        // Status bars are synced even for virtual owners; only the slot refresh is skipped for
        // them.
        GameSceneManager.instance.StatusBarSync();
        if(owner.isVirtual == false)
        {
            GameSceneManager.instance.SlotSync();
        }
    }
}
