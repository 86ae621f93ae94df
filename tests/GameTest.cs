using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the host does (Game.Start, typed lines) on a fresh save file.
public abstract class GameTest : IDisposable
{
	protected readonly List<string> Log = new List<string>();
	readonly string prefs = Path.Combine(Path.GetTempPath(), "game_" + Guid.NewGuid().ToString("N") + ".prefs");

	protected GameTest()
	{
		Engine.Log = Log.Add;
		System.Globalization.CultureInfo.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("en-US");   // a device in English, whatever the machine's LANG
		Prime31.PlayGameServices.signedIn = false;
		Prime31.PlayGameServices.snapshots.Clear();
		GoogleIAB.nextPurchasePaid = false;
		TapjoyUnity.Tapjoy.currencyBalance = 0;
		Game.Start(prefs);
		Exec("run 3");
	}

	// Starts again on the same save file, as a second start of the host does.
	protected void Restart()
	{
		Game.Start(prefs);
		Exec("run 3");
	}

	// Runs typed lines; a tap that cannot reach its object fails the test.
	protected string Exec(params string[] lines)
	{
		string output = "";
		foreach (string line in lines)
		{
			string o = Game.Exec(line);
			Assert.False(o.StartsWith("no object") || o.Contains(" is not active") || o.Contains(" is locked") || o.StartsWith("unknown"), o);
			output += o;
		}
		return output;
	}

	protected void EndTutorial() => Exec("escape", "run 0.1");

	protected static DataManager.GameData Data => DataManager.Instance.gameData;
	protected static GameScript_Main Main => GameScript_Main.instance;
	protected static string Text(string path) => Game.Find(path).GetComponent<UILabel>().text;

	public void Dispose()
	{
		Assert.DoesNotContain(Log, l => l.Contains("Exception") || l.StartsWith("Error"));
		File.Delete(prefs);
	}
}
