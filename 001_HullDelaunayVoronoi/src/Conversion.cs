/*
 * Turns one of the owner's damage-conversion flags on while the card is passive and off again
 * after it works; typeTo picks the flag, and Burn, True and Lifesteal each have their own.
 */
using UnityEngine;

public class Conversion : Card
{
    public Damage.DamageType typeTo;

    public override void PassiveWork()
    {
        switch (typeTo)
        {
            case Damage.DamageType.Burn:
                owner.isBurnDMG = true;
                break;
            case Damage.DamageType.True:
                owner.isTrueDMG = true;
                break;
            case Damage.DamageType.Lifesteal:
                owner.isLifestealDMG = true;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// base.AfterWork runs first, then the flag that PassiveWork raised is cleared; any other
    /// typeTo value changes no flag in either method.
    /// </summary>
    public override void AfterWork()
    {
        base.AfterWork();

        switch (typeTo)
        {
            case Damage.DamageType.Burn:
                owner.isBurnDMG = false;
                break;
            case Damage.DamageType.True:
                owner.isTrueDMG = false;
                break;
            case Damage.DamageType.Lifesteal:
                owner.isLifestealDMG = false;
                break;
            default:
                break;
        }
    }
}
