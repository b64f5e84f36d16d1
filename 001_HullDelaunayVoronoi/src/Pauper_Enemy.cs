using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Situation that picks the node's enemy by the current map level.
/// </summary>
public class Pauper_Enemy : Situation
{
    public List<EnemyNameEnum> enemyNameList;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void BeforeWork()
    {
        // enemyNameList needs one entry per map level; a level past its end throws.
        nowNode.enemyNameEnum = enemyNameList[MapManager.instance.nowMap.mapLevel];
    }
}
