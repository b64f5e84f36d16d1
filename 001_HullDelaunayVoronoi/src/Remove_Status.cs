/*
 * Clears one status from the owner, the enemy or both. Opposite statuses share one signed field
 * (charge_waste, haste_slow, strong_weak): negative for Waste, Slow or Weak, positive for Charge,
 * Haste or Strong. A status is removed by zeroing the field only when its sign matches, so the
 * opposite status is left intact. PassiveWork handles only Weak, and only on the owner.
 */
using UnityEngine;
public class Remove_Status : Card
{
    public bool toOwner;
    public bool toTarget;

    public Status.StatusType type;

    public Remove_Status()
    {
    }

    void Start()
    {

    }

    void Update()
    {

    }

    public override void Work()
    {
        switch (type)
        {
            // For example, Waste with charge_waste -2 sets the field to 0, while charge_waste +2
            // (Charge) stays untouched.
            case Status.StatusType.Waste:
                if (toOwner)
                {
                    if (owner.charge_waste < 0)
                    {
                        owner.charge_waste = 0;
                    }
                }
                // toOwner and toTarget are checked separately, so with both set, both sides can be
                // cleared in one call.
                if (toTarget)
                {
                    if (enemy.charge_waste < 0)
                    {
                        enemy.charge_waste = 0;
                    }
                }
                break;
            // Charge removal zeroes only a positive charge_waste, so an active Waste survives it.
            case Status.StatusType.Charge:
                if (toOwner)
                {
                    if (owner.charge_waste > 0)
                    {
                        owner.charge_waste = 0;
                    }
                }

                if (toTarget)
                {
                    if (enemy.charge_waste > 0)
                    {
                        enemy.charge_waste = 0;
                    }
                }
                break;
            case Status.StatusType.Slow:
                if (toOwner)
                {
                    if (owner.haste_slow < 0)
                    {
                        owner.haste_slow = 0;
                    }
                }

                if (toTarget)
                {
                    if (enemy.haste_slow < 0)
                    {
                        enemy.haste_slow = 0;
                    }
                }
                break;
            case Status.StatusType.Haste:
                if (toOwner)
                {
                    if (owner.haste_slow > 0)
                    {
                        owner.haste_slow = 0;
                    }
                }

                if (toTarget)
                {
                    if (enemy.haste_slow > 0)
                    {
                        enemy.haste_slow = 0;
                    }
                }
                break;
            // Weak and Strong act on strong_weak, the value that Damage, Heal and Shield add to
            // their amounts.
            case Status.StatusType.Weak:
                if (toOwner)
                {
                    if (owner.strong_weak < 0)
                    {
                        owner.strong_weak = 0;
                    }
                }
                if (toTarget)
                {
                    if (enemy.strong_weak < 0)
                    {
                        enemy.strong_weak = 0;
                    }
                }
                break;
            case Status.StatusType.Strong:
                if (toOwner)
                {
                    if (owner.strong_weak > 0)
                    {
                        owner.strong_weak = 0;
                    }
                }

                if (toTarget)
                {
                    if (enemy.strong_weak > 0)
                    {
                        enemy.strong_weak = 0;
                    }
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// As a passive, only the Weak type does anything: it clears a negative strong_weak on the
    /// owner regardless of toOwner and toTarget.
    /// </summary>
    public override void PassiveWork()
    {
        switch (type)
        {
            case Status.StatusType.Weak:
                {
                    if (owner.strong_weak < 0)
                    {
                        owner.strong_weak = 0;
                    }
                }
                break;
            default:
                break;
        }
    }
}
