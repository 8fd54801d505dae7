using UnityEngine;

/// <summary>
/// Reports the achievements of a roll to the platform: a straight, three pairs, two triples.
/// </summary>
public class AchivementsHandler : MonoBehaviour
{
	public void CheckForAchivements(params int[] counts)
	{
		int iSingles = 0, iPairs = 0, iTriples = 0;
		foreach (int iCount in counts)
		{
			if (iCount == 1) iSingles++;
			if (iCount == 2) iPairs++;
			if (iCount == 3) iTriples++;
		}
		if (iSingles == 6)
		{
			Unlock("Straight");
		}
		if (iPairs == 3)
		{
			Unlock("ThreePairs");
		}
		if (iTriples == 2)
		{
			Unlock("TwoTriples");
		}
	}

	void Unlock(string sAchievement)
	{
		Debug.Log("Achievement " + sAchievement);
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Unlock_Achievement, sAchievement, null);
	}
}
