using UnityEngine;

/// <summary>
/// Base for conditions tested against a single card; unmatched by default.
/// </summary>
public class Condition_CardTag : MonoBehaviour
{
    public string conditionName;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public virtual bool CheckCondition(Card card)
    {
        return false;
    }
}
