// Stand-in for the Unity engine: the running scene and its frames, and the few calls that the host
// and the tests use to drive it (a frame, a tap, a collision, a trigger, a level load). A frame is
// 1/50 s of scaled time and runs, in order: Start of components not yet started, Update, coroutines
// whose wait is over, Rigidbody motion, OnGUI, due Destroys, a pending level load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Drawing
	{
		public string kind, text;
		public Rect rect;
		public GUIStyle style;

		public Drawing (string kind, Rect rect, string text, GUIStyle style)
		{
			this.kind = kind;
			this.rect = rect;
			this.text = text;
			this.style = style;
		}

		public override string ToString ()
		{
			if (kind == "label")
				return "label " + style.name + " \"" + text.Replace ("\n", "\\n") + "\"";
			return string.Format ("button {0} {1} {2} {3} {4}", style.name, Math.Round (rect.x), Math.Round (rect.y), Math.Round (rect.width), Math.Round (rect.height));
		}
	}

	public static class Engine
	{
		public const float FrameTime = 0.02f;
		const double Slack = 1e-6;

		class Routine
		{
			public GameObject owner;
			public IEnumerator body;
			public double wake;
		}

		public static List<GameObject> scene = new List<GameObject> ();
		public static Dictionary<string, int> prefs = new Dictionary<string, int> ();
		public static List<Drawing> drawn = new List<Drawing> ();
		public static Action<int> builder;
		public static bool quit;
		internal static double time;
		internal static bool tapping, tapUsed;
		internal static float tapX, tapY;
		internal static int? pendingLevel;
		static List<Routine> routines = new List<Routine> ();
		static List<KeyValuePair<GameObject, double>> destroys = new List<KeyValuePair<GameObject, double>> ();

		public static void Print (string line)
		{
			Console.WriteLine (line);
		}

		// Empties the scene and builds the level with the registered builder.
		public static void Load (int level)
		{
			scene.Clear ();
			routines.Clear ();
			destroys.Clear ();
			pendingLevel = null;
			builder (level);
		}

		// Takes an object and its children out of the running scene: a prefab template.
		public static GameObject Prefab (GameObject template)
		{
			Remove (template);
			return template;
		}

		static void Remove (GameObject o)
		{
			scene.Remove (o);
			foreach (var child in o.children)
				Remove (child);
		}

		public static GameObject Find (string name)
		{
			return scene.Find (o => o.name == name);
		}

		// A tap at screen pixel (x, y) from the top left, lasting one frame.
		public static void Tap (float x, float y)
		{
			tapping = true;
			tapUsed = false;
			tapX = x;
			tapY = y;
			Frame ();
		}

		public static void Hit (GameObject a, GameObject b)
		{
			Tell (a, "OnCollisionEnter", new Collision (b));
			Tell (b, "OnCollisionEnter", new Collision (a));
			Frame ();
		}

		public static void Enter (GameObject a, GameObject trigger)
		{
			Tell (a, "OnTriggerEnter", trigger.GetComponent<Collider> ());
			Tell (trigger, "OnTriggerEnter", a.GetComponent<Collider> ());
			Frame ();
		}

		public static void Wait (float seconds)
		{
			for (int i = (int)Math.Round (seconds / FrameTime); i > 0; i--)
				Frame ();
		}

		public static void Frame ()
		{
			foreach (var behaviour in Behaviours ())
				if (!behaviour.started) {
					behaviour.started = true;
					Send (behaviour, "Start", null);
				}
			foreach (var behaviour in Behaviours ())
				if (behaviour.started && behaviour.enabled)
					Send (behaviour, "Update", null);
			foreach (var routine in routines.ToArray ())
				if (!scene.Contains (routine.owner))
					routines.Remove (routine);
				else if (time + Slack >= routine.wake)
					Resume (routine);

			float step = FrameTime * Time.timeScale;
			time += step;
			foreach (var o in scene)
				foreach (var component in o.components) {
					var body = component as Rigidbody;
					if (body == null)
						continue;
					if (body.useGravity)
						body.velocity.y -= 9.81f * step;
					o.transform.position.x += body.velocity.x * step;
					o.transform.position.y += body.velocity.y * step;
					o.transform.position.z += body.velocity.z * step;
				}

			drawn.Clear ();
			foreach (var behaviour in Behaviours ())
				if (behaviour.started && behaviour.enabled)
					Send (behaviour, "OnGUI", null);

			foreach (var due in destroys.ToArray ())
				if (time + Slack >= due.Value) {
					destroys.Remove (due);
					Remove (due.Key);
				}
			tapping = false;
			if (pendingLevel != null)
				Load (pendingLevel.Value);
		}

		internal static void Destroy (GameObject o, float seconds)
		{
			destroys.Add (new KeyValuePair<GameObject, double> (o, time + seconds));
		}

		// Copies an object, its components (field values and all) and its children, moved by the
		// offset, into the running scene; the copies start next frame.
		internal static GameObject Clone (GameObject source, Vector3 offset)
		{
			var copy = new GameObject (source.name);
			copy.components.Clear ();
			foreach (var component in source.components) {
				var twin = (Component)component.Copy ();
				twin.gameObject = copy;
				if (twin is MonoBehaviour behaviour)
					behaviour.started = false;
				copy.components.Add (twin);
			}
			copy.transform = copy.GetComponent<Transform> ();
			var at = source.transform.position;
			copy.transform.position = new Vector3 (at.x + offset.x, at.y + offset.y, at.z + offset.z);
			foreach (var child in source.children)
				copy.AddChild (Clone (child, offset));
			return copy;
		}

		static List<MonoBehaviour> Behaviours ()
		{
			var list = new List<MonoBehaviour> ();
			foreach (var o in scene)
				foreach (var component in o.components)
					if (component is MonoBehaviour behaviour)
						list.Add (behaviour);
			return list;
		}

		// Messages reach every script of the object, enabled or not.
		static void Tell (GameObject o, string message, object argument)
		{
			foreach (var component in o.components.ToArray ())
				if (component is MonoBehaviour behaviour)
					Send (behaviour, message, argument);
		}

		// Calls a message by name; one that returns IEnumerator runs as a coroutine, at once up to
		// its first yield.
		static void Send (MonoBehaviour behaviour, string message, object argument)
		{
			var method = behaviour.GetType ().GetMethod (message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method == null)
				return;
			var result = method.Invoke (behaviour, method.GetParameters ().Length == 0 ? null : new[] { argument });
			if (result is IEnumerator body)
				Resume (new Routine { owner = behaviour.gameObject, body = body });
		}

		static void Resume (Routine routine)
		{
			routines.Remove (routine);
			if (!routine.body.MoveNext ())
				return;
			var wait = routine.body.Current as WaitForSeconds;
			routine.wake = time + (wait == null ? 0 : wait.seconds);
			routines.Add (routine);
		}
	}
}
