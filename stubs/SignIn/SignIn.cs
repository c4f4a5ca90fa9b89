// Stand-in for the sign-in script that MAINGUI's comment names ("another script"): no sign-in
// service is reached. While "loginpressed" is 1 the player counts as signed in and "CanSignOut" is
// 1; once "logoutpressed" is 1 it signs out, setting all three keys back to 0.
using UnityEngine;

public class SignIn : MonoBehaviour
{
	public void Update ()
	{
		if (PlayerPrefs.GetInt ("logoutpressed") == 1) {
			PlayerPrefs.SetInt ("loginpressed", 0);
			PlayerPrefs.SetInt ("logoutpressed", 0);
			PlayerPrefs.SetInt ("CanSignOut", 0);
		} else if (PlayerPrefs.GetInt ("loginpressed") == 1) {
			PlayerPrefs.SetInt ("CanSignOut", 1);
		}
	}
}
