using UnityEngine;

public class Hacked : Card
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Cast condition immunity lasts from the passive until Work runs.
    /// </summary>
    public override void PassiveWork()
    {
        owner.isImmune_CastCondition = true;
    }

    public override void Work()
    {
        owner.isImmune_CastCondition = false;
    }
}
