using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Scenes
{
	[Fact]
	public void StartScreenFreezesTheGameAndPromotesTheLastScore ()
	{
		PlayerPrefs.SetInt ("HighScore", 50);
		PlayerPrefs.SetInt ("ScorePref", 80);
		Level (1);
		Assert.Equal (80, Pref ("HighScore"));
		Assert.Contains ("sound HighScoreSound", Printed);
		Engine.Wait (1);
		// The start screen holds the player at the x 0 that Levels gives it.
		Assert.Equal (0f, Find ("Player").transform.position.x);
		Press ("Credits");
		Assert.True (Drawn ("CreditText"));
		Press ("start");
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (1, Pref ("IsStarted"));
	}

	[Fact]
	public void ALastScoreNotAboveTheBestStaysOut ()
	{
		PlayerPrefs.SetInt ("HighScore", 80);
		PlayerPrefs.SetInt ("ScorePref", 80);
		Level (1);
		Assert.Equal (80, Pref ("HighScore"));
		Assert.DoesNotContain ("HighScoreSound", Printed);
	}

	[Fact]
	public void ARightTapFliesAndTheScoreIsTheDistance ()
	{
		var player = Run ();
		Engine.Tap (1000, 300);
		Assert.InRange (Velocity (player).y, 2.8f, 3f);
		Engine.Wait (2);
		var x = player.transform.position.x;
		Engine.Frame ();
		Assert.Equal ((int)x, Pref ("PresentScore"));
		Assert.True (Shows ("Distance-" + (int)x));
		Assert.True (Shows ("Best-0"));
	}

	[Fact]
	public void ALeftTapFiresAShotThatLastsThreeSeconds ()
	{
		var player = Run ();
		var x = player.transform.position.x;
		Engine.Tap (200, 300);
		var shot = Find ("BulletPlayer(Clone)");
		Assert.Equal (x + 0.25f, shot.transform.position.x, 3);
		// 2.9 s is 145 frames and 0.1 s is five more, so the shot is still there after 145 frames
		// and gone after 150.
		Engine.Wait (2.9f);
		Assert.Contains (shot, Engine.scene);
		Engine.Wait (0.1f);
		Assert.DoesNotContain (shot, Engine.scene);
	}

	[Fact]
	public void EachHalfOfTheScreenDoesOneThing ()
	{
		var player = Run ();
		Engine.Wait (1);
		Engine.Tap (1000, 300);
		Assert.Equal (0, Count ("BulletPlayer(Clone)"));
		Engine.Wait (1);
		Engine.Tap (200, 300);
		Assert.True (Velocity (player).y < 0);
		Assert.Equal (1, Count ("BulletPlayer(Clone)"));
	}

	[Fact]
	public void NoShotBeforeStartOrWhilePaused ()
	{
		Level (1);
		Engine.Tap (200, 300);
		Press ("start");
		Engine.Frame ();
		Press ("Pause");
		var shots = Count ("BulletPlayer(Clone)");
		Engine.Tap (200, 300);
		Assert.Equal (shots, Count ("BulletPlayer(Clone)"));
	}

	[Fact]
	public void ATriggerBuildsTheNextSegment ()
	{
		var player = Run ();
		NextSegment (player);
		var segment = Last ("Prefab");
		// Each trigger entry places a segment 19.8 further on and its trigger 10 beyond that
		// segment.
		Assert.Equal (19.8f, segment.transform.position.x, 3);
		var trigger = Last ("Trigger1(Clone)");
		Assert.Equal (29.8f, trigger.transform.position.x, 3);
		Engine.Enter (player, trigger);
		Assert.DoesNotContain (trigger, Engine.scene);
		// Find still gets the live Trigger1 that Levels placed at x 10, since clones are named
		// Trigger1(Clone), so NextSegment keeps working.
		Assert.NotNull (Find ("Trigger1"));
		Assert.Equal (39.6f, Last ("Prefab").transform.position.x, 3);
		Assert.Equal (49.6f, Last ("Trigger1(Clone)").transform.position.x, 3);
		Engine.Enter (player, segment);
		Assert.DoesNotContain (segment, Engine.scene);
		Assert.Equal (1, Pref ("CanReset"));
	}

	[Fact]
	public void TheScoreTierPicksTheSegment ()
	{
		Level (1);
		var player = Find ("Player");
		foreach (var tier in new[] { new[] { 100, 1, 5 }, new[] { 101, 4, 7 }, new[] { 201, 6, 9 } }) {
			player.transform.position.x = tier [0];
			Engine.Frame ();
			for (int i = 0; i < 40; i++) {
				NextSegment (player);
				// Index 6 is the digit after "Prefab"; x 100 allows segments 1 to 5, x 101 allows
				// 4 to 7 and x 201 allows 6 to 9.
				Assert.InRange (Last ("Prefab").name [6] - '0', tier [1], tier [2]);
			}
		}
	}

	[Fact]
	public void AnArmedRobotWalksAndFiresThreeShots ()
	{
		NextSegment (Run ());
		var robots = Count ("robot");
		Assert.Equal (-1f, Velocity (Find ("robot")).x);
		Assert.DoesNotContain (Engine.prefs, pair => pair.Key.StartsWith ("CanEnemyStart") && pair.Value == 1);
		// The counts are per robot counted before any shot; 6.1 s is 305 frames.
		Engine.Wait (6.1f);
		Assert.Equal (3 * robots, Count ("BulletEnemy(Clone)"));
		Engine.Wait (2);
		Assert.Equal (2 * robots, Count ("BulletEnemy(Clone)"));
		Engine.Wait (4);
		Assert.Equal (0, Count ("BulletEnemy(Clone)"));
	}

	[Fact]
	public void OnlyTheFirstRobotOfAKeyActs ()
	{
		var segment = Run ().GetComponent<PlayerController> ().Pre4;
		PlayerPrefs.SetInt ("CanEnemyStart7", 1);
		// The template's root is at x 0, so Instantiate moves each copy and its robot by 20 and by
		// 40.
		Object.Instantiate (segment, new Vector3 (20, 0, 0), Quaternion.identity);
		Object.Instantiate (segment, new Vector3 (40, 0, 0), Quaternion.identity);
		Engine.Frame ();
		var walking = Engine.scene.Where (o => o.name == "robot").Select (o => Velocity (o).x);
		// Scene order is creation order, so the first copy's robot comes first.
		Assert.Equal (new[] { -1f, 0f }, walking);
	}

	[Fact]
	public void EnemyShotsFlyLeftAndEndTheRun ()
	{
		var player = Run ();
		NextSegment (player);
		Engine.Wait (4.1f);
		var shots = Engine.scene.Where (o => o.name == "BulletEnemy(Clone)").ToArray ();
		Assert.Equal (-4f, Velocity (shots [0]).x);
		Engine.Tap (200, 300);
		Engine.Hit (shots [0], Find ("BulletPlayer(Clone)"));
		Assert.Equal (-180f, shots [0].transform.position.y);
		Engine.Hit (shots [1], player);
		Assert.Equal (1, Pref ("GameOver"));
		Assert.False (player.GetComponent<PlayerController> ().enabled);
		Engine.Tap (1000, 300);
		Assert.True (Velocity (player).y < 2);
	}

	[Fact]
	public void PlayerShotsHitRobotsTntAndScenery ()
	{
		var player = Run ();
		NextSegment (player);
		Engine.Tap (200, 300);
		var shot = Last ("BulletPlayer(Clone)");
		Engine.Frame ();
		Assert.Equal (6f, Velocity (shot).x);
		var robot = Find ("robot");
		Engine.Hit (shot, robot);
		Assert.Equal (20, Pref ("FiredScores"));
		Assert.Equal (-100f, robot.transform.position.y, 0);
		Assert.Equal (-180f, shot.transform.position.y, 0);
		Assert.Equal (1, Count ("Flames(Clone)"));
		Engine.Tap (200, 300);
		Engine.Hit (Last ("BulletPlayer(Clone)"), Find ("TNT"));
		Assert.Null (Find ("TNT"));
		Assert.Equal (2, Count ("Flames(Clone)"));
		Engine.Tap (200, 300);
		shot = Last ("BulletPlayer(Clone)");
		Engine.Hit (shot, Find ("Building"));
		Assert.Equal (-180f, shot.transform.position.y, 0);
	}

	[Fact]
	public void AHitRobotComesBackOnlyWhenCanResetIsSet ()
	{
		var player = Run ();
		NextSegment (player);
		var parked = Last ("robot");
		// BulletPlayer without (Clone) is the live bullet that Levels leaves at x 0.25, y 2, used
		// here only as something to hit with.
		Engine.Hit (Find ("BulletPlayer"), parked);
		Engine.Wait (5.1f);
		Assert.True (parked.transform.position.y < -100);
		NextSegment (player);
		var robot = Last ("robot");
		NextSegment (player);
		// Entering a segment sets CanReset, so this hit robot is put back where it stood, unlike
		// the one hit before.
		Engine.Enter (player, Last ("Prefab"));
		var at = robot.transform.position;
		Engine.Hit (Find ("BulletPlayer"), robot);
		Engine.Wait (5.1f);
		Assert.Equal (at.y, robot.transform.position.y, 3);
		Assert.Equal (at.x, robot.transform.position.x, 3);
		Assert.Equal (0, Pref ("CanReset"));
	}

	[Fact]
	public void CrashingEndsTheRunAndTntBlowsUp ()
	{
		var player = Run ();
		Engine.Wait (1);
		Engine.Hit (player, Find ("Floor"));
		Assert.Equal (1, Pref ("GameOver"));
		var score = Pref ("PresentScore");
		Engine.Wait (1);
		Assert.Equal (score, Pref ("PresentScore"));
		Engine.Hit (player, Find ("TNT"));
		Assert.Null (Find ("TNT"));
		Assert.Equal (1, Count ("Flames(Clone)"));
	}

	[Fact]
	public void PauseAndPlaySwitchTime ()
	{
		Run ();
		Press ("Pause");
		// A zero time scale makes each frame's step zero, so time stands still and bodies do not
		// move.
		Assert.Equal (0f, Time.timeScale);
		Engine.Frame ();
		Assert.False (Drawn ("Pause"));
		Press ("Play");
		Assert.Equal (1f, Time.timeScale);
		Engine.Frame ();
		Assert.False (Drawn ("Play"));
	}

	[Fact]
	public void GameOverScoresThenPlayAgainAndHomeKeepTheStats ()
	{
		var player = Run ();
		NextSegment (player);
		Engine.Tap (200, 300);
		Engine.Hit (Last ("BulletPlayer(Clone)"), Find ("robot"));
		Engine.Wait (2);
		Engine.Hit (player, Find ("Floor"));
		var distance = Pref ("PresentScore");
		Assert.True (Shows ("Score= " + distance + " + 20 = " + (distance + 20)));
		Assert.Equal (distance + 20, Pref ("ScorePref"));
		Press ("PlayAgain");
		Assert.Equal (1, Pref ("GamesNumber"));
		Assert.Equal (distance + 20, Pref ("AvgScores"));
		Assert.Equal (1, Pref ("TotEneKilled"));
		Assert.Equal (distance, Pref ("TotDis"));
		// Press ends with the level load; the new scene starts on this frame, and the score is
		// promoted as in the first test.
		Engine.Frame ();
		Assert.Equal (distance + 20, Pref ("HighScore"));
		Press ("start");
		Engine.Hit (Find ("Player"), Find ("Floor"));
		Press ("homes");
		Assert.Equal (2, Pref ("GamesNumber"));
		Assert.Equal (distance + Pref ("PresentScore"), Pref ("TotDis"));
		Assert.NotNull (Find ("Main Camera"));
	}

	[Fact]
	public void TheAverageKillsAndDistanceCountTheLastRunOnHome ()
	{
		PlayerPrefs.SetInt ("GamesNumber", 4);
		PlayerPrefs.SetInt ("AvgScores", 100);
		PlayerPrefs.SetInt ("TotEneKilled", 5);
		PlayerPrefs.SetInt ("TotDis", 1000);
		var player = Run ();
		PlayerPrefs.SetInt ("FiredScores", 60);
		// Worked numbers: distance 90 and fired 60 give 150, so the average is (4 * 100 + 150) / 5
		// = 110, kills are 5 + 60 / 20 = 8 and distance is 1000 + 90 = 1090.
		player.transform.position.x = 90;
		Engine.Frame ();
		Engine.Hit (player, Find ("Floor"));
		Press ("homes");
		Assert.Equal (110, Pref ("AvgScores"));
		Assert.Equal (8, Pref ("TotEneKilled"));
		Assert.Equal (5, Pref ("GamesNumber"));
		Assert.Equal (1090, Pref ("TotDis"));
	}

	[Fact]
	public void TheBallRollsAt30 ()
	{
		Level (1);
		Engine.Frame ();
		Assert.Equal (30f, Velocity (Find ("Ball")).x);
	}
}
