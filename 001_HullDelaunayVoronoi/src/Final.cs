using UnityEngine;

public class Final : Card
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public override string SpecialLine(string input, int index)
    {
        // Preview is three per time unit beyond castTime, never below zero, plus strong_weak, e.g.
        // time 5, castTime 2, strong_weak 1 gives 10.
        if (TimeManager.instance.timeline != null)
            input = input.Replace("(2)", (Mathf.Max(0, TimeManager.instance.timeline.GetTime(owner.isPlayer, 0) - castTime) * 3 + owner.strong_weak).ToString());
        else
            input = input.Replace("(2)", "0");

        return input;
    }
}
