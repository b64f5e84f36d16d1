/*
 * Holds settings for one training stage; TrainingEdit writes enemyHP and reads playerPreset when
 * the stage is loaded.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using System.Collections.Generic;
using EnumList;

public class Training : MonoBehaviour
{
    public int enemyIndex;
    public int enemyHP;
    public bool isEnemyFirst = false;
    public List<int> secondList;
    public Preset playerPreset;
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
