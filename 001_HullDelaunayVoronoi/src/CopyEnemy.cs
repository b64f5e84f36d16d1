using UnityEngine;

public class CopyEnemy : Card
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
        if (enemy != null && enemy.nowCastingCard != null)
        {
            // The whole line is replaced by the enemy's current card index, and SetLineInfo(true)
            // is raised.
            input = enemy.nowCastingCard.cardIndex.ToString();
            SetLineInfo(true);
        }

        return input;
    }

    public override void Work()
    {
        // Cancels the owner's current cast and frees the slot work flag on TimeManager.
        owner.nowCastingCard = null;
        owner.isCasting = false;
        TimeManager.instance.isSlotWorkNow = false;
    }
}
