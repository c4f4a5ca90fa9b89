/*
 * Once CanEnemyStart7 is 1, clears it, drifts left at x velocity -1 and fires three EnemyBullet
 * copies 2 seconds apart, each destroyed after 6 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyScript7 : MonoBehaviour {
	
	public GameObject EnemyBullet;
	public int i;
	public GameObject temp;
	
	public IEnumerator Start () {

		// Checked only in Start, so an enemy made while the flag is 0 never moves.
		if (PlayerPrefs.GetInt("CanEnemyStart7") == 1)
		{
			PlayerPrefs.SetInt("CanEnemyStart7",0);
			Vector3 velocity = GetComponent<Rigidbody>().velocity;
			velocity.x = -1;
			GetComponent<Rigidbody>().velocity = velocity;
			for (i = 0; i < 3;i++) {
				yield return new WaitForSeconds(2);
				temp = (GameObject)Instantiate(EnemyBullet, new Vector3(transform.position.x - 0.8f, transform.position.y,-8.475586f), Quaternion.identity);
				Destroy(temp,6);
			}
		}
	}

	public void Update () {

	}
}
