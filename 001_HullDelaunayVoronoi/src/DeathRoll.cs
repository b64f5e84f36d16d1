using UnityEngine;

public class DeathRoll : Card
{
    public override void Work()
    {
        // Defaults to this object's Damage component the first time, when no target is assigned.
        if (target == null) target = GetComponent<Damage>();
        target.amount += amount;
        target.GetExcel();
    }

    public Card target;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void AfterWork()
    {
        // Once casts reach the pack's cast count, the AI action value rises by 30 per cast at or
        // above it, e.g. 5 casts against a count of 4 adds 60.
        if (castMany_Pure >= CardManager.instance.GetCastMany(mainCard.cardPackType, mainCard.cardIndex))
            owner.ai.nowAction.value += (castMany_Pure - CardManager.instance.GetCastMany(mainCard.cardPackType, mainCard.cardIndex) + 1) * 30; 

        base.AfterWork();
    }
}
