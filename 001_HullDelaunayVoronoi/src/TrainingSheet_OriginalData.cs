/*
 * Holds one training sheet row: an index, name, title and description strings, and ints for player
 * HP, an enemy index and enemy HP. Each value is a Unity-serialized private field read and written
 * through a pass-through property.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class TrainingSheet_OriginalData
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
	private string trainingname;
    public string Trainingname {
        get {
            return trainingname;
        }
        set {
            trainingname = value;
        }
    }
    [SerializeField]
	private string trainingtitle;
    public string Trainingtitle {
        get {
            return trainingtitle;
        }
        set {
            trainingtitle = value;
        }
    }
    [SerializeField]
	private string trainingdescription;
    public string Trainingdescription {
        get {
            return trainingdescription;
        }
        set {
            trainingdescription = value;
        }
    }
    /// <summary>
    /// Any int is stored as given; zero or negative HP is not rejected here.
    /// </summary>
    [SerializeField]
	private int playerhp;
    public int Playerhp {
        get {
            return playerhp;
        }
        set {
            playerhp = value;
        }
    }
    /// <summary>
    /// Only a number; nothing in this class resolves it to another row or checks its range.
    /// </summary>
    [SerializeField]
	private int enemyindex;
    public int Enemyindex {
        get {
            return enemyindex;
        }
        set {
            enemyindex = value;
        }
    }
    [SerializeField]
	private int enemyhp;
    public int Enemyhp {
        get {
            return enemyhp;
        }
        set {
            enemyhp = value;
        }
    }
}
