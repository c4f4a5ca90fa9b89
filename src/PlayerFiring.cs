/*
 * Fires a bullet on each click or tap on the left half of the screen while time runs at normal
 * speed. Each bullet spawns just ahead of this object and is destroyed after three seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerFiring : MonoBehaviour
{

	public GameObject PlayerBullet;
	public GameObject temp;
	public Ray ray;
	public RaycastHit hit;
	public AudioClip Bullet;
	
	public void Start ()
	{
	}
	
	// Update is called once per frame
	public void Update ()
	{
		if (Time.timeScale == 1) {
						if (Input.GetMouseButtonDown (0)) {
								if (Input.mousePosition.x < Screen.width / 2) {
										temp = (GameObject)Instantiate (PlayerBullet, new Vector3 (transform.position.x + 0.25f, transform.position.y, -8.475585f), Quaternion.identity);
										audio.PlayOneShot (Bullet);
										Destroy (temp, 3);
								}
						}
				}
	}
}
