using UnityEngine;

/// <summary>
/// Base for conditions tested against a map node; unmatched by default.
/// </summary>
public class Condition_Situation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public virtual bool CheckCondition(Map_Node node)
    {
        return false;
    }
}
