/*
 * Sets the owner's shield to zero. For a non-virtual owner it also plays the health bar's
 * Shield_Off animation and, unless isForTrigger is set, fires the ShieldBroken trigger.
 */
using UnityEngine;
public class Remove_Shield : Card
{
    public Remove_Shield()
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
        owner.shield = 0;
        if(owner.isVirtual == false)
        {
            GameSceneManager.instance.GetHealthBar(owner.isPlayer).anim.SetTrigger("Shield_Off");
            if(isForTrigger == false)
            {
                ConditionManager.instance.ActiveTrigger_Player(TriggerEnum.ShieldBroken, owner.isPlayer);
            }
        }
    }
}
