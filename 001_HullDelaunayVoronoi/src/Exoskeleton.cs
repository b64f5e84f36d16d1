using UnityEngine;

public class Exoskeleton : Card
{
    public Card target;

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
        // Effect value is three per stack of the main card, e.g. 4 stacks give 12; the preview
        // uses the same formula.
        target.amount = mainCard.stack * 3;
    }

    public override string SpecialLine(string input, int index)
    {
        input = input.Replace("(1)", (mainCard.stack * 3).ToString());

        return input;
    }
}
