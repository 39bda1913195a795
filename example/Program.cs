using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the game as the engine would: loads the main menu scene and runs it, driven by typed
/// commands, one a line: wait SECONDS, click TEXT, click X Y, key NAME, type TEXT, screen. Input
/// is followed by two frames, the one that takes it and the one that shows what it did. After each
/// command the engine log lines that are new are printed.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Engine.prefsFile = Path.Combine(Directory.GetCurrentDirectory(), "settings.prefs.json");
		MainMenuScene.Build();
		int printed = 0;
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0) continue;
			try { Run(line); }
			catch (Exception e) when (e is InvalidOperationException || e is FormatException || e is ArgumentException) { Console.WriteLine("error: " + e.Message); }
			for (; printed < Engine.Log.Count; printed++) Console.WriteLine(Engine.Log[printed]);
		}
	}

	static void Run(string line)
	{
		int space = line.IndexOf(' ');
		string command = space < 0 ? line : line.Substring(0, space);
		string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
		string[] point = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float x, y;
		switch (command)
		{
			case "wait":
				Engine.Run(float.Parse(rest, CultureInfo.InvariantCulture));
				break;
			case "click":
				if (point.Length == 2 && float.TryParse(point[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
						&& float.TryParse(point[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
					Engine.Click(x, y);
				else
					Engine.ClickButton(rest);
				Settle();
				break;
			case "key":
				KeyCode key;
				if (!Enum.TryParse(rest, out key)) throw new ArgumentException("unknown key " + rest);
				Engine.Press(key);
				Engine.Release(key);
				Settle();
				break;
			case "type":
				Engine.Type(rest);
				Settle();
				break;
			case "screen":
				foreach (DrawnControl control in Engine.Drawn) Console.WriteLine(control);
				break;
			default:
				throw new InvalidOperationException("unknown command " + command);
		}
	}

	static void Settle()
	{
		Engine.Frame();
		Engine.Frame();
	}
}
