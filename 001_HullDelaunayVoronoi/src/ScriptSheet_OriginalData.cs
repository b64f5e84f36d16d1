/*
 * Holds one sheet row as a Unity-serializable record: an int index and three groups of six
 * strings, eins0–eins5, dos0–dos5 and null0–null5. Each value is kept in a private
 * [SerializeField] field, which Unity's serializer saves. Code reads and writes it through a
 * public property that passes the value through unchanged, with no checks. [Serializable] lets
 * Unity store instances as fields or array elements of its objects.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ScriptSheet_OriginalData
{
    /// <summary>
    /// Unity saves the field, not the Index property, so renaming the field drops values already
    /// saved under the old name.
    /// </summary>
    [SerializeField]
	private int index;
    public int Index {
        get {
            return index;
        }
        // Any int is accepted: negative numbers and values repeated across rows are stored as
        // given.
        set {
            index = value;
        }
    }
    /// <summary>
    /// First group of six string columns, eins0 to eins5, each paired with a property of the same
    /// name.
    /// </summary>
    [SerializeField]
	private string eins0;
    public string Eins0 {
        get {
            return eins0;
        }
        set {
            eins0 = value;
        }
    }
    [SerializeField]
	private string eins1;
    public string Eins1 {
        get {
            return eins1;
        }
        set {
            eins1 = value;
        }
    }
    [SerializeField]
	private string eins2;
    public string Eins2 {
        get {
            return eins2;
        }
        set {
            eins2 = value;
        }
    }
    [SerializeField]
	private string eins3;
    public string Eins3 {
        get {
            return eins3;
        }
        set {
            eins3 = value;
        }
    }
    [SerializeField]
	private string eins4;
    public string Eins4 {
        get {
            return eins4;
        }
        set {
            eins4 = value;
        }
    }
    [SerializeField]
	private string eins5;
    public string Eins5 {
        get {
            return eins5;
        }
        set {
            eins5 = value;
        }
    }
    /// <summary>
    /// Second group, dos0 to dos5, with the same field-plus-property layout.
    /// </summary>
    [SerializeField]
	private string dos0;
    public string Dos0 {
        get {
            return dos0;
        }
        set {
            dos0 = value;
        }
    }
    [SerializeField]
	private string dos1;
    public string Dos1 {
        get {
            return dos1;
        }
        set {
            dos1 = value;
        }
    }
    [SerializeField]
	private string dos2;
    public string Dos2 {
        get {
            return dos2;
        }
        set {
            dos2 = value;
        }
    }
    [SerializeField]
	private string dos3;
    public string Dos3 {
        get {
            return dos3;
        }
        set {
            dos3 = value;
        }
    }
    [SerializeField]
	private string dos4;
    public string Dos4 {
        get {
            return dos4;
        }
        set {
            dos4 = value;
        }
    }
    [SerializeField]
	private string dos5;
    public string Dos5 {
        get {
            return dos5;
        }
        set {
            dos5 = value;
        }
    }
    /// <summary>
    /// Third group, null0 to null5; the name is only a column label, and an instance constructed in
    /// code holds null here until a value is assigned.
    /// </summary>
    [SerializeField]
	private string null0;
    public string Null0 {
        get {
            return null0;
        }
        set {
            null0 = value;
        }
    }
    [SerializeField]
	private string null1;
    public string Null1 {
        get {
            return null1;
        }
        set {
            null1 = value;
        }
    }
    [SerializeField]
	private string null2;
    public string Null2 {
        get {
            return null2;
        }
        set {
            null2 = value;
        }
    }
    [SerializeField]
	private string null3;
    public string Null3 {
        get {
            return null3;
        }
        set {
            null3 = value;
        }
    }
    [SerializeField]
	private string null4;
    public string Null4 {
        get {
            return null4;
        }
        set {
            null4 = value;
        }
    }
    [SerializeField]
	private string null5;
    public string Null5 {
        get {
            return null5;
        }
        set {
            null5 = value;
        }
    }
}
