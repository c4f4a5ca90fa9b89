// Stand-in for the Unity engine: the objects and components that the game's scripts call, and no
// more. Nothing here renders, plays sound or solves physics; see Engine.cs for how a frame runs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// Clones the object with its children and components, as "<name>(Clone)", at the position.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var from = source.transform.position;
			var copy = Engine.Clone (source, new Vector3 (position.x - from.x, position.y - from.y, position.z - from.z));
			copy.name = source.name + "(Clone)";
			return copy;
		}

		public static void Destroy (Object obj, float t = 0)
		{
			Engine.Destroy ((GameObject)obj, t);
		}

		internal Object Copy ()
		{
			return (Object)MemberwiseClone ();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal List<GameObject> children = new List<GameObject> ();
		public Transform transform;

		// A new object is live in the running scene, as in Unity.
		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (var component in components)
				if (component is T found)
					return found;
			return null;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof (T));
		}

		// Empty public GUIStyle fields get a style named after the field, as Unity's serializer
		// would make them; the name stands in for the missing art.
		public Component AddComponent (Type type)
		{
			var component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			foreach (var field in type.GetFields ())
				if (field.FieldType == typeof (GUIStyle) && field.GetValue (component) == null)
					field.SetValue (component, new GUIStyle { name = field.Name });
			components.Add (component);
			return component;
		}

		public void AddChild (GameObject child)
		{
			children.Add (child);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Transform transform { get { return gameObject.transform; } }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		public Animation animation { get { return GetComponent<Animation> (); } }

		public Collider collider { get { return GetComponent<Collider> (); } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
	}

	public class Collider : Component
	{
	}

	// What one object hears of a collision: everything in it is the other object's.
	public class Collision
	{
		public Collision (GameObject other)
		{
			gameObject = other;
		}

		public GameObject gameObject { get; }

		public Transform transform { get { return gameObject.transform; } }

		public Collider collider { get { return gameObject.GetComponent<Collider> (); } }

		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody> (); } }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip)
		{
			Engine.Print ("sound " + clip.name);
		}
	}

	public class Animation : Behaviour
	{
		public Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();

		public AnimationState this [string name] { get { return states [name]; } }
	}

	public class AnimationState
	{
		public float speed = 1;
	}
}
