// Stand-in for the Unity engine: the static services that the game's scripts call. Sound, the
// leaderboard, achievements, level loads and quitting each print one line instead.
namespace UnityEngine
{
	public static class PlayerPrefs
	{
		public static int GetInt (string key)
		{
			int value;
			return Engine.prefs.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			Engine.prefs [key] = value;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Input
	{
		public static Vector3 mousePosition { get { return new Vector3 (Engine.tapX, Screen.height - Engine.tapY, 0); } }

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && Engine.tapping;
		}
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }

		public static int height { get { return 720; } }
	}

	public static class GUI
	{
		// The first button drawn in a frame that holds the tap takes it; later ones miss it.
		public static bool Button (Rect position, string text, GUIStyle style)
		{
			Engine.drawn.Add (new Drawing ("button", position, text, style));
			if (!Engine.tapping || Engine.tapUsed || !position.Holds (Engine.tapX, Engine.tapY))
				return false;
			Engine.tapUsed = true;
			return true;
		}

		public static void Label (Rect position, string text, GUIStyle style)
		{
			Engine.drawn.Add (new Drawing ("label", position, text, style));
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Engine.Print ("log " + message);
		}
	}

	public static class Application
	{
		public static void LoadLevel (int index)
		{
			Engine.Print ("level " + index);
			Engine.pendingLevel = index;
		}

		public static void Quit ()
		{
			Engine.Print ("quit");
			Engine.quit = true;
		}
	}

	public static class Social
	{
		public static void ShowLeaderboardUI ()
		{
			Engine.Print ("leaderboard");
		}

		public static void ShowAchievementsUI ()
		{
			Engine.Print ("achievements");
		}
	}

	public static class Random
	{
		static readonly System.Random numbers = new System.Random ();

		// The maximum is excluded, as in Unity's integer Range.
		public static int Range (int min, int max)
		{
			return numbers.Next (min, max);
		}
	}
}
