using UnityEngine;

public class CasttimeAmount : Card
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

    /// <summary>
    /// Shows twice the main card's cast time in place of "(1)", e.g. cast time 3 gives 6.
    /// </summary>
    public override string SpecialLine(string input, int index)
    {
        input = input.Replace("(1)", (mainCard.castTime * 2).ToString());

        return input;
    }

    public override void Work()
    {
        target.amount = mainCard.castTime * 2;
    }
}
