/*
 * Controls the player's run: the game starts paused, the body moves right, a tap on the right half
 * of the screen lifts it, and the distance travelled becomes the score. OnTriggerEnter builds the
 * level ahead each time a trigger is reached: it spawns a random segment prefab and a fresh
 * trigger further along, and it draws from harder prefab ranges as the score grows.
 * OnCollisionEnter ends the game on named obstacles by writing GameOver and disabling this
 * component. PlayerPrefs keys such as IsStarted, PresentScore, CanEnemyStart and CanReset hold the
 * shared state.
 */
using System;
using UnityEngine;


[Serializable]
public class PlayerController : MonoBehaviour
{

	public 	GameObject      Firing;
	public 	GameObject		temp2;
	public 	GameObject		temp3;
	public 	GameObject		temp4;

	public	GameObject      Flames;
	
	public 	GameObject		Pre0;
	public	GameObject		Pre1;
	public 	GameObject		Pre2;
	public 	GameObject		Pre3;
	public 	GameObject		Pre4;
	public 	GameObject		Pre5;
	public 	GameObject		Pre6;
	public 	GameObject		Pre7;
	public 	GameObject		Pre8;
	public 	GameObject		Pre9;
	
	public	GUIStyle		start;
	public 	GUIStyle		Credits;
	public 	GUIStyle		LeftTap;
	public 	GUIStyle		RightTap;
	public 	GUIStyle		TapText;
	public 	GUIStyle		CreditText;
	public 	GUIStyle		CreditOK;
	public 	GUIStyle		Name;
	
	public bool		StartButton = true;
	public bool		ShowCredits;
	public bool		CreditsOk;
	
	public 	int		Rndm;
	public 	int		Score;
	public 	int		HighScore;

	/// <summary>
	/// Holds the starting x position, truncated to an int in Start; Score is measured from it.
	/// </summary>
	public	int		IniX;

	/// <summary>
	/// Holds the last spawned segment, starting as Pre0. Each new segment is placed 19.8 units to
	/// the right of this object's x.
	/// </summary>
	public 	GameObject		temp;

	public	GameObject		Trg;


	public float x;
	public float y;
	public float wid;
	public float hei;
	
	public AudioClip        Blasted;
	public AudioClip        HighScoreSound;
	public AudioClip        ButtonSelect;
	public AudioClip        BulletHit;
	
	public 	GUIStyle		style;


	// Use this for initialization
	public void Start ()
	{
		PlayerPrefs.SetInt ("FiredScores", 0);
		PlayerPrefs.SetInt ("IsStarted", 0);

		// A timeScale of 0 freezes physics and timed motion until the start button in OnGUI sets
		// it back to 1. PlayerFiring also waits for a timeScale of 1 before firing.
		Time.timeScale = 0;
		Vector3 velocity = rigidbody.velocity;
		velocity.x = 3;
		rigidbody.velocity = velocity;
		animation ["Robo"].speed = 2;

		temp = Pre0;
		IniX = (int)rigidbody.transform.position.x;

		HighScore = PlayerPrefs.GetInt ("HighScore");
		// A stored ScorePref above the saved best becomes the new HighScore, with a sound. For
		// example, HighScore 180 and ScorePref 210 saves 210.
		if (PlayerPrefs.GetInt ("ScorePref") > HighScore) {
						HighScore = PlayerPrefs.GetInt ("ScorePref");
			audio.PlayOneShot(HighScoreSound);
						PlayerPrefs.SetInt ("HighScore", HighScore);
				}
		PlayerPrefs.SetInt ("GameOver", 0);
	}
	
