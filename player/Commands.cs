using System;
using System.Text;
using UnityEngine;

/// <summary>
/// The typed commands that stand in for touches and keys, one a line: a control's number or
/// caption clicks it; "hold KEY [frames]" holds a key; "wait [frames]" lets frames pass; "quit".
/// </summary>
public static class Commands
{
	const int DefaultFrames = 50;

	/// <summary>
	/// Runs one command; false once the game is to stop.
	/// </summary>
	public static bool Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		int frames = words.Length > 1 && int.TryParse(words[^1], out int n) ? n : DefaultFrames;
		if (words[0] == "quit")
			return false;
		if (words[0] == "wait")
			Frames(frames);
		else if (words[0] == "hold" && words.Length > 1 && Enum.TryParse(words[1], out KeyCode key))
		{
			Engine.heldKeys.Add(key);
			Frames(frames);
			Engine.heldKeys.Remove(key);
		}
		else if (Find(line.Trim()) is Engine.Control control)
		{
			// The click is taken on the next frame; one more frame shows what it changed.
			Engine.Click(control.rect.x + control.rect.width / 2, control.rect.y + control.rect.height / 2);
			Frames(2);
		}
		else
			Console.WriteLine("? " + line.Trim() + ": not a control's number or caption, nor hold, wait or quit");
		return !Engine.quit;
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++)
			Engine.Step();
	}

	/// <summary>
	/// A control of the last frame, by its number, its caption or, where that is empty, its style.
	/// </summary>
	static Engine.Control Find(string text)
	{
		if (int.TryParse(text, out int number))
			return number >= 1 && number <= Engine.drawn.Count ? Engine.drawn[number - 1] : null;
		foreach (Engine.Control c in Engine.drawn)
			if (c.kind == "button" && string.Equals(c.text == string.Empty ? c.style : c.text, text, StringComparison.OrdinalIgnoreCase))
				return c;
		return null;
	}

	/// <summary>
	/// The controls drawn in the last frame, one a line with its number, on the 1280x720 screen.
	/// </summary>
	public static string Describe()
	{
		StringBuilder screen = new StringBuilder("-- " + Engine.level + "\n");
		for (int i = 0; i < Engine.drawn.Count; i++)
		{
			Engine.Control c = Engine.drawn[i];
			string caption = c.text == string.Empty ? "[" + c.style + "]" : "\"" + c.text + "\"";
			screen.AppendLine($"{i + 1,3}. {c.kind,-6} {caption} at {c.rect.x:0},{c.rect.y:0} {c.rect.width:0}x{c.rect.height:0}");
		}
		return screen.ToString();
	}
}
