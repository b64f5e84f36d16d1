//TimeCollapse



using UnityEngine;

public class TimeCollapse : Card
{
    public TimeCollapse()
    {
 

    }

    // Use this for initialization
    void Start()
    {



    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void Work()
    {
        if (!GameSceneManager.instance.isBattleNow) return; //SafeZone에서는 아무일도 발생하지 않아야 한다.
        // Splits on the owner the same way the choose card does. A non-virtual owner gets the
        // centred card effect and RemoveTime_Both, while a virtual owner calls TimeWork_BothRemove
        // with no visuals.
        if (!owner.isVirtual)
        {
            EffectManager.instance.InsCardCenterWithEffect(mainCard, CardEffectNameEnum.CardEffect_4_CardTimeWhite);
            TimeManager.instance.RemoveTime_Both(this);
        }
        else
        {
            TimeManager.instance.TimeWork_BothRemove(this);
        }
    }


    public override void AfterWork()
    {
        // Clears isEffectNow and removes the centred card only for a non-virtual owner, matching
        // the branch in Work, and then runs the base AfterWork.
        GameSceneManager.instance.isEffectNow = false;
        if (!owner.isVirtual)
        {
            EffectManager.instance.DestroyCenterCard();

        }
        base.AfterWork();
    }
}
