/*
 * Holds script rows in a Unity ScriptableObject asset and replaces a null dataArray with an empty
 * array when enabled.
 */
using System;
using UnityEngine;

[Serializable]
public class ScriptSheet_Original : ScriptableObject
{
	public ScriptSheet_OriginalData[] dataArray = null;

	[HideInInspector][SerializeField] public string SheetName = string.Empty;
	[HideInInspector][SerializeField] public string WorksheetName = string.Empty;

	private void OnEnable()
	{
		if (dataArray == null)
		{
			dataArray = new ScriptSheet_OriginalData[0];
		}
	}
}
