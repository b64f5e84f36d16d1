/*
 * Holds a situation's texts and option buttons, and forwards a button press to the matching
 * response hook of the assigned situation.
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class SituationInfo : MonoBehaviour
{
    public Situation situation;

    public bool isReactive;

    public Animator anim;

    public GameObject imagePanel;
    public Text text_Situation;
    public Text text_Main;
    public Text text_Result;
    public List<GameObject> buttonList;
    public List<Text> textList_Option;
    public List<Text> textList_Description;

    public List<int> responseIndexList;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    void Sync()
    {

    }

    /// <summary>
    /// Indexes 0, 1 and 2 call Work_1, Work_2 and Work_3; any other index does nothing. situation
    /// must be assigned first.
    /// </summary>
    public void ResponseButton(int index)
    {
        switch (index)
        {
            case 0:
                situation.Work_1();
                break;
            case 1:
                situation.Work_2();
                break;
            case 2:
                situation.Work_3();
                break;
            default: break;
        }
       
    }
}
