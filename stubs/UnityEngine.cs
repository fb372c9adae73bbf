// Stands in for the Unity engine, with only what these scripts use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// Only null gives false here; Unity also gives false for a destroyed object.
		/// </summary>
		public static implicit operator bool(Object o) { return o != null; }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component { }

	public class Camera : Component { }

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public class GameObject : Object
	{
		List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;

		public GameObject() { AddComponent<Transform>(); }

		public Transform transform { get { return GetComponent<Transform>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public void SetActive(bool value) { activeSelf = value; }

		/// <summary>
		/// A name that no component has is skipped silently here, while Unity's SendMessage by
		/// default logs an error when nothing receives it.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToArray())
				c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler(0, 0, 0);
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }

		internal N.Vector3 v { get { return new N.Vector3(x, y, z); } }

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.v * d); }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.v + b.v); }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }

		public static float Distance(Vector2 a, Vector2 b) { return N.Vector2.Distance(new N.Vector2(a.x, a.y), new N.Vector2(b.x, b.y)); }
	}

	public struct Quaternion
	{
		const float Rad = MathF.PI / 180;
		N.Quaternion q;

		Quaternion(N.Quaternion q) { this.q = q; }

		public static Quaternion Euler(float x, float y, float z) { return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Rad, x * Rad, z * Rad)); }

		public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.q * b.q); }

		public static Vector3 operator *(Quaternion r, Vector3 p) { return new Vector3(N.Vector3.Transform(p.v, r.q)); }

		public Vector3 eulerAngles
		{
			get
			{
				float x = MathF.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1));
				float y = MathF.Atan2(2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y));
				float z = MathF.Atan2(2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z));
				return new Vector3(Degrees(x), Degrees(y), Degrees(z));
			}
		}

		static float Degrees(float r) { return (r / Rad % 360 + 360) % 360; }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int i) { return Math.Abs(i); }
		public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeSinceLevelLoad;
	}

	public enum TouchPhase { Began, Moved }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		/// <summary>
		/// A missing axis gives 0 here, where Unity throws for an axis that is not set up.
		/// </summary>
		public static float GetAxis(string axisName) { return axes.GetValueOrDefault(axisName); }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	/// <summary>
	/// The type is ignored, so AddComponent adds no required component, unlike Unity.
	/// </summary>
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

	public class SpaceAttribute : Attribute { }

	public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Slider : Component
	{
		/// <summary>
		/// Unlike Unity's Slider, value is not clamped to its range.
		/// </summary>
		public float value;
		public float maxValue = 1;
	}
}
