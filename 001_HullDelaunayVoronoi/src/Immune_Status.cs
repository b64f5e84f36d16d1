/*
 * As a passive, grants immunity to Weak: a negative strong_weak is raised to zero and
 * isImmune_Weak is set. Other status types do nothing.
 */
using UnityEngine;
public class Immune_Status : Card
{
    public Status.StatusType type;

    public Immune_Status()
    {
    }

    void Start()
    {

    }

    void Update()
    {

    }

    public override void PassiveWork()
    {
        switch (type)
        {
            case Status.StatusType.Weak:
                if (owner.strong_weak < 0)
                {
                    owner.strong_weak = 0;
                }
                owner.isImmune_Weak = true;
                break;
            default:
                break;
        }
    }
}
