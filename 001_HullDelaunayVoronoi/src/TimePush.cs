/*
 * Pair of cards that push time during battle only, one for each side. A real owner shows the
 * centered card effect and calls PushTime or PushTime_Enemy, while a virtual owner calls the
 * matching TimeWork variant directly. AfterWork clears the effect flag and the centered card
 * before the base cleanup.
 */
using UnityEngine;

public class TimePush : Card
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

        if (owner.isVirtual == false)
        {
            EffectManager.instance.InsCardCenterWithEffect(mainCard, CardEffectNameEnum.CardEffect_4_CardTimeWhite);
            TimeManager.instance.PushTime(this);
        }
        else
        {
            TimeManager.instance.TimeWork_Push(this);
        }
    }

    public override void AfterWork()
    {
        if (owner.isVirtual == true)
        {
            // A virtual owner's AI action value grows by three per pushed second; amount 2 adds 6.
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


/// <summary>
/// Enemy-side counterpart of TimePush; its AfterWork leaves the AI action value unchanged.
/// </summary>
public class TimePush_Enemy : Card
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

        if (owner.isVirtual == false)
        {
            EffectManager.instance.InsCardCenterWithEffect(mainCard, CardEffectNameEnum.CardEffect_4_CardTimeWhite);
            TimeManager.instance.PushTime_Enemy(this);
        }
        else
        {
            TimeManager.instance.TimeWork_EnemyPush(this);
        }
    }

    public override void AfterWork()
    {
        GameSceneManager.instance.isEffectNow = false;
        if (owner.isVirtual == false)
        {
            EffectManager.instance.DestroyCenterCard();
        }
        base.AfterWork();
    }
}
