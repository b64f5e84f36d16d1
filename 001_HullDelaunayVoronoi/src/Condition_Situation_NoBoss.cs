using UnityEngine;

public class Condition_Situation_NoBoss : Condition_Situation
{
    public Condition_Situation_NoBoss() : base()
    {
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    

    /// <summary>
    /// Allowed on every node except Node_1_Boss.
    /// </summary>
    public override bool CheckCondition(Map_Node node)
    {
        if(node.nodeNameEnum == NodeNameEnum.Node_1_Boss)
        {
            return false;
        }
        return true;
    }
}
