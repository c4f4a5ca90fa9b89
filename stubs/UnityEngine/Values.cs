// Stand-in for the Unity engine: the plain value types that the game's scripts use.
namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion
	{
		/// <summary>
		/// Here identity is an empty struct with no components, unlike Unity's rotation with w 1.
		/// </summary>
		public static Quaternion identity { get { return new Quaternion (); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		internal bool Holds (float px, float py)
		{
			return px >= x && px < x + width && py >= y && py < y + height;
		}
	}

	public struct Ray
	{
	}

	public struct RaycastHit
	{
	}

	public class GUIStyle
	{
		public int fontSize;
		public string name;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}
