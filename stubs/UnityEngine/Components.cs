// A plain stand-in for the Unity engine: values, transforms, the components the scripts use and
// UnityEngine.UI. There is no physics or rendering: a Rigidbody only keeps the velocity its forces
// add, and a Camera or LineRenderer only keeps what is set on it.
using System;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public float sqrMagnitude => x * x + y * y + z * z;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;

		// The angle between two directions, in degrees.
		public static float Angle(Vector3 from, Vector3 to)
		{
			var lengths = Math.Sqrt(from.sqrMagnitude * to.sqrMagnitude);
			var dot = from.x * to.x + from.y * to.y + from.z * to.z;
			return lengths == 0 ? 0 : (float)(Math.Acos(Math.Clamp(dot / lengths, -1, 1)) * 180 / Math.PI);
		}

		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public static Color yellow => new Color { r = 1, g = 0.92f, b = 0.016f };
		public static Color red => new Color { r = 1 };
	}

	public static class Mathf
	{
		public static float Sin(float f) => (float)Math.Sin(f);
		public static int FloorToInt(float f) => (int)Math.Floor(f);
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static float value => (float)random.NextDouble();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localEulerAngles;

		public void Rotate(Vector3 eulers) => localEulerAngles += eulers;
	}

	public enum ForceMode
	{
		Impulse
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		/// <summary>
		/// Adds the force straight to velocity, ignoring the mode and mass; under Unity's Impulse
		/// the velocity change is the force divided by mass.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
		public void Sleep() => velocity = Vector3.zero;

		public void WakeUp()
		{
		}
	}

	public class Collider : Component
	{
	}

	public class Camera : Component
	{
		public float fieldOfView = 60;

		/// <summary>
		/// Gives the first camera in the scene, active or not, unlike Unity, which picks an enabled
		/// camera tagged MainCamera.
		/// </summary>
		public static Camera main => Engine.scene.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		// A perspective unprojection from the camera's position, looking along +z; z is the depth.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			var height = 2 * position.z * (float)Math.Tan(fieldOfView * Math.PI / 360);
			var width = height * Screen.width / Screen.height;
			// The camera's rotation is ignored here, unlike Unity, which unprojects along the
			// direction the camera faces.
			return transform.position + new Vector3((position.x / Screen.width - 0.5f) * width, (position.y / Screen.height - 0.5f) * height, position.z);
		}
	}

	public class Shader : Object
	{
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Material : Object
	{
		public Material(Shader shader)
		{
		}
	}

	public class LineRenderer : Component
	{
		public Material material;
		public Color startColor;
		public Color endColor;
		public float startWidth;
		public float endWidth;
		public Vector3[] positions = new Vector3[0];

		public void SetColors(Color start, Color end)
		{
			startColor = start;
			endColor = end;
		}

		public void SetWidth(float start, float end)
		{
			startWidth = start;
			endWidth = end;
		}

		public void SetVertexCount(int count) => Array.Resize(ref positions, count);
		public void SetPosition(int index, Vector3 position) => positions[index] = position;
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Slider : Component
	{
		public float value;
	}
}
