// Stand-in for the phone platform behind ExternalInterfaceHandler: ads, in-app billing,
// achievements and leaderboard are not rebuilt. It logs each request it gets. A purchase answers
// unpaid ("false"); only a test's own call to SetPaidForTest makes it answer paid.
using System;
using System.Collections.Generic;

public static class PhonePlatform
{
	public static readonly List<string> sLog = new List<string>();
	static bool sbPaid;

	public static void SetPaidForTest(bool bPaid) { sbPaid = bPaid; }

	public static string Request(string type, string id)
	{
		string line = "[platform] " + type + (id == "" ? "" : " " + id);
		sLog.Add(line);
		Console.WriteLine(line);
		return type.StartsWith("InApp") && sbPaid ? "true" : "false";
	}
}
