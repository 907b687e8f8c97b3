// Stand-in for the Unity engine: only what the game's scripts call, plus what a host needs to
// build a level (Application.levels), tap (Input.Tap) and run frames (Application.Run).
// No rendering, audio or gravity: an object with a renderer is a unit box at its position,
// a sound or log line is written to standard output.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public static implicit operator bool(Object obj)
		{
			// Only null is false here; in Unity a destroyed object is false too, while here
			// Destroy leaves it true.
			return obj != null;
		}

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return GameObject.level.SelectMany(o => o.components).OfType<T>().ToArray();
		}

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			// The rotation argument is ignored in this stub, unlike Unity, which applies it to the
			// copy.
			GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			copy.transform.position = position;
			foreach (Component component in original.components.Skip(1))
			{
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			return copy;
		}

		public static void Destroy(GameObject obj, float t = 0f)
		{
			if (obj != null)
			{
				obj.dieAt = Math.Min(obj.dieAt, Time.time + t);
			}
		}
	}

	public class GameObject : Object
	{
		// The objects of the current level; a prefab is an object kept out of it.
		public static readonly List<GameObject> level = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal float dieAt = float.MaxValue;
		public string name;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			level.Add(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		public static GameObject Find(string name)
		{
			return level.FirstOrDefault(o => o.name == name);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// No Awake is sent here, unlike Unity, which calls it as soon as the component is
			// added to an active object.
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>() where T : Component
		{
			return gameObject.components.OfType<T>().ToArray();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print(object message)
		{
			Console.WriteLine(message);
		}

		// Calls a message method, public or private, as Unity does.
		internal void Send(string message, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				method.Invoke(this, args);
			}
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		public string sortingLayerName;
		/// <summary>
		/// Every renderer is a unit box at its position here, unlike Unity, whose bounds come from
		/// the drawn sprite or mesh.
		/// </summary>
		public Bounds bounds { get { return new Bounds { center = transform.position, extents = new Vector3(0.5f, 0.5f, 0.5f) }; } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Sprite
	{
	}

	public class Material
	{
		public Color color = new Color { a = 1f };
	}

	public struct Color
	{
		public float a;
	}

	public struct Bounds
	{
		public Vector3 center;
		public Vector3 extents;

		internal bool Overlaps(Bounds other)
		{
			return Math.Abs(center.x - other.center.x) < extents.x + other.extents.x && Math.Abs(center.y - other.center.y) < extents.y + other.extents.y;
		}
	}

	public class Collider2D : Component
	{
		public bool enabled = true;
		public Rigidbody2D attachedRigidbody { get { return GetComponent<Rigidbody2D>(); } }
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
	}

	public class AudioSource : Component
	{
		public void Play()
		{
			Console.WriteLine(name + " plays sound " + Array.IndexOf(GetComponents<AudioSource>(), this));
		}
	}

	public class Camera : Component
	{
		const float pixelsPerUnit = 40f;
		public float farClipPlane = 1000f;

		/// <summary>
		/// Returns the first camera whatever its tag, unlike Unity, which takes the first enabled
		/// camera tagged "MainCamera".
		/// </summary>
		public static Camera main { get { return FindObjectsOfType<Camera>().FirstOrDefault(); } }

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			// A fixed 40 pixels per unit that ignores the camera's position, unlike Unity, where
			// position and projection count.
			return new Vector3((position.x - Screen.width / 2f) / pixelsPerUnit, (position.y - Screen.height / 2f) / pixelsPerUnit, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return new Vector3(position.x * pixelsPerUnit + Screen.width / 2f, position.y * pixelsPerUnit + Screen.height / 2f, position.z);
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public static class Time
	{
		public static float deltaTime = 0.02f;
		internal static float time;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool tapped;

		public static bool GetMouseButtonDown(int button)
		{
			return tapped && button == 0;
		}

		// Puts the pointer at a screen position and presses it for the next frame.
		public static void Tap(Vector3 position)
		{
			mousePosition = position;
			tapped = true;
		}
	}

	public struct RaycastHit2D
	{
		public Transform transform;

		public static implicit operator bool(RaycastHit2D hit)
		{
			return hit.transform != null;
		}
	}

	public static class Physics2D
	{
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			Bounds point = new Bounds { center = origin };
			// The direction is ignored: this hits the first enabled collider whose renderer box
			// holds the origin, unlike Unity, which casts along the direction.
			Collider2D hit = Object.FindObjectsOfType<Collider2D>().FirstOrDefault(c => c.enabled && c.renderer.bounds.Overlaps(point));
			return new RaycastHit2D { transform = hit != null ? hit.transform : null };
		}

		// Sends OnTriggerEnter2D for each new overlap of enabled colliders, OnTriggerStay2D while it lasts.
		internal static void Step()
		{
			Collider2D[] colliders = Object.FindObjectsOfType<Collider2D>();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			foreach (Collider2D a in colliders)
			{
				foreach (Collider2D b in colliders)
				{
					// Any pair of overlapping enabled colliders gets trigger messages here and no
					// OnTriggerExit2D is sent, unlike Unity, which needs a trigger and a
					// Rigidbody2D on the pair.
					if (a != b && a.enabled && b.enabled && a.renderer.bounds.Overlaps(b.renderer.bounds))
					{
						now.Add((a, b));
						foreach (MonoBehaviour script in a.GetComponents<MonoBehaviour>())
						{
							script.Send(touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D", b);
						}
					}
				}
			}
			touching = now;
		}
	}

	public struct Vector2
	{
		public static readonly Vector2 zero = new Vector2(0f, 0f);
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0f);
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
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

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
			float distance = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
			if (distance <= maxDistanceDelta || distance == 0f)
			{
				return target;
			}
			float step = maxDistanceDelta / distance;
			return new Vector3(current.x + dx * step, current.y + dy * step, current.z + dz * step);
		}

		public static bool operator ==(Vector3 a, Vector3 b)
		{
			float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
			return dx * dx + dy * dy + dz * dz < 1e-10f;
		}

		public static bool operator !=(Vector3 a, Vector3 b)
		{
			return !(a == b);
		}
	}

	public struct Quaternion
	{
		public static readonly Quaternion identity = new Quaternion();
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return ints.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		// Each level's builder, by the name the scripts load it under.
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static string loadedLevelName;
		static string loading;

		public static void LoadLevel(string name)
		{
			loading = name;
		}

		// Runs the frames of so many seconds, at least one.
		public static void Run(float seconds)
		{
			for (int frame = 0; frame == 0 || frame < Math.Round(seconds / Time.deltaTime); frame++)
			{
				Frame();
			}
		}

		static void Frame()
		{
			MonoBehaviour[] scripts = Object.FindObjectsOfType<MonoBehaviour>();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started))
			{
				script.started = true;
				script.Send("Start");
			}
			foreach (MonoBehaviour script in scripts)
			{
				script.Send("FixedUpdate");
			}
			Physics2D.Step();
			foreach (MonoBehaviour script in scripts)
			{
				script.Send("Update");
			}
			GameObject.level.RemoveAll(o => o.dieAt <= Time.time);
			Time.time += Time.deltaTime;
			Input.tapped = false;
			if (loading != null)
			{
				GameObject.level.Clear();
				loadedLevelName = loading;
				loading = null;
				levels[loadedLevelName]();
			}
		}
	}
}
