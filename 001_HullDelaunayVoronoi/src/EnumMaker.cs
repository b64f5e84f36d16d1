/*
 * Orders nameList by a number embedded in each name and writes the result to sortedList. Both sort
 * methods split each name at underscores, parse one segment as an int, and sort those numbers.
 * They then look up which name owns each sorted number.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnumMaker : MonoBehaviour
{
    public enum EnumName
    {
        BGM,
        SFX,
        Effect,
        Condition,
        Card_Original,
        Node,
        Enemy,
        CardEffect,
        Situation,
        Situation_Image,
        Preset,
        Condition_CardTag,
        Map,
        Environment,
        Seal,
        Portrait,
        Cutscene,
        Training,
        Training_Image,
    }

    public List<string> nameList;
    public List<int> indexList;
    public List<int> sortedIndexList;
    public List<string> sortedList;

    private int tempInt;

    public List<string> locationStringList;

    public EnumName enumName;

    void Start()
    {
    }

    /// Index가 꼬여있는 상황을 방지하고자 Sort.

    public void SortList()
    {
        indexList.Clear();
        sortedList.Clear();
        sortedIndexList.Clear();

        for (int i = 0; i < nameList.Count; i++)
        {
            // Both array entries are the same character, so this splits at every underscore. For a
            // name like A_12_B, the segment at index 1 is 12. A segment that is not a number makes
            // int.Parse throw.
            tempInt = int.Parse(nameList[i].Split(new char[] { '_', '_' })[1]);
            indexList.Add(tempInt);
            sortedIndexList.Add(tempInt);
        }

        sortedIndexList.Sort();
        for (int i = 0; i < indexList.Count; i++)
        {
            // FindIndex returns the first match, so two names with the same number both resolve to
            // the first of them.
            tempInt = indexList.FindIndex(a => a == sortedIndexList[i]);
            if (tempInt != -1)
            {
                sortedList.Add(nameList[tempInt]);
            }
        }
    }

    public void SortList_Card()
    {
        indexList.Clear();
        sortedList.Clear();
        sortedIndexList.Clear();
        for (int i = 0; i < nameList.Count; i++)
        {
            // Card names use the third underscore segment instead: for A_B_7_C the number is 7.
            tempInt = int.Parse(nameList[i].Split(new char[] { '_', '_', '_', '_' })[2]);
            indexList.Add(tempInt);
            sortedIndexList.Add(tempInt);
        }

        sortedIndexList.Sort();
        for (int i = 0; i < indexList.Count; i++)
        {
            tempInt = indexList.FindIndex(a => a == sortedIndexList[i]);
            if (tempInt != -1)
            {
                sortedList.Add(nameList[tempInt]);
            }
        }
    }
}
