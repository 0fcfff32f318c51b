// Stand-ins for Unity's value and message types (Unity is not here and is not rebuilt).
using System.Collections;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		/// <summary>The color at t (clamped to 0..1) of the way from a to b.</summary>
		public static Color Lerp(Color a, Color b, float t)
		{
			t = System.Math.Clamp(t, 0f, 1f);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public class Collision
	{
	}

	public class ControllerColliderHit
	{
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>A running routine: it goes on once per frame, or once its WaitForSeconds has passed in scaled time.</summary>
	public class Coroutine
	{
		internal MonoBehaviour owner;
		IEnumerator routine;
		int frame;
		float resumeAt;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal bool due { get { return Host.frame > frame && Time.time >= resumeAt; } }

		internal bool advance()
		{
			if (!routine.MoveNext())
			{
				return false;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			frame = Host.frame;
			resumeAt = wait == null ? 0f : Time.time + wait.seconds;
			return true;
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android
	}
}
