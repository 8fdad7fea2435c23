// Stand-in for the Unity engine: not the engine, only the members that the game calls, and the frame
// loop (Engine) that a scene and the player would run. No physics, no rendering, no scene hierarchy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// as in Unity, a destroyed object compares equal to null and is false
		public static implicit operator bool(Object obj) { return !ReferenceEquals(obj, null) && !obj.destroyed; }
		public static bool operator ==(Object a, Object b) { return !a || !b ? !a && !b : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object obj ? this == obj : other == null && !this; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Clone();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			if (t > 0f)
			{
				Engine.destroyAt.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
				return;
			}
			obj.destroyed = true;
			if (obj is GameObject gameObject)
				foreach (Component component in gameObject.components) component.destroyed = true;
		}

		// there is one scene and it is never unloaded
		public static void DontDestroyOnLoad(Object target) { }

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject gameObject in Engine.objects)
				if (gameObject && gameObject.activeSelf && gameObject.GetComponent<T>() is T component) found.Add(component);
			return found.ToArray();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			activeSelf = value;
			if (value) SendMessage("OnEnable");
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			component.Send("Awake");
			if (activeSelf) component.Send("OnEnable");
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component component in components)
				if (component && component is T found) return found;
			return null;
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
				if (component) component.Send(methodName, value);
		}

		// Instantiate: the copy gets its own components; a field that points at the original or one of
		// its components points at the copy's own
		internal GameObject Clone()
		{
			GameObject copy = new GameObject(name + "(Clone)") { tag = tag, activeSelf = activeSelf };
			Dictionary<object, object> copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance) { { this, copy }, { transform, copy.transform } };
			foreach (Component component in components)
			{
				if (component is Transform) continue;
				Component own = component.CopyTo(copy);
				copies[component] = own;
				copy.components.Add(own);
			}
			foreach (Component own in copy.components)
				for (Type type = own.GetType(); type != typeof(Component); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (field.GetValue(own) is object value && copies.TryGetValue(value, out object ownValue)) field.SetValue(own, ownValue);
			foreach (Component own in copy.components.ToArray())
			{
				own.Send("Awake");
				if (copy.activeSelf) own.Send("OnEnable");
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		internal bool started;

		internal Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			copy.started = false;
			return copy;
		}

		// Unity's messages: a method of that name, public or not, is called where the script has one
		internal void Send(string methodName, object value = null)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class MonoBehaviour : Component { }

	// no hierarchy: localPosition is position
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localPosition { get { return position; } set { position = value; } }
	}

	// the engine's part: a frame of deltaTime seconds; pending Destroy calls fall due, each live, active
	// script gets Start once, then each gets Update
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<Object, float>> destroyAt = new List<KeyValuePair<Object, float>>();

		public static void RunFrame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (KeyValuePair<Object, float> due in destroyAt.ToArray())
				if (due.Value <= Time.time)
				{
					destroyAt.Remove(due);
					Object.Destroy(due.Key);
				}
			objects.RemoveAll(gameObject => !gameObject);
			List<Component> scripts = new List<Component>();
			foreach (GameObject gameObject in objects.ToArray())
				if (gameObject.activeSelf) scripts.AddRange(gameObject.components);
			foreach (Component script in scripts)
				if (script && script.gameObject.activeSelf && !script.started)
				{
					script.started = true;
					script.Send("Start");
				}
			foreach (Component script in scripts)
				if (script && script.gameObject.activeSelf) script.Send("Update");
		}

		// a prefab is an asset, not a part of the scene: it gets no frames
		public static GameObject Prefab(GameObject gameObject)
		{
			objects.Remove(gameObject);
			return gameObject;
		}

		// a new scene: every object of the old one is gone
		public static void NewScene()
		{
			foreach (GameObject gameObject in objects) Object.Destroy(gameObject);
			objects.Clear();
			destroyAt.Clear();
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3 normalized { get { float length = (float)Math.Sqrt(x * x + y * y + z * z); return length > 0 ? this * (1 / length) : this; } }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static float Distance(Vector2 a, Vector2 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	public enum ForceMode2D { Impulse }

	// nothing simulates movement: an impulse only changes the velocity (mass 1)
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public void AddForce(Vector2 force, ForceMode2D mode) { velocity = velocity + force; }
	}

	public class Collider2D : Component { }

	public class AudioClip : Object { }

	// plays a clip by writing its name
	public class AudioSource : Component
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("Sound: " + clip.name); }
	}
}
