/*
 * Drives the player's bullet and the in-game HUD. Start sends the bullet right at x velocity 6 and
 * loads lifetime stats from PlayerPrefs. On collision, the bullet moves itself to y = -180, chosen
 * by the other collider's name, and a robot hit also adds 20 to the FiredScores pref. Update
 * copies Time.timeScale into CanPause/CanPlay, and OnGUI uses those flags to draw either the pause
 * or the play button. Once the GameOver pref is 1, OnGUI shows the final score with two buttons;
 * each folds the run into lifetime stats and loads a scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BulletFirePlayer : MonoBehaviour {

	/// <summary>
	/// Prefab spawned at the struck object's position on robot and TNT hits.
	/// </summary>
	public GameObject flames;
	/// <summary>
	/// Robot's position at the moment of the latest hit, used to put it back after the 5-second
	/// wait.
	/// </summary>
	public float tempy = 0;
	public float tempx = 0;
	public int FiredScore = 0;
	public bool TimeCounter;
	public GUIStyle style;
	public GUIStyle Pause;
	public GUIStyle Play;
	public GUIStyle PlayAgain;
	public GUIStyle ScoreDis;
	public GUIStyle killstyle;
	public GUIStyle homes;
	public int FinalScore;

	public int HighScore = 0;
	public float x,y,wid,hei;

	/// <summary>
	/// Update and the buttons keep these two flags opposite, so only one of the two buttons sharing
	/// one rectangle is drawn.
	/// </summary>
	public bool CanPause = true;
	public bool CanPlay = false;

	public AudioClip Blasted;
	public AudioClip ButtonSelect;

	/// <summary>
	/// Lifetime stats read in Start and written back by either game-over button.
	/// </summary>
	public float avgscore;
	public int gamesplayed;
	public int TotalEnemiesKilled;
	public int TotalDistance;

	public void Start () 
	{
		Vector3 velocity = GetComponent<Rigidbody>().velocity;
		velocity.x = 6;
		GetComponent<Rigidbody>().velocity = velocity;
		FiredScore = 0;
		gamesplayed = PlayerPrefs.GetInt("GamesNumber");
		avgscore = PlayerPrefs.GetInt("AvgScores");
		TotalEnemiesKilled = PlayerPrefs.GetInt("TotEneKilled");
		TotalDistance = PlayerPrefs.GetInt("TotDis");
	}

	/// <summary>
	/// Runs as a coroutine so the robot branch can wait 5 seconds; targets are matched by collider
	/// name only.
	/// </summary>
	public IEnumerator OnCollisionEnter(Collision col)
	{
		if (col.collider.name == "robot")
		{
			// The pref, not the field, holds the running total, so each robot hit adds 20 even
			// though Start zeroes FiredScore.
			FiredScore = PlayerPrefs.GetInt("FiredScores") + 20;

			PlayerPrefs.SetInt("FiredScores",FiredScore);
			Debug.Log(FiredScore);

			GetComponent<AudioSource>().PlayOneShot(Blasted);

			tempy = col.transform.position.y;
			tempx = col.transform.position.x;

			// The bullet is moved to y = -180 rather than destroyed, so this coroutine keeps
			// running through the wait.
			Vector3 ownPosition = transform.position;
			ownPosition.y = -180;
			transform.position = ownPosition;
			// The robot gets gravity and drops to y = -100; it is restored only if the CanReset
			// pref reads 1 after the wait.
			col.gameObject.GetComponent<Rigidbody>().useGravity = true;
			Instantiate(flames, col.transform.position, Quaternion.identity);
			Vector3 hitPosition = col.transform.position;
			hitPosition.y = -100;
			col.transform.position = hitPosition;
			yield return new WaitForSeconds(5);
			if (PlayerPrefs.GetInt("CanReset") == 1)
			{
				Vector3 resetPosition = col.transform.position;
				resetPosition.y = tempy;
				resetPosition.x = tempx;
				col.transform.position = resetPosition;
				col.rigidbody.useGravity = false;
				Vector3 resetVelocity = col.rigidbody.velocity;
				resetVelocity.x = 0;
				resetVelocity.y = 0;
				col.rigidbody.velocity = resetVelocity;
				// Clearing CanReset means each time the pref is set to 1 allows one restore.
				PlayerPrefs.SetInt("CanReset",0);
			}
		}
		else if (col.collider.name == "TNT")
		{
			Vector3 ownPosition = transform.position;
			ownPosition.y = -180;
			transform.position = ownPosition;
			GetComponent<AudioSource>().PlayOneShot(Blasted);
			Instantiate(flames, col.transform.position, Quaternion.identity);
			Destroy(col.gameObject);
		}
		else if (col.collider.name == "Covering" || col.collider.name == "Floor" || col.collider.name == "Cube" || col.collider.name == "Wooden" || col.collider.name == "Building" || col.collider.name == "Ball" || col.collider.name == "BulletEnemy(Clone)")
		{
			Vector3 ownPosition = transform.position;
			ownPosition.y = -180;
			transform.position = ownPosition;
		}
		
	}

	public void Update () 
	{
		// Only exact scales 0 and 1 change the flags; any other value leaves them as they were.
		if (Time.timeScale == 0)
		{
			CanPlay = true;
			CanPause = false;
		}
		else if (Time.timeScale == 1)
		{
			CanPause = true;
			CanPlay = false;
		}
	}

	public void OnGUI()
	{
		// Fonts scale with screen width: at 1280 pixels, ScoreDis and killstyle get 64 and style
		// gets 128.
		ScoreDis.fontSize = Screen.width/20;
		style.fontSize = Screen.width/10;
		killstyle.fontSize = Screen.width/20;
		
		if (CanPause == true && GUI.Button(new Rect(Screen.width/60,Screen.height/1.15f,Screen.width/14.3f,Screen.height/8.6f),"",Pause))
		{
			Time.timeScale = 0;
			GetComponent<AudioSource>().PlayOneShot(ButtonSelect);
			CanPause = false;
			CanPlay = true;
		}
		
		if (CanPlay == true && GUI.Button(new Rect(Screen.width/60,Screen.height/1.15f,Screen.width/14.3f,Screen.height/8.6f),"",Play))
		{
			Time.timeScale = 1;
			GetComponent<AudioSource>().PlayOneShot(ButtonSelect);
			CanPlay = false;
			CanPause = true;
			PlayerPrefs.SetInt("IsStarted",1);
		}
		
		if (PlayerPrefs.GetInt("GameOver") == 1) 
		{
			// Recomputed on every OnGUI call while GameOver is 1: distance plus 20 per robot hit.
			FinalScore = PlayerPrefs.GetInt("PresentScore") + PlayerPrefs.GetInt("FiredScores");
			PlayerPrefs.SetInt("ScorePref",FinalScore);
		
	
			if (GUI.Button(new Rect(Screen.width/2.43f,Screen.height/2.28f, Screen.width/8.29f,Screen.height/4.75f),"",PlayAgain))
			{
				PlayerPrefs.SetInt("Died",1);
				GetComponent<AudioSource>().PlayOneShot(ButtonSelect);
				PlayerPrefs.SetInt("GamesNumber",gamesplayed+1);
				// Running mean: with 3 games averaging 100 and FinalScore 140, (300 + 140) / 4 =
				// 110, stored as a truncated int.
				PlayerPrefs.SetInt("AvgScores",(int)((gamesplayed*avgscore + FinalScore)/(gamesplayed+1)));
				// Kills are recovered as FiredScores / 20, since each hit added 20; 60 gives 3.
				PlayerPrefs.SetInt("TotEneKilled",TotalEnemiesKilled + PlayerPrefs.GetInt("FiredScores")/20);
				PlayerPrefs.SetInt("TotDis",TotalDistance + PlayerPrefs.GetInt("PresentScore"));
				PlayerPrefs.SetInt("DistanceTrav",PlayerPrefs.GetInt("PresentScore"));
				Debug.Log("avg" + PlayerPrefs.GetInt("AvgScores"));
				Debug.Log(PlayerPrefs.GetInt("GamesNumber"));
				PlayerPrefs.SetInt("ScoresSubmittting",1);
				// Play Again also sets Died and loads scene 1, while the home button writes the
				// same stats and loads scene 0.
				Application.LoadLevel(1);
			}
			if (GUI.Button(new Rect(Screen.width/1.86f,Screen.height/2.28f, Screen.width/8.29f,Screen.height/4.75f),"",homes))
			{
				GetComponent<AudioSource>().PlayOneShot(ButtonSelect);
				PlayerPrefs.SetInt("GamesNumber",gamesplayed+1);
				PlayerPrefs.SetInt("AvgScores",(int)((gamesplayed*avgscore + FinalScore)/(gamesplayed+1)));
				PlayerPrefs.SetInt("TotEneKilled",TotalEnemiesKilled + PlayerPrefs.GetInt("FiredScores")/20);
				PlayerPrefs.SetInt("TotDis",TotalDistance + PlayerPrefs.GetInt("PresentScore"));
				PlayerPrefs.SetInt("ScoresSubmittting",1);
				PlayerPrefs.SetInt("DistanceTrav",PlayerPrefs.GetInt("PresentScore"));
				Application.LoadLevel(0);
			}
			GUI.Label(new Rect(Screen.width/4,Screen.height/5.31f,Screen.width/2,Screen.height/2),"Score= " + PlayerPrefs.GetInt("PresentScore") + " + " + PlayerPrefs.GetInt("FiredScores") + " = " + FinalScore,style);
			GUI.Label(new Rect(Screen.width/1.71f,Screen.height/7.63f,Screen.width/2,Screen.height/2),"(Kills)x20",killstyle);
		}
		else
		{
			// During play the HUD shows the stored HighScore and PresentScore prefs.
			GUI.Label(new Rect(Screen.width/35.2f,Screen.height/250,Screen.width/2,Screen.height/2),"Best-" + PlayerPrefs.GetInt("HighScore"),ScoreDis);
			GUI.Label(new Rect(Screen.width/1.5f,Screen.height/250,Screen.width/2,Screen.height/2),"Distance-" + PlayerPrefs.GetInt("PresentScore"),ScoreDis);
		}
	}
}
