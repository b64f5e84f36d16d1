/*
 * Builds name strings for card sheet rows and orders a list of such names by the number they
 * carry. Work creates an empty GameObject named by GetFileName for the current index and then
 * advances index, so repeated calls step through the sheet rows one by one. SortList reads the
 * third underscore-separated part of each name in nameList as a number and fills sortedList with
 * the names in ascending order of that number.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

using System.Collections.Generic;

public class CardMaker : MonoBehaviour {
    public GameObject ins;

    public int index;
    public OriginalCard originalCard;
    public CardSheet_Original CardSheet_Original;
    public CardPackType cardpackType;

    public List<string> nameList;
    public List<string> locationStringList;

    public List<string> sortedList;
    public List<int> indexList;
    public List<int> sortedIndexList;
    int tempInt;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Work()
    {
        ins = new GameObject();
        
        ins.name = GetFileName(index);

        index++;
    }

    public string GetFileName(int index)
    {

        // Non-negative tiers give a T plus tier segment, others a bare T; spaces, hyphens and
        // colons are stripped from the name. For example, index 5, tier 2 and name "Ice-Bolt X" in
        // the Original pack give Card_Original_5_T2_IceBoltX.
        if (CardSheet_Original.dataArray[index].Tier >= 0)
        {
            return "Card_" + cardpackType.ToString() + "_" + index.ToString() + "_T" + CardSheet_Original.dataArray[index].Tier + "_" + CardSheet_Original.dataArray[index].Cardname.Replace(" ", string.Empty).Replace("-", string.Empty).Replace(":", string.Empty);
        }
        else
        {
            return "Card_" + cardpackType.ToString() + "_" + index.ToString() + "_T_" + CardSheet_Original.dataArray[index].Cardname.Replace(" ", string.Empty).Replace("-", string.Empty).Replace(":", string.Empty);
        }
    }

    public void SortList()
    {
        sortedList.Clear();
        sortedIndexList.Clear();
        indexList.Clear();

        for (int i = 0; i < nameList.Count; i++)
        {
            // Splits on underscores and parses element 2, the index in GetFileName's format:
            // Card_Original_12_T1_X yields 12. A name with fewer parts, or with no number there,
            // throws.
            tempInt = int.Parse(nameList[i].Split(new char[2] { '_', '_' })[2]);
            indexList.Add(tempInt);
            sortedIndexList.Add(tempInt);
        }

        sortedIndexList.Sort(); // 리스트 내용을 오름차순으로 정렬해준다.

        for (int i = 0; i < indexList.Count; i++)
        {
            // Maps each sorted number back to the first name carrying it, so duplicate numbers add
            // that first name more than once.
            tempInt = indexList.FindIndex(a => a == sortedIndexList[i]);
            if (tempInt != -1)
            {
                sortedList.Add(nameList[tempInt]);
            }
        }
    }
}
