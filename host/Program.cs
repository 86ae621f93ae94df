// The start: registers the scene builders, loads 0_Logo and plays typed lines (stdin or a file).
//   run <seconds> | send <object> <handler> [int|string] | click <object> | escape | screen | quit
//   coupon <quantity> | coupon_fail <message> | offerwall <rewardkey> <quantity>  (the Igaworks SDK's answers)
//   tapjoy <quantity>  (currency earned on the Tapjoy offerwall)
// <object> is a name or a path tail ("Btn_Turret_3/BTN_UPGRADE"); active objects are preferred.
// A tap (send, click) or escape is followed by one frame.
using System;
using System.IO;
using System.Text;
using UnityEngine;

public static class Game
{
	public static void Start(string prefsPath = "playerprefs.prefs")
	{
		Engine.PrefsPath = prefsPath;
		Engine.Reset();
		Build.Clear();
		Engine.RegisterScene("0_Logo", Scenes_Lobby.Logo);
		Engine.RegisterScene("GamePlay", Scenes_Lobby.GamePlay);
		Scenes_Battle.Register();
		Engine.LoadScene("0_Logo");
	}

	// One input line; returns what it prints (screen text, or an error), "" otherwise, null on quit.
	public static string Exec(string line)
	{
		string[] w = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return "";
		switch (w[0])
		{
			case "run": Engine.Run(float.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture)); return "";
			case "escape": Engine.PressKey(KeyCode.Escape); Engine.Step(Engine.FixedStep); return "";
			case "screen": return Screen();
			case "quit": return null;
			case "coupon": IgaworksUnityAOS.IgaworksUnityPluginAOS.Coupon.Succeed(long.Parse(w[1])); Engine.Step(Engine.FixedStep); return "";
			case "coupon_fail": IgaworksUnityAOS.IgaworksUnityPluginAOS.Coupon.Fail(w[1]); Engine.Step(Engine.FixedStep); return "";
			case "offerwall": IgaworksUnityAOS.IgaworksUnityPluginAOS.Adpopcorn.EarnRewardAndClose(w[1], int.Parse(w[2])); Engine.Step(Engine.FixedStep); return "";
			case "tapjoy": TapjoyUnity.Tapjoy.currencyBalance += int.Parse(w[1]); return "";
			case "send":
			case "click":
				GameObject go = Find(w[1]);
				if (go == null) return "no object " + w[1];
				if (!go.activeInHierarchy) return w[1] + " is not active";
				if (w[0] == "click")
				{
					Collider col = go.GetComponent<Collider>();
					if (col != null && !col.enabled) return w[1] + " is locked";
					go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
				}
				else if (w.Length < 4) go.SendMessage(w[2]);
				else if (int.TryParse(w[3], out int n)) go.SendMessage(w[2], n);
				else go.SendMessage(w[2], w[3]);
				Engine.Step(Engine.FixedStep);
				return "";
		}
		return "unknown: " + line;
	}

	// Scene name, then "parent/label: text" for every active UILabel with text.
	public static string Screen()
	{
		StringBuilder sb = new StringBuilder("scene: " + Application.loadedLevelName + "\n");
		foreach (GameObject go in Engine.SceneObjects)
		{
			UILabel l = go.GetComponent<UILabel>();
			if (l == null || !go.activeInHierarchy || string.IsNullOrEmpty(l.text)) continue;
			Transform p = go.transform.parent;
			sb.Append(p != null ? p.name + "/" : "").Append(go.name).Append(": ").Append(l.text).Append('\n');
		}
		return sb.ToString();
	}

	// A scene object by name or path tail ("A/B": B whose parent is A), active ones first.
	public static GameObject Find(string path)
	{
		string[] parts = path.Split('/');
		GameObject found = null;
		foreach (GameObject go in Engine.SceneObjects)
		{
			Transform t = go.transform;
			bool ok = true;
			for (int i = parts.Length - 1; i >= 0 && ok; i--, t = t.parent)
				ok = t != null && t.name == parts[i];
			if (!ok) continue;
			if (go.activeInHierarchy) return go;
			found ??= go;
		}
		return found;
	}
}

public static class Program
{
	public static void Main(string[] args)
	{
		Game.Start();
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		for (string line; (line = input.ReadLine()) != null;)
		{
			if (args.Length > 0) Console.WriteLine("> " + line);
			string output;
			try { output = Game.Exec(line); }
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) { output = "bad line: " + line; }
			if (output == null) break;
			if (output != "") Console.Write(output.EndsWith("\n") ? output : output + "\n");
		}
	}
}
