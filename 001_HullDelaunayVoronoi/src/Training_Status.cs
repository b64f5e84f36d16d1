/*
 * Stage hooks that preview the first sample card under a chosen status. Work1 sets the player's
 * field for type to +1 or -1, Work2 resets it to 0, and both re-sync the first CardInfo. Both skip
 * all of this during battle.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using EnumList;

public class Training_Status : Training_Trigger
{
    public Status.StatusType type;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public override void Work1()
    {
        // Returns before touching the player, so a running battle's status values are not
        // overwritten.
        if (GameSceneManager.instance.isBattleNow)
        {
            return;
        }

        // Each pair of statuses shares one signed field: Charge +1 and Waste -1 on charge_waste,
        // Haste +1 and Slow -1 on haste_slow, Strong +1 and Weak -1 on strong_weak.
        switch (type)
        {
            case Status.StatusType.Charge:
                GameSceneManager.instance.player.charge_waste = 1;
                break;
            case Status.StatusType.Haste:
                GameSceneManager.instance.player.haste_slow = 1;
                break;
            case Status.StatusType.Slow:
                GameSceneManager.instance.player.haste_slow = -1;
                break;
            case Status.StatusType.Strong:
                GameSceneManager.instance.player.strong_weak = 1;
                break;
            case Status.StatusType.Waste:
                GameSceneManager.instance.player.charge_waste = -1;
                break;
            case Status.StatusType.Weak:
                GameSceneManager.instance.player.strong_weak = -1;
                break;
            // Any other type changes nothing, but the CardInfo is still re-synced.
            default:
                break;
        }

        GameSceneManager.instance.trainingEdit.cardInfoList[0].Sync();

    }

    public override void Work2()
    {
        if (GameSceneManager.instance.isBattleNow)
        {
            return;
        }

        // Both members of a pair zero the same field, so resetting Haste also clears a Slow value.
        switch (type)
        {
            case Status.StatusType.Charge:
                GameSceneManager.instance.player.charge_waste = 0;
                break;
            case Status.StatusType.Haste:
                GameSceneManager.instance.player.haste_slow = 0;
                break;
            case Status.StatusType.Slow:
                GameSceneManager.instance.player.haste_slow = 0;
                break;
            case Status.StatusType.Strong:
                GameSceneManager.instance.player.strong_weak = 0;
                break;
            case Status.StatusType.Waste:
                GameSceneManager.instance.player.charge_waste = 0;
                break;
            case Status.StatusType.Weak:
                GameSceneManager.instance.player.strong_weak = 0;
                break;
            default:
                break;
        }

        GameSceneManager.instance.trainingEdit.cardInfoList[0].Sync();
    }
}
