/*
 * Reads one signed stat from the owner or the enemy and writes the part that matches targetStatus
 * into this card's Status amount. Work does the write, and SpecialLine shows the same figure in
 * place of "(1)". Each stat holds two opposite statuses in one number: charge_waste gives Charge
 * when positive and Waste when negative, haste_slow gives Haste and Slow, and strong_weak gives
 * Strong and Weak.
 */
using UnityEngine;

public class GetNowStatus : Card
{
    /// <summary>
    /// When true, the enemy's stats are read; when false, the owner's.
    /// </summary>
    public bool isCheckEnemy;

    private Character target;

    public Status.StatusType targetStatus;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public override void Work()
    {
        if (isCheckEnemy)
            target = enemy;
        else
            target = owner;

        // For example, strong_weak = -3 gives Weak 3 and Strong 0. A status type not listed here
        // leaves the amount unchanged.
        switch (targetStatus)
        {
            case Status.StatusType.Waste:
                GetComponent<Status>().amount = Mathf.Max(0, -target.charge_waste);
                break;
            case Status.StatusType.Charge:
                GetComponent<Status>().amount = Mathf.Max(0, target.charge_waste);
                break;
            case Status.StatusType.Slow:
                GetComponent<Status>().amount = Mathf.Max(0, -target.haste_slow);
                break;
            case Status.StatusType.Haste:
                GetComponent<Status>().amount = Mathf.Max(0, target.haste_slow);
                break;
            case Status.StatusType.Weak:
                GetComponent<Status>().amount = Mathf.Max(0, -target.strong_weak);
                break;
            case Status.StatusType.Strong:
                GetComponent<Status>().amount = Mathf.Max(0, target.strong_weak);
                break;
        }
    }

    /// <summary>
    /// The preview clamps at zero, so it shows 0 when the stat leans the other way, matching what
    /// Work writes.
    /// </summary>
    public override string SpecialLine(string input, int index)
    {
        if (isCheckEnemy)
            target = enemy;
        else
            target = owner;

        // Falls back to the owner when there is no enemy, so the preview can still be drawn; Work
        // has no such fallback.
        if (target == null) target = owner;

        switch (targetStatus)
        {
            case Status.StatusType.Waste:
                return input.Replace("(1)", Mathf.Max(0, -target.charge_waste).ToString());
            case Status.StatusType.Charge:
                return input.Replace("(1)", Mathf.Max(0, target.charge_waste).ToString());
            case Status.StatusType.Slow:
                return input.Replace("(1)", Mathf.Max(0, -target.haste_slow).ToString());
            case Status.StatusType.Haste:
                return input.Replace("(1)", Mathf.Max(0, target.haste_slow).ToString());
            case Status.StatusType.Weak:
                return input.Replace("(1)", Mathf.Max(0, -target.strong_weak).ToString());
            case Status.StatusType.Strong:
                return input.Replace("(1)", Mathf.Max(0, target.strong_weak).ToString());
            default:
                return input;

        }

    }
}
