//TimeChoose



using UnityEngine;

public class TimeChoose : Card
{
    public int secondAfter;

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
        // A non-virtual owner shows the card in the centre with an effect and hands it to
        // ChooseTime. A virtual owner skips the visuals and calls TimeWork_Choose directly.
        if (!owner.isVirtual)
        {
            EffectManager.instance.InsCardCenterWithEffect(mainCard, CardEffectNameEnum.CardEffect_4_CardTimeWhite);
            TimeManager.instance.ChooseTime(this);

        }
        else
        {
            TimeManager.instance.TimeWork_Choose(this);
        }
    }
    public override void AfterWork()
    {
        // Clears isEffectNow and, only for a non-virtual owner, removes the centred card that Work
        // showed; the base AfterWork runs last.
        GameSceneManager.instance.isEffectNow = false;
        if (!owner.isVirtual)
        {
            EffectManager.instance.DestroyCenterCard();

        }
        base.AfterWork();
    }

}
