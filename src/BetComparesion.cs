using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Orders dice by their face.
/// </summary>
public class BetComparesion : IComparer<GameObject>
{
	public int Compare(GameObject a, GameObject b)
	{
		return a.GetComponent<DiceObjectBet>()._iFaceValue.CompareTo(b.GetComponent<DiceObjectBet>()._iFaceValue);
	}
}
