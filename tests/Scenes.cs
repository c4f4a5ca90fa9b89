// Drives the scenes as the host builds them, through the stand-in's taps, frames and contacts.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class Scenes
{
	/// <summary>
	/// Catches Engine.Print and Debug lines, which go to Console, for Printed.
	/// </summary>
	readonly StringWriter printed = new StringWriter ();

	/// <summary>
	/// xUnit builds one instance per test, so this resets the static engine state each time; that
	/// shared state is also why the tests run one at a time.
	/// </summary>
	protected Scenes ()
	{
		System.Console.SetOut (printed);
		Engine.prefs.Clear ();
		Engine.quit = false;
		Time.timeScale = 1;
		Levels.Register ();
	}

	protected string Printed { get { return printed.ToString (); } }

	protected static void Level (int level)
	{
		Engine.Load (level);
		// One frame runs Start and OnGUI, so drawn holds the buttons that Press looks for.
		Engine.Frame ();
	}

	// A started run of the game.
	protected static GameObject Run ()
	{
		Level (1);
		Press ("start");
		Engine.Frame ();
		return Find ("Player");
	}

	protected static void Press (string style)
	{
		var rect = Engine.drawn.First (d => d.kind == "button" && d.style.name == style).rect;
		// Taps one pixel inside the top left corner, which Rect.Holds counts as inside; First
		// throws if no such button was drawn.
		Engine.Tap (rect.x + 1, rect.y + 1);
	}

	protected static bool Drawn (string style)
	{
		return Engine.drawn.Any (d => d.style.name == style);
	}

	protected static bool Shows (string text)
	{
		return Engine.drawn.Any (d => d.text == text);
	}

	protected static int Pref (string key)
	{
		return PlayerPrefs.GetInt (key);
	}

	protected static GameObject Find (string name)
	{
		return Engine.Find (name);
	}

	protected static GameObject Last (string name)
	{
		// Scene order is creation order, so this is the newest object with the prefix.
		return Engine.scene.Last (o => o.name.StartsWith (name));
	}

	protected static int Count (string name)
	{
		return Engine.scene.Count (o => o.name == name);
	}

	protected static Vector3 Velocity (GameObject o)
	{
		return o.GetComponent<Rigidbody> ().velocity;
	}

	protected static void NextSegment (GameObject player)
	{
		Engine.Enter (player, Find ("Trigger1"));
	}
}
