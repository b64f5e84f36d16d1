using UnityEngine;

public class Preservation : Card
{
    public Card card;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Copies the raw shield, while the preview also adds strong_weak, so the two can differ.
    /// </summary>
    public override void Cast()
    {
        card.amount = owner.shield;
    }

    public override string SpecialLine(string input, int index)
    {
        // The placeholder follows the index, e.g. index 0 replaces "(1)".
        input = input.Replace("(" + (index + 1).ToString() + ")", (owner.shield + owner.strong_weak).ToString());

        return input;
    }
}
