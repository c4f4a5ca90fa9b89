// The start: builds the menu (level 0), then reads one command a line from standard input and
// prints what the last frame drew. The prefs live in prefs.txt in the working directory.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	const string PrefsFile = "prefs.txt";

	public static void Main ()
	{
		if (File.Exists (PrefsFile))
			foreach (var line in File.ReadAllLines (PrefsFile)) {
				var pair = line.Split ('=');
				// Each line is key=value with an integer value, the form the save at the end
				// writes.
				Engine.prefs [pair [0]] = int.Parse (pair [1]);
			}
		// Register must come before Load, which calls the builder that Register sets.
		Levels.Register ();
		Engine.Load (0);
		string command;
		// The loop ends on Application.Quit, at end of input or on a line reading quit; prefs are
		// saved only after the loop.
		while (!Engine.quit && (command = Console.ReadLine ()) != null && command.Trim () != "quit") {
			if (!Follow (command.Split (' ', StringSplitOptions.RemoveEmptyEntries))) {
				Console.WriteLine ("can't follow: " + command);
				continue;
			}
			// OnGUI refills drawn each frame, so this prints the last frame's drawing; list runs
			// no frame and so prints the previous one again.
			foreach (var drawing in Engine.drawn)
				Console.WriteLine (drawing);
		}
		File.WriteAllLines (PrefsFile, Engine.prefs.Select (pair => pair.Key + "=" + pair.Value));
	}

	static bool Follow (string[] words)
	{
		float x, y;
		if (words.Length == 3 && words [0] == "tap" && Number (words [1], out x) && Number (words [2], out y))
			Engine.Tap (x, y);
		else if (words.Length == 2 && words [0] == "wait" && Number (words [1], out x))
			Engine.Wait (x);
		else if (words.Length == 3 && (words [0] == "hit" || words [0] == "enter")) {
			// Find gives the first live object with exactly that name; if either name is missing,
			// the command fails.
			var a = Engine.Find (words [1]);
			var b = Engine.Find (words [2]);
			if (a == null || b == null)
				return false;
			if (words [0] == "hit")
				Engine.Hit (a, b);
			else
				Engine.Enter (a, b);
		} else if (words.Length == 1 && words [0] == "list") {
			foreach (var o in Engine.scene)
				Console.WriteLine (string.Format (CultureInfo.InvariantCulture, "{0} {1:F2} {2:F2}", o.name, o.transform.position.x, o.transform.position.y));
		} else
			return false;
		return true;
	}

	static bool Number (string word, out float value)
	{
		// Invariant culture, so "0.5" reads the same in every locale.
		return float.TryParse (word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}
}
