/*
 * Transfers one of the owner's statuses to the enemy. Each of charge_waste, haste_slow and
 * strong_weak holds two opposite statuses as one signed value: negative means Waste, Slow or Weak,
 * and positive means Charge, Haste or Strong. If the owner's value has the sign matching type, the
 * enemy takes its magnitude through TakeStatus and the owner's value is reset to zero. Otherwise
 * nothing happens.
 */
using UnityEngine;
public class Give_Status : Card
{
    public Status.StatusType type;

    public Give_Status()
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
            case Status.StatusType.Waste:

                // For example, charge_waste -3 gives the enemy Waste 3 and sets the owner's
                // charge_waste to 0, while +3 does nothing in this case.
                if (owner.charge_waste < 0)
                {
                    enemy.TakeStatus(ConditionNameEnum.Waste, Mathf.Abs(owner.charge_waste));
                    owner.charge_waste = 0;
                }
                break;
            case Status.StatusType.Charge:
                if (owner.charge_waste > 0)
                {
                    enemy.TakeStatus(ConditionNameEnum.Charge, Mathf.Abs(owner.charge_waste));
                    owner.charge_waste = 0;
                }
                break;
            case Status.StatusType.Slow:
                if (owner.haste_slow < 0)
                {
                    enemy.TakeStatus(ConditionNameEnum.Slow, Mathf.Abs(owner.haste_slow));
                    owner.haste_slow = 0;
                }
                break;
            case Status.StatusType.Haste:
                if (owner.haste_slow > 0)
                {
                    enemy.TakeStatus(ConditionNameEnum.Haste, Mathf.Abs(owner.haste_slow));
                    owner.haste_slow = 0;
                }
                break;
            case Status.StatusType.Weak:
                if (owner.strong_weak < 0)
                {
                    enemy.TakeStatus(ConditionNameEnum.Weak, Mathf.Abs(owner.strong_weak));
                    owner.strong_weak = 0;
                }
                break;
            case Status.StatusType.Strong:
                if (owner.strong_weak > 0)
                {
                    enemy.TakeStatus(ConditionNameEnum.Strong, Mathf.Abs(owner.strong_weak));
                    owner.strong_weak = 0;
                }
                break;
            default:
                break;
        }
    }
}