	public void OnTriggerEnter (Collider col)
	{
		if (col.collider.name == "Trigger1" || col.collider.name == "Trigger1(Clone)") {

			// Only clones are destroyed; the scene's own Trigger1 stays in place.
			if(col.collider.name == "Trigger1(Clone)")
			{
				Destroy (col.gameObject);
			}
			
			// Later checks override earlier ones, and the int version of Random.Range excludes its
			// upper bound. A score of 80 picks 1 to 5, a score of 150 picks 4 to 7, and a score of
			// 250 first picks 4 to 7 and then redraws from 6 to 9.
			if(Score <= 100)
						Rndm = UnityEngine.Random.Range (1, 6);
			if(Score > 100)
			Rndm = UnityEngine.Random.Range (4, 8);
			if(Score > 200)
				Rndm = UnityEngine.Random.Range (6, 10);

				// Each branch spawns its prefab 19.8 units past the previous segment and reassigns
				// temp, so segments chain end to end. Branches 7 to 9 set no CanEnemyStart key.
				if(Rndm == 0)
				{			
					temp = (GameObject)Instantiate (Pre0, new Vector3 (temp.transform.position.x + 19.8f, -0.4328279f, -8.414795f), Quaternion.identity);
	
				}
				else if(Rndm == 1)
				{
						temp = (GameObject)Instantiate (Pre1, new Vector3 (temp.transform.position.x + 19.8f, -0.4328279f, -8.414795f), Quaternion.identity);
				// Spawning a segment sets the CanEnemyStart keys of its robots to 1.
				PlayerPrefs.SetInt("CanEnemyStart", 1);
				PlayerPrefs.SetInt("CanEnemyStart1", 1);
			}
				else if(Rndm == 2)
				{
					temp = (GameObject)Instantiate (Pre2, new Vector3 (temp.transform.position.x + 19.8f, -0.4328279f, -8.414795f), Quaternion.identity);
				PlayerPrefs.SetInt("CanEnemyStart2", 1);
				PlayerPrefs.SetInt("CanEnemyStart3", 1);
				PlayerPrefs.SetInt("CanEnemyStart4", 1);
			}
				else if(Rndm == 3)
				{
					temp = (GameObject)Instantiate (Pre3, new Vector3 (temp.transform.position.x + 19.8f, -0.4328279f, -8.414795f), Quaternion.identity);
				PlayerPrefs.SetInt("CanEnemyStart5", 1);
				PlayerPrefs.SetInt("CanEnemyStart6", 1);
			}
				else if(Rndm == 4)
				{
					temp = (GameObject)Instantiate (Pre4, new Vector3 (temp.transform.position.x + 19.8f, -0.4328279f, -8.414795f), Quaternion.identity);
				PlayerPrefs.SetInt("CanEnemyStart7", 1);
			}
				else if(Rndm == 5)
				{
						temp = (GameObject)Instantiate (Pre5, new Vector3 (temp.transform.position.x + 19.8f, -0.4328279f, -8.414795f), Quaternion.identity);
				PlayerPrefs.SetInt("CanEnemyStart8", 1);
				PlayerPrefs.SetInt("CanEnemyStart9", 1);
			}
				else if(Rndm == 6)
				{
					temp = (GameObject)Instantiate (Pre6, new Vector3 (temp.transform.position.x + 19.8f, -0.4328279f, -8.414795f), Quaternion.identity);
				PlayerPrefs.SetInt("CanEnemyStart10", 1);
			}
				else if(Rndm == 7)
					temp = (GameObject)Instantiate (Pre7, new Vector3 (temp.transform.position.x + 19.8f, -0.4328279f, -8.414795f), Quaternion.identity);
				else if(Rndm == 8)
					temp = (GameObject)Instantiate (Pre8, new Vector3 (temp.transform.position.x + 19.8f, -0.4328279f, -8.414795f), Quaternion.identity);
				else if(Rndm == 9)
					temp = (GameObject)Instantiate (Pre9, new Vector3 (temp.transform.position.x + 19.8f, -0.4328279f, -8.414795f), Quaternion.identity);

				// The next trigger is placed 19.8 units past the trigger just hit, so reaching it
				// repeats this spawn step.
				Instantiate (Trg, new Vector3 (col.gameObject.transform.position.x + 19.8f, 1.463284f, -8.455322f), Quaternion.identity);
		}
		
		// Touching any spawned segment clone removes it and sets CanReset to 1.
		if(col.collider.name == "Prefab0(Clone)" || 
		   col.collider.name == "Prefab1(Clone)" ||
		   col.collider.name == "Prefab2(Clone)" ||
		   col.collider.name == "Prefab3(Clone)" ||
		   col.collider.name == "Prefab4(Clone)" ||
		   col.collider.name == "Prefab5(Clone)" ||
		   col.collider.name == "Prefab6(Clone)" ||
		   col.collider.name == "Prefab7(Clone)" ||
		   col.collider.name == "Prefab8(Clone)" ||
		   col.collider.name == "Prefab9(Clone)")
		{
			Destroy (col.gameObject);
			PlayerPrefs.SetInt("CanReset", 1);
		}
	}

