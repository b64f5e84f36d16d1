/*
 * ScriptableObject asset holding SituationSheet_OriginalData rows and hidden sheet and worksheet
 * names. Unity calls OnEnable when the asset loads, and OnEnable replaces a null array with an
 * empty one.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class SituationSheet_Original : ScriptableObject
{
    public SituationSheet_OriginalData[] dataArray;
	
    [HideInInspector]
    [SerializeField]
    public string SheetName = string.Empty;
	
    [HideInInspector]
    [SerializeField]

    public string WorksheetName = string.Empty;

    private void OnEnable()
    {
        if (dataArray == null)
        {
            dataArray = new SituationSheet_OriginalData[0];
        }
    } // OnEnable()
	
} // SituationSheet_Original
