/*
 * Moves an enemy bullet left at x velocity -4; on hitting Player it moves to y = -180, sets the
 * GameOver pref and disables PlayerController.
 */
using UnityEngine;

[System.Serializable]
public class BulletFired : MonoBehaviour {

	public void Start () {
		Vector3 velocity = GetComponent<Rigidbody>().velocity;
		velocity.x = -4;
		GetComponent<Rigidbody>().velocity = velocity;
	}

	public void OnCollisionEnter(Collision col)
	{
		if (col.collider.name == "Player")
		{
			Vector3 ownPosition = transform.position;
			ownPosition.y = -180;
			transform.position = ownPosition;
			// GameOver = 1 switches BulletFirePlayer's OnGUI to the score screen.
			PlayerPrefs.SetInt("GameOver",1);
			col.gameObject.GetComponent<PlayerController>().enabled = false;
		}
		else if (col.collider.name == "BulletPlayer(Clone)")
		{
			Vector3 ownPosition = transform.position;
			ownPosition.y = -180;
			transform.position = ownPosition;
		}
	}

	public void Update () {

	}
}
