/*
 * Checks the menu's buttons: each locked entry shows its unlock hint until HighScore reaches its
 * threshold and then opens, while sign-in, stats, play and exit change the scene or the engine's
 * flags.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Scenes
{
	[Fact]
	public void PlayLoadsTheGame ()
	{
		Level (0);
		Press ("play");
		Assert.NotNull (Find ("Player"));
	}

	[Fact]
	public void HighscoresOpenTheLeaderboardFrom200 ()
	{
		PlayerPrefs.SetInt ("HighScore", 199);
		Level (0);
		Press ("high");
		Assert.True (Shows ("Score more than 200 to unlock highscores"));
		Assert.DoesNotContain ("leaderboard", Printed);
		PlayerPrefs.SetInt ("HighScore", 200);
		Press ("high");
		Assert.Contains ("leaderboard", Printed);
	}

	[Fact]
	public void AchievementsOpenFrom300 ()
	{
		PlayerPrefs.SetInt ("HighScore", 299);
		Level (0);
		Press ("achievements");
		Assert.True (Shows ("Score more than 300 to unlock achievements"));
		// A leading newline matches only a printed line that begins with achievements, which is
		// the line Social.ShowAchievementsUI prints.
		Assert.DoesNotContain ("\nachievements", "\n" + Printed);
		PlayerPrefs.SetInt ("HighScore", 300);
		Press ("achievements");
		Assert.Contains ("\nachievements", "\n" + Printed);
	}

	[Fact]
	public void StatsOpenFrom400AndBackClosesThem ()
	{
		PlayerPrefs.SetInt ("HighScore", 399);
		PlayerPrefs.SetInt ("GamesNumber", 7);
		Level (0);
		Press ("stats");
		Assert.True (Shows ("Score more than 400 to unlock stats!"));
		PlayerPrefs.SetInt ("HighScore", 400);
		Press ("stats");
		// drawn still holds the tap frame's drawing, so one more frame is needed before the stats
		// panel shows.
		Engine.Frame ();
		Assert.True (Shows ("Total Games Played-  7"));
		Assert.True (Shows ("High score-  400"));
		Assert.False (Drawn ("play"));
		Press ("back");
		Engine.Frame ();
		Assert.True (Drawn ("play"));
		Assert.False (Drawn ("statsGUI"));
	}

	[Fact]
	public void OnlyOneHintShowsAndTheLeaderboardsComesFirst ()
	{
		Level (0);
		Press ("stats");
		Press ("achievements");
		Assert.True (Shows ("Score more than 300 to unlock achievements"));
		Press ("high");
		Assert.True (Shows ("Score more than 200 to unlock highscores"));
		// The three hints share the SpecialLabel style, and only one of them is drawn.
		Assert.Single (Engine.drawn, d => d.style.name == "SpecialLabel");
	}

	[Fact]
	public void SignInThenSignOut ()
	{
		Level (0);
		Press ("gplus");
		Assert.Equal (1, Pref ("loginpressed"));
		Engine.Frame ();
		Assert.False (Drawn ("gplus"));
		Press ("signout");
		Assert.Equal (1, Pref ("logoutpressed"));
		Engine.Frame ();
		Assert.True (Drawn ("gplus"));
		Assert.False (Drawn ("signout"));
	}

	[Fact]
	public void ExitQuits ()
	{
		Level (0);
		Press ("exit");
		Assert.True (Engine.quit);
	}
}
