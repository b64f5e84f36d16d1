/*
 * Holds card rows in a Unity ScriptableObject asset, and OnEnable turns a null dataArray into an
 * empty array. Each row holds a CardType value, a name, a cast condition string, a float cast time
 * and a cast count. It also holds three numbered effect groups, each an effect string, an integer
 * amount and a string array of conditions, plus a free text field. The properties are plain
 * get/set pairs with no checks.
 */
using System;
using UnityEngine;

[Serializable]
public class OriginalCard : ScriptableObject
{
	public OriginalCardData[] dataArray = null;

	[HideInInspector][SerializeField] public string SheetName = string.Empty;
	[HideInInspector][SerializeField] public string WorksheetName = string.Empty;

	private void OnEnable()
	{
		if (dataArray == null)
		{
			dataArray = new OriginalCardData[0];
		}
	}
}

[Serializable]
public class OriginalCardData
{
    [SerializeField] 
    private int index = 0;
    /// <summary>
    /// Unity saves this enum as its underlying number, so reordering CardType members changes how
    /// saved cards read.
    /// </summary>
    [SerializeField]
    private CardType cardtype;
    [SerializeField] 
    private string cardname;
    [SerializeField] 
    private string castcondition;
    /// <summary>
    /// This is the only float in the row; the amounts and counts are whole numbers.
    /// </summary>
    [SerializeField] 
    private float casttime = 0f;
    [SerializeField] 
    private int castmany = 0;

    [SerializeField] 
    private string effect_1;
    [SerializeField] 
    private int amount_1 = 0;

    [SerializeField] 
    private string effect_2;
    [SerializeField] 
    private int amount_2 = 0;

    [SerializeField] 
    private string effect_3;
    [SerializeField] 
    private int amount_3 = 0;

    [SerializeField]
    private string etc;

    /// <summary>
    /// These start as empty arrays, so a freshly built row has non-null condition lists, though the
    /// setters still accept null.
    /// </summary>
    [SerializeField] 
    private string[] condition_1 = new string[0];
    [SerializeField]
    private string[] condition_2 = new string[0];
    [SerializeField] 
    private string[] condition_3 = new string[0];


    public int Index
    {
        get { return index; }
        set { index = value; }
    }
    public CardType CARDTYPE
    {
        get { return cardtype; }
        set { cardtype = value; }
    }
    public string Cardname
    {
        get { return cardname; }
        set { cardname = value; }
    }
    public string Castcondition
    {
        get { return castcondition; }
        set { castcondition = value; }
    }
    public float Casttime
    {
        get { return casttime; }
        set { casttime = value; }
    }

    public int Castmany
    {
        get { return castmany; }
        set { castmany = value; }
    }

    /// <summary>
    /// The getter hands out the stored array itself, so changing its elements changes this row's
    /// data without calling the setter.
    /// </summary>
    public string[] Condition_1
    {
        get { return condition_1; }
        set { condition_1 = value; }
    }
    public string Effect_1
    {
        get { return effect_1; }
        set { effect_1 = value; }
    }

    public int Amount_1
    {
        get { return amount_1; }
        set { amount_1 = value; }
    }

    public string[] Condition_2
    {
        get { return condition_2; }
        set { condition_2 = value; }
    }
   
    public string Effect_2
    {
        get { return effect_2; }
        set { effect_2 = value; }
    }

    public int Amount_2
    {
        get { return amount_2; }
        set { amount_2 = value; }
    }

    public string[] Condition_3
    {
        get { return condition_3; }
        set { condition_3 = value; }
    }
   
    public string Effect_3
    {
        get { return effect_3; }
        set { effect_3 = value; }
    }

    public int Amount_3
    {
        get { return amount_3; }
        set { amount_3 = value; }
    }

    public string ETC
    {
        get { return etc; }
        set { etc = value; }
    }
}
