/*
 * Holds condition rows in a Unity ScriptableObject asset, each an integer index, a condition name
 * and two description strings for a left and a right side, with two hidden name strings. OnEnable
 * swaps a null dataArray for an empty one, so readers can loop over the rows without a null check.
 */
using System;
using UnityEngine;

[Serializable]
public class ConditionSheet_Original : ScriptableObject
{
	public ConditionSheet_OriginalData[] dataArray = null;

	[HideInInspector][SerializeField] public string SheetName = string.Empty;
	[HideInInspector][SerializeField] public string WorksheetName = string.Empty;

	private void OnEnable()
	{
		if (dataArray == null)
		{
			dataArray = new ConditionSheet_OriginalData[0];
		}
	}
}

[Serializable]
public class ConditionSheet_OriginalData
{
    [SerializeField]
    private int index = 0;
    [SerializeField]
    private string conditionname;
    [SerializeField]
    private string descriptionleftside;
    /// <summary>
    /// The left and right descriptions are independent strings; nothing here keeps them in step or
    /// requires both to be set.
    /// </summary>
    [SerializeField]
    private string descriptionrightside;


    public int Index
    {
        get { return index; }
        set { index = value; }
    }

    public string Conditionname
    {
        get { return conditionname; }
        set { conditionname = value; }
    }

    public string Descriptionleftside
    {
        get { return descriptionleftside; }
        set { descriptionleftside = value; }
    }

    public string Descriptionrightside
    {
        get { return descriptionrightside; }
        set { descriptionrightside = value; }
    }
}
