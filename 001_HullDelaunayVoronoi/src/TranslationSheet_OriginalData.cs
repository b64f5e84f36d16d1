/*
 * Holds one translation row: a type string and an index, plus English, Korean and Simplified
 * Chinese text, each stored in a Unity-serialized private field behind a pass-through property.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class TranslationSheet_OriginalData
{
    [SerializeField]
	private string type;
    public string Type {
        get {
            return type;
        }
        set {
            type = value;
        }
    }
    /// <summary>
    /// Nothing here makes the type and index pair unique across rows.
    /// </summary>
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
    /// <summary>
    /// One string per language; a missing translation stays null or empty, and this class gives no
    /// fallback to another column.
    /// </summary>
    [SerializeField]
	private string english;
    public string English {
        get {
            return english;
        }
        set {
            english = value;
        }
    }
    [SerializeField]
	private string korean;
    public string Korean {
        get {
            return korean;
        }
        set {
            korean = value;
        }
    }
    [SerializeField]
	private string simplifiedchinese;
    public string Simplifiedchinese {
        get {
            return simplifiedchinese;
        }
        set {
            simplifiedchinese = value;
        }
    }
}
