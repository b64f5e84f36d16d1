using UnityEngine;

public class Condition_EnemyCondition : Condition
{
    public string condition;
    public Condition target;
    int targetIndex; // 적 컨디션의 인덱스 정보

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
        // An empty condition falls back to the GameObject name with "Enemy" removed.
        if(string.IsNullOrEmpty(condition))
        {
            condition = gameObject.name.Replace("Enemy", string.Empty);
        }

        // The target is found lazily and cached; with no name match targetIndex stays 0, and if no
        // condition has that index, target is null and the call below throws.
        if(target == null)
        {
            for (int i = 0; i < ConditionManager.instance.originalCondition_Refrence.dataArray.Length; i++)
                if (ConditionManager.instance.originalCondition_Refrence.dataArray[i].Conditionname.Replace(" ", string.Empty) == condition.Replace(" ", string.Empty))
                {
                    targetIndex = i;
                }
                else
                {

                }

            target
                = ConditionManager.instance.conditionList.Find(
                    delegate (Condition a) {
                        return a.conditionIndex == targetIndex;
                    }
                );
        }

        // The side is flipped so the named condition is checked for the opponent of the card's
        // owner.
        return target.CheckCondition(!card.owner.isPlayer); // 부정이 필요
    }
}
