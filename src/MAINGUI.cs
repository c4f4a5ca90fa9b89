/*
 * Draws the main menu with Unity's immediate-mode GUI and locks three of its buttons behind the
 * best score stored in PlayerPrefs. Update unlocks the highscore, achievement and stats flags once
 * HighScore reaches 200, 300 and 400. OnGUI reads those flags on every GUI pass. When a flag is
 * set, the button opens the leaderboard, the achievements or an in-menu stats page; when it is
 * not, the button raises a message flag. StatsClicked switches OnGUI between the menu buttons and
 * the stats page, and the CanSignOut, loginpressed and logoutpressed keys decide whether sign-in
 * or sign-out is offered.
 */
using System;
using UnityEngine;

[Serializable]
public class MAINGUI : MonoBehaviour
{
	
	public  float x;
	public  float y;
	public  float wid;
	public  float height;
	
	public  GUIStyle        play;
	public  GUIStyle        high;
	public  GUIStyle        achievements;
	public  GUIStyle        exit;
	public  GUIStyle        gplus;
	public  GUIStyle        labelling;
	public  GUIStyle		stats;
	public  GUIStyle        signout;
	public  GUIStyle        back;
	public  GUIStyle        statsGUI;
	public	GUIStyle		SpecialLabel;
	
	public  bool            AchieveLabel;
	public  bool            StatsLabel;
	public  bool            issigned = false;
	public  bool            StatsClicked = false;
	public  bool            ShowLabel = false;
	
	public 	bool			StatsEligible  = false;
	public 	bool 			AchieveEligible = false;
	public 	bool 			HighscoreEligible = false;
	public	bool			HighscoreLabel = false;
	
	public AudioClip        ButtonSound;
	
	public int      StartTime;


	// Use this for initialization
	public void Start ()
	{
		// Every load of the menu resets CanSignOut to 0, so OnGUI offers the sign-in button rather
		// than sign-out until the key is set to 1.
		PlayerPrefs.SetInt ("CanSignOut", 0);

	}

	// Update is called once per frame
	public void Update ()
	{
		// Each check only ever sets its flag to true: a HighScore of 350 unlocks highscores and
		// achievements but leaves stats locked. A missing key reads as 0, so nothing unlocks
		// before a score is saved.
		if (PlayerPrefs.GetInt ("HighScore") >= 200)
			HighscoreEligible = true;


		if (PlayerPrefs.GetInt ("HighScore") >= 300)
			AchieveEligible = true;
	

		if (PlayerPrefs.GetInt ("HighScore") >= 400)
			StatsEligible = true;

	
	}

