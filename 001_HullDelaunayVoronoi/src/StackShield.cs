/*
 * Adds up the stack of every card in all of the owner's slot lists. Work writes the total to
 * target's amount, and SpecialLine shows it in place of "(1)".
 */
using UnityEngine;

public class StackShield : Card
{
    public Card target;

    private int many;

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
        Count();
        input = input.Replace("(1)", many.ToString());

        return input;
    }

    public override void Work()
    {
        Count();
        target.amount = many;
    }

    /// <summary>
    /// The count is redone on each call, so the preview and the work use the stacks as they are at
    /// that moment; stacks of 2 and 3 give 5.
    /// </summary>
    private void Count()
    {
        many = 0;
        for (int i = 0; i < owner.cardListList_Slot.Count; i++)
        {
            for (int j = 0; j < owner.cardListList_Slot[i].cardList.Count; j++)
            {
                many += owner.cardListList_Slot[i].cardList[j].stack;
            }
        }
    }
}
