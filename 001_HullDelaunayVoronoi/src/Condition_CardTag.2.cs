using UnityEngine;

// 해당 카드가 갖고 있는 태그
public class Condition_CardTag : Condition
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public override bool CheckCondition(Card card) // When a specific card initiated
    {
        // Always false; tags are checked through Card.CheckTag and are not evaluated here.
        return false;
    }
}
