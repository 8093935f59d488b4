// Stand-in of the Unity engine: the frame loop, input, time, saved settings, level loads and resources.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	// The engine's player loop: the start calls Frame once a frame.
	public static class PlayerLoop
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroying = new List<GameObject>();
		private static readonly List<(MonoBehaviour owner, IEnumerator routine, float wake)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();

		// Empties the scene, as loading a level does.
		public static void Clear()
		{
			objects.Clear();
			destroying.Clear();
			coroutines.Clear();
			Application.requestedLevel = null;
		}

		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (GameObject o in objects)
			{
				Rigidbody2D body = o.rigidbody2D;
				// Bodies only move by velocity times deltaTime here, with no gravity or
				// collisions. In Unity, a dynamic Rigidbody2D also falls under 2D gravity.
				if (body != null) o.transform.position = o.transform.position + new Vector3(body.velocity.x, body.velocity.y, 0f) * Time.deltaTime;
			}
			MonoBehaviour[] behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();
			foreach (MonoBehaviour b in behaviours.Where(b => b.enabled && !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in behaviours.Where(b => b.enabled && b.started)) Call(b, "Update");
			foreach (var c in coroutines.ToArray())
			{
				coroutines.Remove(c);
				if (c.owner.gameObject == null) continue;
				if (Time.time < c.wake) coroutines.Add(c);
				else Resume(c.owner, c.routine);
			}
			foreach (GameObject o in destroying)
			{
				o.destroyed = true;
				objects.Remove(o);
			}
			destroying.Clear();
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (!routine.MoveNext()) return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			coroutines.Add((owner, routine, Time.time + (wait == null ? 0f : wait.seconds)));
		}

		private static void Call(MonoBehaviour b, string method)
		{
			// GetMethod finds public methods only, so a private Start or Update is never called
			// here. Unity calls those as well, and it also calls Awake, OnEnable and LateUpdate,
			// which this loop never does.
			System.Reflection.MethodInfo m = b.GetType().GetMethod(method, Type.EmptyTypes);
			if (m != null) m.Invoke(b, null);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored here. In Unity, adding the script also adds the required component.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	// The touches of the current frame, set by the start.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1f;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
	}

	// Saved as key=value lines in a file, read at first use and written on each SetInt.
	public static class PlayerPrefs
	{
		private static string file = "PlayerPrefs.txt";
		private static Dictionary<string, int> values;

		public static string path
		{
			get { return file; }
			set { file = value; values = null; }
		}

		private static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (File.Exists(file))
						foreach (string line in File.ReadAllLines(file))
						{
							int eq = line.LastIndexOf('=');
							if (eq > 0) values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
						}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue)
		{
			int v;
			return Values.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			File.WriteAllLines(file, Values.Select(kv => kv.Key + "=" + kv.Value));
		}
	}

	public static class Application
	{
		public static string requestedLevel;

		public static void LoadLevel(string name)
		{
			Console.WriteLine("load level " + name);
			requestedLevel = name;
		}
	}

	// Prefabs registered by the start; they are not live scene objects.
	public static class Resources
	{
		private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		public static void Register(GameObject prefab)
		{
			PlayerLoop.objects.Remove(prefab);
			prefabs[prefab.name] = prefab;
		}

		public static Object Load(string name, Type type)
		{
			GameObject prefab;
			return prefabs.TryGetValue(name, out prefab) && type.IsInstanceOfType(prefab) ? prefab : null;
		}

		public static T Load<T>(string name) where T : Object { return Load(name, typeof(T)) as T; }
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();
		// Both ends can come up.
		public static float Range(float min, float max) { return min + random.Next(0x1000001) / (float)0x1000000 * (max - min); }
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
	}

	public static class Mathf
	{
		public static int Abs(int value) { return Math.Abs(value); }
		/// <summary>
		/// Math.Clamp throws when min is greater than max. Unity's Mathf.Clamp does not throw.
		/// </summary>
		public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }
	}
}
