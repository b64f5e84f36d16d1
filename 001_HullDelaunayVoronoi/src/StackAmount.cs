using UnityEngine;

public class StackAmount : Card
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
        target.amount = mainCard.stack;
    }
}
