using UnityEngine;

public class Combuster : Card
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

    public override string SpecialLine(string input, int index)
    {
        // While the main card still waits in the time task list, the preview counts the pending
        // cast, e.g. castMany 2 shows 18 instead of 12.
        if (TimeManager.instance != null && TimeManager.instance.timeTaskList.Exists(a=>a.card == mainCard))
            input = input.Replace("(1)", ((mainCard.castMany + 1) * 6).ToString());
        else
            input = input.Replace("(1)", (mainCard.castMany * 6).ToString());

        return input;
    }

    public override void Work()
    {
        // Effect value is (castMany_Pure + 1) * 6, e.g. 2 prior casts give 18.
        target.amount = (mainCard.castMany_Pure + 1) * 6;
    }
}
