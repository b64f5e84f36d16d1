using UnityEngine;

public class NowShield : Card
{
    public bool toOwner;
    public bool toTarget;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void Work()
    {
        // Adds a shield equal to the current shield plus strong_weak, roughly doubling it;
        // toTarget is not read here.
        if (toOwner)
            owner.TakeShield(owner.shield + owner.strong_weak);
    }

    public override string SpecialLine(string input, int index)
    {
        input = input.Replace("(2)", (owner.shield + owner.strong_weak).ToString() + " (Now)");

        return input;
    }
}