		public void OnGUI ()
		{
				// Font sizes follow the screen width on each pass. On a 1280-pixel-wide screen,
				// statsGUI and SpecialLabel get 32, and labelling gets 42 after integer division.
				statsGUI.fontSize = Screen.width / 40;
				labelling.fontSize = Screen.width / 30;
				SpecialLabel.fontSize = Screen.width / 40;

				// Button rectangles are fractions of the screen size, so the layout scales with
				// resolution. For example, the play button starts 1280 / 2.47, about 518 pixels,
				// from the left.
				if (StatsClicked == false) {
						if (GUI.Button (new Rect (Screen.width / 2.47f, Screen.height / 6.55f, Screen.width / 5.59f, Screen.height / 5.96f), "", play)) {
								audio.PlayOneShot (ButtonSound);
								Application.LoadLevel (1);

						}

						if (GUI.Button (new Rect (Screen.width / 2.86f, Screen.height / 2.77f, Screen.width / 3.50f, Screen.height / 6.31f), "", high)) {
								// A locked button still takes the click but only sets its message
								// flag, which the end of OnGUI turns into a banner.
								if (HighscoreEligible) {
										audio.PlayOneShot (ButtonSound);
										Debug.Log ("high");
										Social.ShowLeaderboardUI ();
								} else {
										HighscoreLabel = true;
								}

						}

						if (GUI.Button (new Rect (Screen.width / 3.72f, Screen.height / 1.76f, Screen.width / 2.22f, Screen.height / 5.46f), "", achievements)) {	
								if (AchieveEligible) {
										audio.PlayOneShot (ButtonSound);
										Social.ShowAchievementsUI ();
								} else {
										AchieveLabel = true;
								}
						}

						if (GUI.Button (new Rect (Screen.width / 2.54f, Screen.height / 1.28f, Screen.width / 5.32f, Screen.height / 6.01f), "", exit)) {
								audio.PlayOneShot (ButtonSound);
								Application.Quit ();
						}

						// The sign-in button appears only while both keys are 0. Pressing it
						// writes loginpressed = 1, which hides the button on the next GUI pass.
						if (PlayerPrefs.GetInt ("loginpressed") == 0 && PlayerPrefs.GetInt ("CanSignOut") == 0) {
								if (GUI.Button (new Rect (Screen.width / 22.82f, Screen.height / 7.99f, Screen.width / 4.54f, Screen.height / 5.96f), "", gplus)) {
										audio.PlayOneShot (ButtonSound);
					
										PlayerPrefs.SetInt ("loginpressed", 1);
								}
						}

						// The sign-out button needs CanSignOut at 1 and logoutpressed at 0.
						// Pressing it sets logoutpressed to 1, so the button disappears on the
						// next pass.
						if (PlayerPrefs.GetInt ("logoutpressed") == 0 && PlayerPrefs.GetInt ("CanSignOut") == 1) {
								if (GUI.Button (new Rect (Screen.width / 39.35f, Screen.height / 2.70f, Screen.width / 7.01f, Screen.height / 8.02f), "", signout)) {
										PlayerPrefs.SetInt ("logoutpressed", 1);
										audio.PlayOneShot (ButtonSound);
								}	
						}




						if (GUI.Button (new Rect (Screen.width / 1.48f, Screen.height / 8.85f, Screen.width / 4.03f, Screen.height / 5.50f), "", stats)) {
								if (StatsEligible) {  // if-else for statistics unlock
										audio.PlayOneShot (ButtonSound);
										StatsClicked = true;
								} else {
										StatsLabel = true;
								}
						}
				}


				if (StatsClicked) {
						// The back button shares its top-left corner with the stats button but is
						// smaller. Clearing StatsClicked brings back the menu on the next pass.
						if (GUI.Button (new Rect (Screen.width / 1.48f, Screen.height / 8.85f, Screen.width / 8.04f, Screen.height / 11.45f), "", back)) {
								audio.PlayOneShot (ButtonSound);
								StatsClicked = false;
						}




						// Each stat line reads its PlayerPrefs key on every GUI pass, so newly
						// written values show at once, and missing keys print 0.
						GUI.Label (new Rect (Screen.width / 10.75f, Screen.height / 2.94f, Screen.width / 2, Screen.height / 2), "Total Games Played-  " + PlayerPrefs.GetInt ("GamesNumber"), statsGUI);
						GUI.Label (new Rect (Screen.width / 10.75f, Screen.height / 2.07f, Screen.width / 2, Screen.height / 2), "Total enemies killed- " + PlayerPrefs.GetInt ("TotEneKilled"), statsGUI);
						GUI.Label (new Rect (Screen.width / 10.75f, Screen.height / 1.59f, Screen.width / 2, Screen.height / 2), "Total distance-" + PlayerPrefs.GetInt ("TotDis") + " km", statsGUI);
						GUI.Label (new Rect (Screen.width / 10.75f, Screen.height / 1.32f, Screen.width / 2, Screen.height / 2), "Average score-  " + PlayerPrefs.GetInt ("AvgScores"), statsGUI);
						GUI.Label (new Rect (Screen.width / 10.75f, Screen.height / 1.13f, Screen.width / 2, Screen.height / 2), "High score-  " + PlayerPrefs.GetInt ("HighScore"), statsGUI);

				}

				if (issigned == false) {
						GUI.Label (new Rect (Screen.width / 10.75f, Screen.height / 29.21f, Screen.width / 2, Screen.height / 2), "Signin to unlock achievements and highscores", labelling);
				}

				// Only one lock message shows at a time, in the order highscore, achievements,
				// stats. The flags are not cleared here, so after clicking both the highscore and
				// stats buttons the highscore text stays.
				if (HighscoreLabel) {
						GUI.Label (new Rect (0, Screen.height / 29.21f, Screen.width, Screen.height / 8), "Score more than 200 to unlock highscores", SpecialLabel);
				} else if (AchieveLabel) {
						GUI.Label (new Rect (0, Screen.height / 29.21f, Screen.width, Screen.height / 8), "Score more than 300 to unlock achievements", SpecialLabel);
				} else if (StatsLabel) {
						GUI.Label (new Rect (0, Screen.height / 29.21f, Screen.width, Screen.height / 8), "Score more than 400 to unlock stats!", SpecialLabel);
				}

		}

}
