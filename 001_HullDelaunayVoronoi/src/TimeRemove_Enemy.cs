/*
 * Enemy-side time-removing card. In battle, a real owner shows the centered effect and calls
 * RemoveTime_Enemy, while a virtual owner calls TimeWork_EnemyRemove. AfterWork raises a virtual
 * owner's AI action value and clears the effect state.
 */
using UnityEngine;

public class TimeRemove_Enemy : Card
{
    void Start()
    {
        
    }
    void Update()
    {
        
    }
    public override void Work()
    {
        if (GameSceneManager.instance.isBattleNow == false)
        {
            return;
        }

        if(owner.isVirtual == false)
        {
            EffectManager.instance.InsCardCenterWithEffect(mainCard, CardEffectNameEnum.CardEffect_4_CardTimeWhite);
            TimeManager.instance.RemoveTime_Enemy(this);
        }
        else
        {
            TimeManager.instance.TimeWork_EnemyRemove(this);
        }
    }

    public override void AfterWork()
    {
        if (owner.isVirtual == true)
        {
            // The AI action value grows by three per removed second; amount 4 adds 12.
            owner.ai.nowAction.value += amount * 3f;
        }

        GameSceneManager.instance.isEffectNow = false;
        if (owner.isVirtual == false)
        {
            EffectManager.instance.DestroyCenterCard();
        }
        base.AfterWork();
    }
}
