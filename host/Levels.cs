// The host's part: the two scenes, built from the real script classes. No art: a GUIStyle stands
// in by its name, a clip by its field's name.
using System;
using UnityEngine;

public static class Levels
{
	/// <summary>
	/// Depth that Make gives every object it places, so all of them share one z.
	/// </summary>
	const float Z = -8.475585f;

	// Which EnemyScript each segment's robots carry ("" for EnemyScript), as PlayerController's
	// CanEnemyStart keys say; Prefab7-9 hold scenery.
	static readonly string[][] Robots = {
		new string[0], new[] { "", "1" }, new[] { "2", "3", "4" }, new[] { "5", "6" }, new[] { "7" },
		new[] { "8", "9" }, new[] { "10" }, new string[0], new string[0], new string[0]
	};
	static readonly string[] Scenery = { "Covering", "", "", "", "", "", "", "Cube", "Wooden", "Building" };

	public static void Register ()
	{
		// Engine.Load calls this after emptying the scene, so Register must run first; level 0
		// builds the menu and any other number builds the game.
		Engine.builder = level => {
			if (level == 0)
				Menu ();
			else
				Game ();
		};
	}

	static void Menu ()
	{
		Make ("Main Camera", 0, 0, typeof (AudioSource), typeof (MAINGUI));
		Make ("SignIn", 0, 0, typeof (SignIn));
	}

	static void Game ()
	{
		var player = Make ("Player", 0, 2, typeof (Rigidbody), typeof (AudioSource), typeof (Animation), typeof (Collider), typeof (PlayerController), typeof (PlayerFiring));
		// Make turns gravity off on every Rigidbody it adds, so the player's is turned back on
		// here and only the player falls.
		player.GetComponent<Rigidbody> ().useGravity = true;
		// Animation's indexer looks the name up in states and throws on a name that is not there,
		// so the state is added here.
		player.GetComponent<Animation> ().states ["Robo"] = new AnimationState ();

		var flames = Engine.Prefab (Make ("Flames", 0, 0));
		var shot = Engine.Prefab (Shot (flames));
		// A second bullet stays live at x 0.25, y 2, where tests find it by the plain name
		// BulletPlayer; the one above is only the template.
		Shot (flames).transform.position = new Vector3 (0.25f, 2, Z);
		var enemyShot = Engine.Prefab (Make ("BulletEnemy", 0, 0, typeof (Rigidbody), typeof (Collider), typeof (BulletFired)));
		// One trigger stays live at x 10 for the player to enter, and an identical one becomes the
		// template.
		Make ("Trigger1", 10, 1.463284f, typeof (Collider));
		var trigger = Engine.Prefab (Make ("Trigger1", 10, 1.463284f, typeof (Collider)));
		string[] names = { "Floor", "Covering", "Cube", "Wooden", "Building", "TNT" };
		for (int i = 0; i < names.Length; i++)
			Make (names [i], 4 * i, i == 0 ? -0.5f : i == 1 ? 6.5f : 0.5f, typeof (Collider));
		Make ("Ball", 24, 0.5f, typeof (Rigidbody), typeof (Collider), typeof (SphereMove));

		var controller = player.GetComponent<PlayerController> ();
		for (int i = 0; i < 10; i++) {
			var segment = Make ("Prefab" + i, 0, -0.4328279f, typeof (Collider));
			for (int j = 0; j < Robots [i].Length; j++) {
				// An empty key gives EnemyScript, "1" gives EnemyScript1, and so on.
				var script = typeof (PlayerController).Assembly.GetType ("EnemyScript" + Robots [i] [j]);
				// Robots stand 5 apart from x 4: 4, 9, 14.
				var robot = Make ("robot", 4 + 5 * j, 1.5f, typeof (Rigidbody), typeof (Collider), script);
				// The script is the robot's only MonoBehaviour, so GetComponent<MonoBehaviour>
				// finds it.
				script.GetField ("EnemyBullet").SetValue (robot.GetComponent<MonoBehaviour> (), enemyShot);
				segment.AddChild (robot);
			}
			if (Scenery [i] != "")
				segment.AddChild (Make (Scenery [i], 10, 0.5f, typeof (Collider)));
			// Prefab takes the segment and, through AddChild, its robots and scenery out of the
			// scene, so they live only in the templates kept in Pre0 to Pre9.
			typeof (PlayerController).GetField ("Pre" + i).SetValue (controller, Engine.Prefab (segment));
		}
		controller.Firing = shot;
		controller.Flames = flames;
		controller.Trg = trigger;
		player.GetComponent<PlayerFiring> ().PlayerBullet = shot;
	}

	static GameObject Shot (GameObject flames)
	{
		var shot = Make ("BulletPlayer", 0, 0, typeof (Rigidbody), typeof (AudioSource), typeof (Collider), typeof (BulletFirePlayer));
		shot.GetComponent<BulletFirePlayer> ().flames = flames;
		return shot;
	}

	// An object with its components; clip fields get clips named after them; no body falls.
	static GameObject Make (string name, float x, float y, params Type[] types)
	{
		var o = new GameObject (name);
		o.transform.position = new Vector3 (x, y, Z);
		foreach (var type in types) {
			var component = o.AddComponent (type);
			// Every public AudioClip field on any component gets a clip named after the field, so
			// PlayOneShot prints "sound" followed by that name.
			foreach (var field in type.GetFields ())
				if (field.FieldType == typeof (AudioClip))
					field.SetValue (component, new AudioClip { name = field.Name });
			if (component is Rigidbody body)
				body.useGravity = false;
		}
		return o;
	}
}