	public void OnCollisionEnter (Collision coll)
	{

		// Hitting any object with one of these names ends the run. The HighScore worked out in
		// Start is saved, GameOver becomes 1, and this component is disabled, which stops Update
		// and OnGUI and freezes the score.
		if (coll.collider.name == "Covering" || 
			coll.collider.name == "Floor" || 
			coll.collider.name == "Cube" || 
            coll.collider.name == "Wooden" || 
		    coll.collider.name == "Building" || 
		    coll.collider.name == "Ball" || 
		    coll.collider.name == "robot" || 
		    coll.collider.name == "BulletEnemy(Clone)") {
			audio.PlayOneShot(BulletHit);
						PlayerPrefs.SetInt ("HighScore", HighScore);
						PlayerPrefs.SetInt ("GameOver", 1);
						gameObject.GetComponent<PlayerController>().enabled = false;
				
				}else if(coll.collider.name == "TNT")
				{
			// TNT also spawns Flames at its position and is destroyed before the same game-over
			// steps.
			audio.PlayOneShot(Blasted);
						Instantiate (Flames, coll.transform.position, Quaternion.identity);
						Destroy (coll.gameObject);
			PlayerPrefs.SetInt ("HighScore", HighScore);
						PlayerPrefs.SetInt ("GameOver", 1);
			
			gameObject.GetComponent<PlayerController>().enabled = false;
			
			}
	}

	// Update is called once per frame
	public void Update ()
	{
		// Only taps on the right half lift the player, by setting the upward velocity to 3.
		// Left-half taps are handled by PlayerFiring.
		if (Input.GetMouseButtonDown (0)) {
						if (Input.mousePosition.x > Screen.width / 2) {

								Vector3 velocity = rigidbody.velocity;
								velocity.y = 3;
								rigidbody.velocity = velocity;
						}
				}

		// Score counts whole units travelled: starting at IniX 2 and now at x 152.7 gives
		// (int)150.7 = 150. The score is written to PresentScore every frame.
		Score = (int)(rigidbody.transform.position.x - IniX);
		PlayerPrefs.SetInt ("PresentScore", Score);
	}

	public void OnGUI()
	{
		TapText.fontSize = Screen.width / 20;
		CreditText.fontSize = Screen.width / 30;
		CreditOK.fontSize = Screen.width / 20;

		if (StartButton) {
						// The start menu is drawn only before IsStarted is set. Pressing start
						// unpauses time and sets IsStarted to 1, while the credits button only
						// sets ShowCredits.
						if (PlayerPrefs.GetInt ("IsStarted") == 0) {
								if (GUI.Button (new Rect (Screen.width / 2.61f, Screen.height / 2.59f, Screen.width / 3.86f, Screen.height / 5.88f), "", start)) {
										StartButton = false;
										Time.timeScale = 1;
					audio.PlayOneShot(ButtonSelect);
										PlayerPrefs.SetInt ("IsStarted", 1);
								}
				
				
								if (GUI.Button (new Rect (Screen.width / 2.61f, Screen.height / 1.63f, Screen.width / 3.86f, Screen.height / 5.88f), "", Credits)) {
										ShowCredits = true;
					audio.PlayOneShot(ButtonSelect);
								}

								GUI.Label (new Rect (Screen.width / 1.57f, Screen.width / 6.85f, Screen.width / 2.15f, Screen.height / 1.83f), "", LeftTap);

								GUI.Label (new Rect (Screen.width / 148.40f, Screen.width / 6.85f, Screen.width / 4.1f, Screen.height / 1.98f), "", RightTap);

								// The text on the left names firing and the text on the right
								// names flying, matching the screen halves checked in PlayerFiring
								// and in Update.
								GUI.Label (new Rect (Screen.width / 29.38f, Screen.width / 8.77f, Screen.width / 4.1f, Screen.height / 1.98f), "Tap Here", TapText);
								GUI.Label (new Rect (Screen.width / 1.37f, Screen.width / 8.77f, Screen.width / 4.1f, Screen.height / 1.98f), "Tap Here", TapText);
				
								GUI.Label (new Rect (Screen.width / 20.16f, Screen.width / 2.39f, Screen.width / 4.1f, Screen.height / 1.98f), "To Fire", TapText);
								GUI.Label (new Rect (Screen.width / 1.28f, Screen.width / 2.39f, Screen.width / 4.1f, Screen.height / 1.98f), "To Fly", TapText);

								GUI.Label (new Rect (Screen.width / 3.55f, Screen.height / 543.22f, Screen.width / 2.32f, Screen.height / 2.3f), "", Name);
						}

						// Credits show once the credits button is pressed and disappear when start
						// clears StartButton.
						if (ShowCredits)
								GUI.Label (new Rect (Screen.width / 1.37f, Screen.width / 6.67f, Screen.width / 3.85f, Screen.height / 2.06f), "-Designing & Coding-\n Zentetec.P\n -GUI Designing- \n Dalvevex Lanlania", CreditText);
		}

	}
}
