/*
 * Holds rows of an integer index, a name and a description in a Unity ScriptableObject asset, with
 * two hidden name strings. OnEnable swaps a null dataArray for an empty one, so code reading the
 * rows can loop without a null check.
 */
using System;
using UnityEngine;

[Serializable]
public class CharacterSheet_Original : ScriptableObject
{
	public CharacterSheet_OriginalData[] dataArray = null;

	[HideInInspector][SerializeField] public string SheetName = string.Empty;
	[HideInInspector][SerializeField] public string WorksheetName = string.Empty;

	private void OnEnable()
	{
		if (dataArray == null)
		{
			dataArray = new CharacterSheet_OriginalData[0];
		}
	}
}

[Serializable]
public class CharacterSheet_OriginalData
{
    /// <summary>
    /// Unity matches saved values to private fields by field name, so renaming one makes existing
    /// assets lose that value.
    /// </summary>
    [SerializeField]
    private int index = 0;
    [SerializeField]
    private string name;
    [SerializeField]
    private string description;


    public int Index
    {
        get { return index; }
        set { index = value; }
    }

    public string Name
    {
        get { return name; }
        set { name = value; }
    }

    public string Description
    {
        get { return description; }
        set { description = value; }
    }
}
