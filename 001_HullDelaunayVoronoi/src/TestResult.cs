/*
 * Holds per-card test statistics and writes them as CSV rows. TestResult adds up win and loss
 * counts for one card index, either from battle scoring or through AddResult, which parses a row
 * in the GetResult layout. GetPoint turns those counts into win and use ratios, and
 * GetResult_Calcutated writes them out. CalculateResult holds averages for one card type, and
 * EnemyResult builds one row per enemy battle from its point array.
 */
using UnityEngine;
using System;

[Serializable]
public class TestResult
{
	public float cardIndex; //카드 INDEX
	public float deck_Win; //덱으로서 승리
	public float deck_Lose; //덱으로서 패배
	public float useMany_Win;
	public float useMany_Lose;
	public float count_Win;
	public float count_Lose;

	public string[] stringArray;

	//계산될 부분
	public float winRatio;
	public float manyRatio;
	public float point;
	public string[] stringArray_Calculated;
	
	//분석 관련
	public float winRatio_Avg; //목록 내 평균

	public TestResult(int _index)
	{
		cardIndex = _index;
		deck_Win = 0;
		deck_Lose = 0;
		useMany_Win = 0;
		useMany_Lose = 0;
		count_Win = 0;
		count_Lose = 0;
		stringArray = new string[7];
		point = 0;
		winRatio = 0;
		manyRatio = 0;
		stringArray_Calculated = new string[4];
	}

	/// <summary>
	/// Worked example: deck_Win 3, count_Win 1, deck_Lose 2 and count_Lose 2 give a total of 8 and
	/// a winRatio of 0.5. If the uses total 6 and the base cast count is 3, manyRatio is 6 / (8 *
	/// 3) = 0.25. For card index 12, point is 0.50012. A total of zero is treated as 1, so a card
	/// that was never scored gets 0 for both ratios.
	/// </summary>
	public float GetPoint()
	{
		float _Count = deck_Win + count_Win + deck_Lose + count_Lose;
		if(_Count <= 0) _Count = 1;
		winRatio = (deck_Win + count_Win)/(_Count);
		manyRatio = ((useMany_Win + useMany_Lose))/(_Count * Mathf.Max(1,CardManager.instance.GetCastMany(CardPackType.Original, Mathf.RoundToInt(cardIndex))));	

		point = winRatio;
		point += cardIndex * 0.00001f; //갖고 있는 value값이 동일 할 경우 다음 기준으로 정렬 : Index순서
		return point;

	}
	
	/// <summary>
	/// Column 0, the index, is not read here. Columns 1 to 6 are added to the totals in the same
	/// order GetResult writes them, so several rows for one card add up.
	/// </summary>
	public void AddResult(string[] _stringArray)
	{
		deck_Win += float.Parse(_stringArray[1]);
		deck_Lose += float.Parse(_stringArray[2]);
		useMany_Win += float.Parse(_stringArray[3]);
		useMany_Lose += float.Parse(_stringArray[4]);
		count_Win += float.Parse(_stringArray[5]);
		count_Lose += float.Parse(_stringArray[6]);
	}



	public string GetResult()
	{
		stringArray[0] = cardIndex.ToString();
		stringArray[1] = deck_Win.ToString();
		stringArray[2] = deck_Lose.ToString();
		stringArray[3] = useMany_Win.ToString();
		stringArray[4] = useMany_Lose.ToString();
		stringArray[5] = count_Win.ToString();
		stringArray[6] = count_Lose.ToString();

		return string.Join(",", stringArray);
		
	}
	public string GetResult_Calcutated()
	{
		stringArray_Calculated[0] = cardIndex.ToString();
		stringArray_Calculated[1] = winRatio.ToString();
		stringArray_Calculated[2] = manyRatio.ToString();
		stringArray_Calculated[3] = point.ToString();

		return string.Join(",", stringArray_Calculated);
		
	}
}


[Serializable]
public class CalculateResult
{
	public CardType type;
	public int many;
	public float winRate;
	public float manyRate;


	public CalculateResult(CardType _type, int _many, float _winRate, float _manyRate)
	{
		type = _type;
		many = _many;
		winRate = _winRate;
		manyRate = _manyRate;
	}

}


[Serializable]
public class EnemyResult
{
	public string index;
	public string[] enemyHealthArray;
	public string[] playerHealthArray;
	public string[] retArray;
	public string[] pointArray;


	public EnemyResult()
	{
		enemyHealthArray = new string[11];
		playerHealthArray = new string[11];
		retArray = new string[17];
		pointArray = new string[15];
	}

	/// <summary>
	/// Fills the 17 slots with the index, the aggression taken from the tester's nowAggroIndex
	/// minus 1, and the 15 points. The two health arrays do not go into this row.
	/// </summary>
	public string GetResult()
	{
		retArray[0] = index;
		retArray[1] = (Aggression)(GameSceneManager.instance.tester.nowAggroIndex-1)+"";
		for(int i = 0; i < pointArray.Length; i++)
		{
			retArray[i+2] = pointArray[i];
		}
		return string.Join(",", retArray);
		
	}
}
