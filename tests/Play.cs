using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in and PlayerPrefs are shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as player/ does: its scenes, its typed commands, fresh saved progress.
/// </summary>
public static class Play
{
	static Play()
	{
		Scenes.Register();
	}

	/// <summary>
	/// A fresh start on the garage with the given saved progress, as the program starts.
	/// </summary>
	public static void Start(params (string key, int value)[] prefs)
	{
		PlayerPrefs.Open(null);
		foreach ((string key, int value) in prefs)
			PlayerPrefs.SetInt(key, value);
		Engine.Start("garag");
	}

	/// <summary>
	/// A fresh start with English chosen, on track 1 with the first car.
	/// </summary>
	public static void Race(params (string key, int value)[] prefs)
	{
		Start(prefs.Append(("choiceLanguage", 1)).ToArray());
		Do("Continue", "Best 0 m.");
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Commands.Run(command);
	}

	/// <summary>
	/// Clicks the nth control with this caption or, where it has none, this style.
	/// </summary>
	public static void Tap(string caption, int nth)
	{
		int[] numbers = Enumerable.Range(1, Engine.drawn.Count).Where(i => Engine.drawn[i - 1].text == caption || Engine.drawn[i - 1].style == caption).ToArray();
		Commands.Run(numbers[nth].ToString());
	}

	public static bool Shows(string caption) => Engine.drawn.Any(c => c.text == caption);

	/// <summary>
	/// The caption drawn at this x, such as the race HUD's labels.
	/// </summary>
	public static string At(int x) => Engine.drawn.FirstOrDefault(c => (int)System.MathF.Round(c.rect.x) == x)?.text;

	public static int Coins => PlayerPrefs.GetInt("PlayerCoin");

	/// <summary>
	/// The distance on the race HUD, in metres.
	/// </summary>
	public static int Metres => int.Parse(At(346).Split('m')[0]);
}
