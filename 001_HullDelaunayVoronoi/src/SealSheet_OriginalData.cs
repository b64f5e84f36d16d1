/*
 * Holds one seal sheet row: an index plus name and description strings, each in a Unity-serialized
 * private field behind a pass-through property.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class SealSheet_OriginalData
{
    [SerializeField]
	private int index;
    public int Index {
        get {
            return index;
        }
        set {
            index = value;
        }
    }
    [SerializeField]
	private string nametext;
    public string Nametext {
        get {
            return nametext;
        }
        set {
            nametext = value;
        }
    }
    /// <summary>
    /// Field and property keep this spelling, and renaming the field loses saved values.
    /// </summary>
    [SerializeField]
	private string descirptiontext;
    public string Descirptiontext {
        get {
            return descirptiontext;
        }
        set {
            descirptiontext = value;
        }
    }
}
