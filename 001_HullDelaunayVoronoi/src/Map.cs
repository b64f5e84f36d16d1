/*
 * Holds one map's settings for a Unity scene: sizes, turn times, day and night lengths, special
 * node settings, allowed enemies, environments, music and area visuals, along with references to
 * the spawned background, player and enemy objects. IndexToNameEnum fills the enemy, elite and
 * boss enum lists from their integer index lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class Map : MonoBehaviour
{
    public int mapLevel;
    public int nextMapIndex;
    public int nodeMany;
    public int translationIndex_Level;
    public int translationIndex_Where;
    public int xSize;
    public int ySize;
    public float turnTime_Player;
    public float turnTime_Enemy;
    public int dayLength_Day;
    public int dayLength_Night;
    public List<SpecialNodeInfo> specialNodeList;

    public GameObject backgroundIns;
    public GameObject playerIns;
    public GameObject enemyIns;
    public Character enemy;
    public int dayPassed;

    public List<EnemyNameEnum> ableEnemyList;
    public List<EnemyNameEnum> ableEliteList;
    public List<EnemyNameEnum> ableBossList;

    [Header("Not Automatic========================================")]
    public BGMNameEnum bgm;
    /// <summary>
    /// Integer forms of the allowed enemy, elite and boss lists; IndexToNameEnum casts each entry
    /// to EnemyNameEnum, and in C# an integer with no named member still casts without error.
    /// </summary>
    public List<int> ableEnemyList_Index;
    public List<int> ableEliteList_Index;
    public List<int> ableBossList_Index;
    public List<EnvironmentNameEnum> ableEnvironmentList;
    public GameObject skyPrefab;
    public GameObject cloudPrefab;
    public List<AreaInfo> areaInfoList;
        
    [System.Serializable]
    public class SpecialNodeInfo
    {
        public NodeNameEnum nodeName;
        public int linkMany;
    }



	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {

	}

    public void IndexToNameEnum()
    {
        // Clearing first makes the conversion repeatable: a second call rebuilds the enum lists
        // instead of appending duplicates, and each list keeps the order of its index list.
        ableEnemyList.Clear();
        ableEliteList.Clear();
        ableBossList.Clear();

        for (int i = 0; i < ableEnemyList_Index.Count; i++)
        {
            ableEnemyList.Add((EnemyNameEnum)ableEnemyList_Index[i]);
        }

        for (int i = 0; i < ableEliteList_Index.Count; i++)
        {
            ableEliteList.Add((EnemyNameEnum)ableEliteList_Index[i]);
        }

        for (int i = 0; i < ableBossList_Index.Count; i++)
        {
            ableBossList.Add((EnemyNameEnum)ableBossList_Index[i]);
        }

    }
}
