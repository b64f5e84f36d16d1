/*
 * Parallel lists of card folders and card indices for one training image, read by
 * TrainingEdit.InsImage.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using System.Collections.Generic;
using EnumList;

public class TrainingInfo : MonoBehaviour
{
    public List<GameObject> folderList;
    public List<int> cardIndexList;
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
