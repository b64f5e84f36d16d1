/*
 * Moves one status from the enemy to the owner. For the chosen type it reads the enemy's signed
 * field (charge_waste, haste_slow or strong_weak), where negative means Waste, Slow or Weak and
 * positive means Charge, Haste or Strong. When the sign matches, the owner takes the magnitude
 * through TakeStatus and the enemy's field is set to zero. Otherwise neither side changes.
 */
using UnityEngine;
public class Steal_Status : Card
{
    public Status.StatusType type;

    public Steal_Status()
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
                // For example, enemy charge_waste -4 gives the owner Waste 4 and sets the enemy's
                // field to 0.
                if (enemy.charge_waste < 0)
                {
                    owner.TakeStatus(ConditionNameEnum.Waste, Mathf.Abs(enemy.charge_waste));
                    enemy.charge_waste = 0;
                }
                break;
            case Status.StatusType.Charge:
                if (enemy.charge_waste > 0)
                {
                    owner.TakeStatus(ConditionNameEnum.Charge, Mathf.Abs(enemy.charge_waste));
                    enemy.charge_waste = 0;
                }
                break;
            case Status.StatusType.Slow:
                if (enemy.haste_slow < 0)
                {
                    owner.TakeStatus(ConditionNameEnum.Slow, Mathf.Abs(enemy.haste_slow));
                    enemy.haste_slow = 0;
                }
                break;
            case Status.StatusType.Haste:
                if (enemy.haste_slow > 0)
                {
                    owner.TakeStatus(ConditionNameEnum.Haste, Mathf.Abs(enemy.haste_slow));
                    enemy.haste_slow = 0;
                }
                break;
            case Status.StatusType.Weak:
                if (enemy.strong_weak < 0)
                {
                    owner.TakeStatus(ConditionNameEnum.Weak, Mathf.Abs(enemy.strong_weak));
                    enemy.strong_weak = 0;
                }
                break;
            case Status.StatusType.Strong:
                if (enemy.strong_weak > 0)
                {
                    owner.TakeStatus(ConditionNameEnum.Strong, Mathf.Abs(enemy.strong_weak));
                    enemy.strong_weak = 0;
                }
                break;
            default:
                break;
        }
    }
}
