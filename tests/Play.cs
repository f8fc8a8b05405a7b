using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh from the example's scenes, with its save folder and working
/// folder in a new temp folder, and plays it with the example's input lines.
/// </summary>
public abstract class Play {
	readonly StringWriter output = new StringWriter();

	protected Play() {
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		Directory.SetCurrentDirectory(Application.persistentDataPath);
		Console.SetOut(output);
		Engine.Launch(Scenes.all);
	}

	/// <summary>What the game printed while it did this.</summary>
	protected string Said(Action act) {
		int start = output.GetStringBuilder().Length;
		act();
		return output.ToString().Substring(start);
	}

	/// <summary>Plays the lines and returns what they printed.</summary>
	protected string Run(params string[] lines) => Said(() => Array.ForEach(lines, Program.Do));

	protected string All => output.ToString();

	/// <summary>The object's line in the output of look, or null when it shows nothing.</summary>
	protected static string Look(string name) {
		TextWriter all = Console.Out;
		StringWriter look = new StringWriter();
		Console.SetOut(look);
		Program.Do("look");
		Console.SetOut(all);
		return look.ToString().Split('\n').Select(l => l.TrimEnd()).FirstOrDefault(l => l.Split(':', ' ')[0] == name);
	}

	protected static void Until(Func<bool> done, float seconds = 60) {
		for (int n = 0; n < seconds / Engine.step && !done(); n++)
			Engine.Step();
		Assert.True(done());
	}

	protected string StartFight() => Run("click NewGameButton", "wait 5.1");

	/// <summary>Clicks timed on the bar for normal hits, each 1 s after the last click.</summary>
	protected string Hits(int count) => string.Concat(Enumerable.Range(0, count).Select(_ => Run("wait 1", "click")));

	protected static T Script<T>(string name) => GameObject.Find(name).GetComponent<T>();
}
