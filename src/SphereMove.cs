/*
 * Moves the body along x, starting at speed 5 and then forcing speed 30 every frame, while keeping
 * its other velocity axes.
 */
using System;
using UnityEngine;

[Serializable]
public class SphereMove : MonoBehaviour {
	


	public void Start () {


		Vector3 velocity = rigidbody.velocity;
		velocity.x = 5;
		rigidbody.velocity = velocity;



	}

	public void Update () {
		
		Vector3 velocity = rigidbody.velocity;
		velocity.x = 30;
		rigidbody.velocity = velocity;



	}

		


}
