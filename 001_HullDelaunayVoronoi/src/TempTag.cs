/*
 * Adds tempTag to the main card for one cast when the main card lacks it, and removes it again in
 * AfterWork.
 */
using UnityEngine;

public class TempTag : Card
{
    public bool isTempAdded;

    public CardTag tempTag;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void Cast()
    {
        base.Cast();

        // If this card has the Overpay tag, Cast does not run AfterCast.
        if (!CheckTag(CardTag.Overpay)) AfterCast();
    }

    public override void AfterCast()
    {
        if (!mainCard.CheckTag(tempTag))
        {
            mainCard.AddTag(tempTag);
            // Set only when the tag was added here, so a tag the main card already had is kept
            // after AfterWork.
            isTempAdded = true;
        }

        // Instant runs the time tasks at once. IgnoreSeal marks the main card as unused and,
        // outside virtual play, syncs the slots.
        if (tempTag == CardTag.Instant)
            TimeManager.instance.TimeTaskWork();

        if (tempTag == CardTag.IgnoreSeal)
        {
            mainCard.SetIsUsed(false);

            if (!owner.isVirtual)
                GameSceneManager.instance.SlotSync();
        }
    }

    public override void AfterWork()
    {
        base.AfterWork();

        if (isTempAdded)
        {
            mainCard.RemoveTag(tempTag);
            isTempAdded = false;
        }
    }
}
