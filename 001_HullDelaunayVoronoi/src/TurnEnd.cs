/*
 * After the base AfterWork, sets the current flow's isNoWait flag and then ends the turn through
 * TimeManager.
 */
using UnityEngine;

public class TurnEnd : Card
{
    public TurnEnd()
    {
    }

    void Start()
    {

    }

    void Update()
    {

    }

    public override void AfterWork()
    {
        base.AfterWork();

        TimeManager.instance.nowFlow.isNoWait = true;
        TimeManager.instance.TurnEnd();
    }
}
