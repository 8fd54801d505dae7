// The start: builds the scene, then plays the game from typed commands (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public class Player
{
	/// <summary>A new run on the saved data of prefsPath (when null, on the data PlayerPrefs
	/// holds already) with, when given, a seed that makes the dice repeatable.</summary>
	public Player(int? seed, string prefsPath)
	{
		if (prefsPath != null) PlayerPrefs.Load(prefsPath);
		if (seed.HasValue) UnityEngine.Random.seed = seed.Value;
		GameScene.Build();
		Engine.Step();
	}

	/// <summary>Runs one command; returns what it prints.</summary>
	public string Run(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		string arg = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "tap":
				GameObject target = Find(arg, words.Length > 2 ? int.Parse(words[2]) : 1);
				if (target == null) return "no active object " + arg + "\n";
				Engine.Tap(target);
				return "";
			case "key":
				Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg));
				return "";
			case "slide":
				Engine.Slide(float.Parse(arg, CultureInfo.InvariantCulture));
				return "";
			case "wait":
				for (float t = 0; t < float.Parse(arg, CultureInfo.InvariantCulture) - 1e-4f && !Application.isQuitting; t += Time.deltaTime)
					Engine.Step();
				return "";
			case "show":
				return Show();
			default:
				return "unknown command " + words[0] + "\n";
		}
	}

	static GameObject Find(string name, int n)
	{
		foreach (GameObject g in Engine.sScene)
			if (g.name == name && g.activeInHierarchy && --n == 0) return g;
		return null;
	}

	/// <summary>Each open screen, each active text by name, each button (disabled ones marked)
	/// and each die's face and whether it is kept.</summary>
	public static string Show()
	{
		StringBuilder sb = new StringBuilder();
		int iDie = 0;
		foreach (GameObject g in Engine.sScene)
		{
			if (!g.activeInHierarchy) continue;
			GUIItemButton button = g.GetComponent<GUIItemButton>();
			DiceObjectBet die = g.GetComponent<DiceObjectBet>();
			if (g.GetComponent<GUIItemsManager>() != null) sb.AppendLine("== " + g.name + " ==");
			else if (g.guiText != null) sb.AppendLine(g.name + ": " + g.guiText.text.Replace("\n", " / "));
			else if (button != null) sb.AppendLine(g.name + " [button" + (button.IsDisabled() ? ", disabled]" : "]"));
			else if (g.GetComponent<BetDiceManager>() != null) sb.AppendLine(g.name + " [shaker]");
			else if (die != null)
				sb.AppendLine("die " + ++iDie + ": " + (die._iFaceValue == 0 ? "rolling" : die._iFaceValue.ToString()) + (die._bIsSelected ? " kept" : ""));
		}
		return sb.ToString();
	}

	public static void Main(string[] args)
	{
		int? seed = args.Length > 0 ? int.Parse(args[0]) : null;
		Player player = new Player(seed, Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
		string line;
		while (!Application.isQuitting && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			Console.Write(player.Run(line));
		}
	}
}
