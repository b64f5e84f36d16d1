/*
 * Declares two asset types in one file. OriginalCondition holds condition rows of an index, a
 * name, a description and a float ratio. CardSheet_Original holds card rows of a ConceptType, a
 * tier, a CardType, a second card type string, a name, a cast condition, a float cast time and
 * stack and cast counts. Each card row also has five numbered groups of an effect string, an
 * integer amount and a string array of conditions. Both containers replace a null dataArray with
 * an empty array in OnEnable. Every row member is a plain get/set property over a private
 * serialized field.
 */
using System;
using UnityEngine;

[Serializable]
public class OriginalCondition : ScriptableObject
{
    public OriginalConditionData[] dataArray = null;

    [HideInInspector][SerializeField] public string SheetName = string.Empty;
    [HideInInspector][SerializeField] public string WorksheetName = string.Empty;

    /// <summary>
    /// Unity runs OnEnable when it loads or creates the asset, so from then on readers can loop
    /// over dataArray without a null check.
    /// </summary>
    private void OnEnable()
    {
        if (dataArray == null)
        {
            dataArray = new OriginalConditionData[0];
        }
    }
}

[Serializable]
public class OriginalConditionData
{
    [SerializeField]
    private int index = 0;
    [SerializeField]
    private string conditionname;
    [SerializeField]
    private string description;
    /// <summary>
    /// Because this is a float, fractional values such as 0.25 are kept. It is 0 when a row is
    /// built in code.
    /// </summary>
    [SerializeField]
    private float ratio = 0;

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

    public string Description
    {
        get { return description; }
        set { description = value; }
    }

    public float Ratio
    {
        get { return ratio; }
        set { ratio = value; }
    }
}

/// <summary>
/// This is a second ScriptableObject with the same container pattern, holding
/// CardSheet_OriginalData rows in its own array.
/// </summary>
[Serializable]
public class CardSheet_Original : ScriptableObject
{
    public CardSheet_OriginalData[] dataArray = null;

    [HideInInspector][SerializeField] public string SheetName = string.Empty;
    [HideInInspector][SerializeField] public string WorksheetName = string.Empty;

    private void OnEnable()
    {
        if (dataArray == null)
        {
            dataArray = new CardSheet_OriginalData[0];
        }
    }
}

[Serializable]
public class CardSheet_OriginalData
{
    [SerializeField]
    private int index = 0;
    /// <summary>
    /// ConceptType and CardType are enums that Unity saves as their underlying numbers, so
    /// reordering their members changes the meaning of existing rows.
    /// </summary>
    [SerializeField]
    private ConceptType concepttype;
    [SerializeField]
    private int tier = 0;
    [SerializeField]
    private CardType cardtype;
    /// <summary>
    /// A free string kept next to the CARDTYPE enum; nothing here ties the two together or checks
    /// that they agree.
    /// </summary>
    [SerializeField]
    private string cardtype2;
    [SerializeField]
    private string cardname;
    [SerializeField]
    private string castcondition;
    [SerializeField]
    private float casttime = 0f;
    /// <summary>
    /// The stack and cast counts are plain ints with no bounds, so zero or negative values are
    /// stored as given.
    /// </summary>
    [SerializeField]
    private int stackmany = 0;
    [SerializeField]
    private int castmany = 0;

    /// <summary>
    /// The effects are five separate field pairs rather than a collection. A sixth needs new fields
    /// and properties, plus changes to any code that walks the numbers.
    /// </summary>
    [SerializeField]
    private string effect1;
    [SerializeField]
    private int amount1 = 0;

    [SerializeField]
    private string effect2;
    [SerializeField]
    private int amount2 = 0;

    [SerializeField]
    private string effect3;
    [SerializeField]
    private int amount3 = 0;

    [SerializeField]
    private string effect4;
    [SerializeField]
    private int amount4 = 0;

    [SerializeField]
    private string effect5;
    [SerializeField]
    private int amount5 = 0;

    /// <summary>
    /// Each conditionN array goes with effectN and amountN only by its number. The arrays start
    /// empty so a new row has no null lists, but the setters still accept null.
    /// </summary>
    [SerializeField]
    private string[] condition1 = new string[0];
    [SerializeField]
    private string[] condition2 = new string[0];
    [SerializeField]
    private string[] condition3 = new string[0];
    [SerializeField]
    private string[] condition4 = new string[0];
    [SerializeField]
    private string[] condition5 = new string[0];
    

    public int Index
    {
        get { return index; }
        set { index = value; }
    }
    public ConceptType CONCEPTTYPE
    {
        get { return concepttype; }
        set { concepttype = value; }
    }
    public int Tier
    {
        get { return tier; }
        set { tier = value; }
    }
    public CardType CARDTYPE
    {
        get { return cardtype; }
        set { cardtype = value; }
    }
    public string Cardtype2
    {
        get { return cardtype2; }
        set { cardtype2 = value; }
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

    public int Stackmany
    {
        get { return stackmany; }
        set { stackmany = value; }
    }

    public int Castmany
    {
        get { return castmany; }
        set { castmany = value; }
    }

    /// <summary>
    /// The getter returns the stored array itself, so editing its elements changes this row without
    /// going through the setter.
    /// </summary>
    public string[] Condition1
    {
        get { return condition1; }
        set { condition1 = value; }
    }
    public string Effect1
    {
        get { return effect1; }
        set { effect1 = value; }
    }

    public int Amount1
    {
        get { return amount1; }
        set { amount1 = value; }
    }

    public string[] Condition2
    {
        get { return condition2; }
        set { condition2 = value; }
    }

    public string Effect2
    {
        get { return effect2; }
        set { effect2 = value; }
    }

    public int Amount2
    {
        get { return amount2; }
        set { amount2 = value; }
    }

    public string[] Condition3
    {
        get { return condition3; }
        set { condition3 = value; }
    }
   
    public string Effect3
    {
        get { return effect3; }
        set { effect3 = value; }
    }

    public int Amount3
    {
        get { return amount3; }
        set { amount3 = value; }
    }

    public string[] Condition4
    {
        get { return condition4; }
        set { condition4 = value; }
    }

    public string Effect4
    {
        get { return effect4; }
        set { effect4 = value; }
    }

    public int Amount4
    {
        get { return amount4; }
        set { amount4 = value; }
    }

    public string[] Condition5
    {
        get { return condition5; }
        set { condition5 = value; }
    }
    public string Effect5
    {
        get { return effect5; }
        set { effect5 = value; }
    }

    public int Amount5
    {
        get { return amount5; }
        set { amount5 = value; }
    }
}
