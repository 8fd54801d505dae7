using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A run of the start on fresh saved data: commands as a user types them, results read where a
/// user sees them. A test fails when a script's exception was logged.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected Player mPlayer;

	protected GameTest()
	{
		PlayerPrefs.Load(null);
		PhonePlatform.sLog.Clear();
		PhonePlatform.SetPaidForTest(false);
		DataHandler._fromShopMenu = false;
	}

	protected void Start(int seed = 1)
	{
		mPlayer = new Player(seed, null);
		Do("wait 1.5");
	}

	protected void Do(params string[] commands)
	{
		foreach (string command in commands) Assert.Equal("", mPlayer.Run(command));
	}

	protected static string Text(string name) { return GameObject.Find(name).guiText.text; }
	protected static string Text(string screen, string name) { return GameObject.Find(screen).transform.FindChild(name).guiText.text; }
	protected static bool IsOpen(string name) { return GameObject.Find(name) != null; }
	protected static bool IsDisabled(string name, int n = 1)
	{
		return Engine.sScene.Where(g => g.name == name && g.activeInHierarchy).ElementAt(n - 1).GetComponent<GUIItemButton>().IsDisabled();
	}
	protected static int Requests(string request) { return PhonePlatform.sLog.Count(l => l == "[platform] " + request); }

	protected static List<DiceObjectBet> Dice()
	{
		return Engine.sScene.Where(g => g.activeInHierarchy && g.GetComponent<DiceObjectBet>() != null).Select(g => g.GetComponent<DiceObjectBet>()).ToList();
	}

	protected static BetDiceManager DiceManager()
	{
		return (GameObject.Find("DiceManager(Clone)") ?? GameObject.Find("BetDiceManager(Clone)")).GetComponent<BetDiceManager>();
	}

	/// <summary>Opens a plain game and waits for its first roll to settle.</summary>
	protected void StartPlainGame(int seed = 1)
	{
		Start(seed);
		Do("tap PlayBtn", "wait 5");
	}

	/// <summary>Gives the dice of the current roll these faces, as if they had landed so.</summary>
	protected static void SetFaces(params int[] faces)
	{
		List<DiceObjectBet> dice = Dice().Where(d => !d._bIsSelected).ToList();
		for (int i = 0; i < faces.Length; i++) dice[i]._iFaceValue = faces[i];
	}

	/// <summary>Taps, one after the other, the free die at each place (1 = the first not kept).</summary>
	protected void Keep(params int[] places)
	{
		foreach (int place in places) Engine.Tap(Dice().Where(d => !d._bIsSelected).ElementAt(place - 1).gameObject);
	}

	/// <summary>Keeps three 1s of the current roll (1000) and banks them.</summary>
	protected void BankThreeOnes()
	{
		SetFaces(1, 1, 1, 2, 3, 4);
		Keep(1, 1, 1);
		Do("tap CollectBtn", "wait 3");
	}

	/// <summary>Reports a roll of these faces to the dice manager, as its dice do once at rest.</summary>
	protected static void Roll(params int[] faces)
	{
		foreach (int face in faces) DiceManager().UpdateValueinDice(face);
	}

	public void Dispose()
	{
		Assert.Empty(Debug.sExceptions);
	}
}
