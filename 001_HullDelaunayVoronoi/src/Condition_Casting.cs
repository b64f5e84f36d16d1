using UnityEngine;

public class Condition_Casting : Condition // 카드를 시전하면서 쓰기 가능
{
    // 노캐스팅이 True면 캐스팅 중이라면 시전 불가
    public bool isForNoCasting; 

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// isForNoCasting flips the check: true allows play only while idle, false only while casting.
    /// </summary>
    public override bool CheckCondition(Card card) // When a specific card initiated
    {
        if (isForNoCasting)
        {
            if (card.owner.isCasting)
            {
                return false;
            }

            return true;
        }
        else
        {
            if (card.owner.isCasting)
            {
                return true;
            }

            return false;
        }
    }
}
