/*
 * Holds one situation sheet row as a Unity-serializable record. It contains a string concept type,
 * five int indices, a SituationType value, and string arrays of card tags and reward types. It
 * also has two text strings and three option slots, each made of option text, a description and an
 * int response. Every value sits in a private [SerializeField] field behind a public property that
 * passes it through unchanged. Unity saves the fields, and code reads them through the properties
 * without any checks.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class SituationSheet_OriginalData
{
    [SerializeField]
	private string concepttype;
    public string Concepttype {
        get {
            return concepttype;
        }
        set {
            concepttype = value;
        }
    }
    /// <summary>
    /// Situationindex, Index, Imageindex, Codeindex and Toindex are plain ints; this class never
    /// looks them up or checks that they point at existing rows.
    /// </summary>
    [SerializeField]
	private int situationindex;
    public int Situationindex {
        get {
            return situationindex;
        }
        set {
            situationindex = value;
        }
    }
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
	private int imageindex;
    public int Imageindex {
        get {
            return imageindex;
        }
        set {
            imageindex = value;
        }
    }
    [SerializeField]
	private int codeindex;
    public int Codeindex {
        get {
            return codeindex;
        }
        set {
            codeindex = value;
        }
    }
    [SerializeField]
	private int toindex;
    public int Toindex {
        get {
            return toindex;
        }
        set {
            toindex = value;
        }
    }
    /// <summary>
    /// The only property named in capitals, so callers must write SITUATIONTYPE.
    /// </summary>
    [SerializeField]
	private SituationType situationtype;
    public SituationType SITUATIONTYPE {
        get {
            return situationtype;
        }
        set {
            situationtype = value;
        }
    }
    /// <summary>
    /// Starts as an empty array, not null, so a new row can be iterated at once; the setter still
    /// accepts null, and callers then get null back.
    /// </summary>
    [SerializeField]
	private string[] cardtag = new string[0];
    /// <summary>
    /// The getter returns the row's own array, so changing its elements changes the stored row.
    /// </summary>
    public string[] Cardtag {
        get {
            return cardtag;
        }
        set {
            cardtag = value;
        }
    }
    /// <summary>
    /// Same empty-array default and reference behaviour as Cardtag.
    /// </summary>
    [SerializeField]
	private string[] rewardtype = new string[0];
    public string[] Rewardtype {
        get {
            return rewardtype;
        }
        set {
            rewardtype = value;
        }
    }
    [SerializeField]
	private string situationtext;
    public string Situationtext {
        get {
            return situationtext;
        }
        set {
            situationtext = value;
        }
    }
    [SerializeField]
	private string maintext;
    public string Maintext {
        get {
            return maintext;
        }
        set {
            maintext = value;
        }
    }
    /// <summary>
    /// First of exactly three option slots; a fourth choice would need new fields and properties,
    /// because the slots are not an array.
    /// </summary>
    [SerializeField]
	private string option1;
    public string Option1 {
        get {
            return option1;
        }
        set {
            option1 = value;
        }
    }
    [SerializeField]
	private string description1;
    public string Description1 {
        get {
            return description1;
        }
        set {
            description1 = value;
        }
    }
    /// <summary>
    /// Response1 is linked to Option1 and Description1 only by its name; nothing in code keeps the
    /// three consistent.
    /// </summary>
    [SerializeField]
	private int response1;
    public int Response1 {
        get {
            return response1;
        }
        set {
            response1 = value;
        }
    }
    [SerializeField]
	private string option2;
    public string Option2 {
        get {
            return option2;
        }
        set {
            option2 = value;
        }
    }
    [SerializeField]
	private string description2;
    public string Description2 {
        get {
            return description2;
        }
        set {
            description2 = value;
        }
    }
    [SerializeField]
	private int response2;
    public int Response2 {
        get {
            return response2;
        }
        set {
            response2 = value;
        }
    }
    /// <summary>
    /// Third and last slot, laid out like the first two.
    /// </summary>
    [SerializeField]
	private string option3;
    public string Option3 {
        get {
            return option3;
        }
        set {
            option3 = value;
        }
    }
    [SerializeField]
	private string description3;
    public string Description3 {
        get {
            return description3;
        }
        set {
            description3 = value;
        }
    }
    [SerializeField]
	private int response3;
    public int Response3 {
        get {
            return response3;
        }
        set {
            response3 = value;
        }
    }
}
