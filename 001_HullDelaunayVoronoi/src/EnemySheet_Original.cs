/*
 * Holds enemy rows in a Unity ScriptableObject asset, and OnEnable replaces a null dataArray with
 * an empty array so lookups can loop over it directly. Each row is a flat record of private
 * serialized fields exposed through plain get/set properties. The fields are identity and level
 * numbers, an Aggression value, type strings and five numbered groups of color, tier and slot. The
 * properties add no checks, so any value, including negative numbers or null strings, is stored as
 * given.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemySheet_Original : ScriptableObject
{
	public EnemySheet_OriginalData[] dataArray = null;

	[HideInInspector][SerializeField] public string SheetName = string.Empty;
	[HideInInspector][SerializeField] public string WorksheetName = string.Empty;

	private void OnEnable()
	{
		if (dataArray == null)
		{
			dataArray = new EnemySheet_OriginalData[0];
		}
	}
}

[Serializable]
public class EnemySheet_OriginalData
{
    /// <summary>
    /// Unity matches saved values to private fields by their names, so renaming one of these fields
    /// makes existing assets lose that value for every row.
    /// </summary>
    [SerializeField]
    private int index = 0;
    [SerializeField]
    private int enemynameindex = 0;
    /// <summary>
    /// A row built with new in code starts with null strings here, unlike the empty strings given
    /// to SheetName and WorksheetName.
    /// </summary>
    [SerializeField]
    private string enemyname;
    [SerializeField]
    private string enemyclass;        
    [SerializeField]
    private int lv = 0;
    [SerializeField]
    private int hp = 0;
    [SerializeField]
    private int casemany = 0;
    /// <summary>
    /// Aggression is an enum, which Unity saves as its underlying number, so reordering or
    /// renumbering its members changes what existing rows mean.
    /// </summary>
    [SerializeField]
    private Aggression aggression;
    [SerializeField]
    private string enemytype;
    [SerializeField]
    private string concepttype;

    /// <summary>
    /// Groups 0 to 4 are separate fields rather than an array, so code that walks the groups must
    /// name each one. A sixth group needs three new fields and three new properties.
    /// </summary>
    [SerializeField]
    private string color0;
    [SerializeField]
    private int tier0 = 0;
    [SerializeField]
    private string slot0;

    [SerializeField]
    private string color1;
    [SerializeField]
    private int tier1 = 0;
    [SerializeField]
    private string slot1;

    [SerializeField]
    private string color2;
    [SerializeField]
    private int tier2 = 0;
    [SerializeField]
    private string slot2;

    [SerializeField]
    private string color3;
    [SerializeField]
    private int tier3 = 0;
    [SerializeField]
    private string slot3;

    [SerializeField]
    private string color4;
    [SerializeField]
    private int tier4 = 0;
    [SerializeField]
    private string slot4;


    public int Index
    {
        get { return index; }
        set { index = value; }
    }

    public int Enemynameindex
    {
        get { return enemynameindex; }
        set { enemynameindex = value; }
    }

    public string Enemyname
    {
        get { return enemyname; }
        set { enemyname = value; }
    }

    public string Enemyclass
    {
        get { return enemyclass; }
        set { enemyclass = value; }
    }

    public int Lv
    {
        get { return lv; }
        set { lv = value; }
    }

    public int HP
    {
        get { return hp; }
        set { hp = value; }
    }

    public int Casemany
    {
        get { return casemany; }
        set { casemany = value; }
    }

    public Aggression AGGRESSION
    {
        get { return aggression; }
        set { aggression = value; }
    }

    public string Enemytype
    {
        get { return enemytype; }
        set { enemytype = value; }
    }

    public string Concepttype
    {
        get { return concepttype; }
        set { concepttype = value; }
    }

    public string Color0
    {
        get { return color0; }
        set { color0 = value; }
    }

    public int Tier0
    {
        get { return tier0; }
        set { tier0 = value; }
    }

    public string Slot0
    {
        get { return slot0; }
        set { slot0 = value; }
    }

    public string Color1
    {
        get { return color1; }
        set { color1 = value; }
    }

    public int Tier1
    {
        get { return tier1; }
        set { tier1 = value; }
    }

    public string Slot1
    {
        get { return slot1; }
        set { slot1 = value; }
    }

    public string Color2
    {
        get { return color2; }
        set { color2 = value; }
    }

    public int Tier2
    {
        get { return tier2; }
        set { tier2 = value; }
    }

    public string Slot2
    {
        get { return slot2; }
        set { slot2 = value; }
    }

    public string Color3
    {
        get { return color3; }
        set { color3 = value; }
    }

    public int Tier3
    {
        get { return tier3; }
        set { tier3 = value; }
    }

    public string Slot3
    {
        get { return slot3; }
        set { slot3 = value; }
    }

    public string Color4
    {
        get { return color4; }
        set { color4 = value; }
    }

    public int Tier4
    {
        get { return tier4; }
        set { tier4 = value; }
    }

    public string Slot4
    {
        get { return slot4; }
        set { slot4 = value; }
    }
}
