// Stand-in for the Unity engine (headless): the scene and its frame loop. Host is not Unity's: it is
// the part the example and the tests play, stepping frames, giving input and building levels.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wake;
			public int frame;
		}

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static int? pendingLevel;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<Object, float> dying = new Dictionary<Object, float>();
		static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
		static int frame;

		// Level builders by level number: each makes the objects of that level's scene.
		public static readonly Dictionary<int, Action> Levels = new Dictionary<int, Action>();
		// Fingers on the screen, keys held, and buttons pressed for the next frame only.
		public static readonly List<Touch> Touches = new List<Touch>();
		public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
		public static readonly HashSet<string> Buttons = new HashSet<string>();
		// What the last OnGUI pass drew.
		public static readonly List<Label> Labels = new List<Label>();

		// Starts afresh: empty scene, time 0, empty PlayerPrefs, no input, no level builders.
		public static void Reset(int seed = 0)
		{
			scene.Clear();
			routines.Clear();
			dying.Clear();
			touching.Clear();
			Levels.Clear();
			Touches.Clear();
			Keys.Clear();
			Buttons.Clear();
			Labels.Clear();
			PlayerPrefs.ints.Clear();
			PlayerPrefs.strings.Clear();
			pendingLevel = null;
			frame = 0;
			Time.time = Time.deltaTime = 0f;
			Time.timeScale = AudioListener.volume = 1f;
			Application.loadedLevel = 0;
			Random.source = new System.Random(seed);
		}

		// Keeps an object out of the scene: never found or updated, only copied.
		public static GameObject Prefab(GameObject go)
		{
			scene.Remove(go);
			return go;
		}

		// One frame of dt seconds of real time.
		public static void Step(float dt = 1f / 60f)
		{
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var c in Scripts(false))
				if (!c.started && c.enabled && c.gameObject.activeSelf)
				{
					c.started = true;
					Call(c, "Start");
				}
			CheckTriggers();
			Each("Update");
			foreach (var r in routines.ToList())
				if (routines.Contains(r) && r.frame < frame && Time.time >= r.wake)
					Advance(r);
			Labels.Clear();
			Each("OnGUI");
			foreach (var o in dying.Where(d => d.Value <= Time.time).Select(d => d.Key).ToList())
				Remove(o);
			Buttons.Clear();
			if (pendingLevel is int level)
				Load(level);
		}

		static IEnumerable<MonoBehaviour> Scripts(bool disabledToo)
		{
			return scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(c => disabledToo || c.enabled).ToList();
		}

		static void Each(string message)
		{
			foreach (var c in Scripts(false))
				if (c.started && c.enabled && c.gameObject.activeSelf)
					Call(c, message);
		}

		// Calls a message on a script by name, private ones too; one returning IEnumerator runs as a
		// coroutine. What the script throws is printed and the frame goes on.
		internal static void Call(Component c, string message, object value = null)
		{
			var method = c is MonoBehaviour ? c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
			if (method == null)
				return;
			try
			{
				var result = method.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { value });
				if (result is IEnumerator body)
					Run((MonoBehaviour)c, body);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine($"{c.GetType().Name}.{message}: {e.InnerException}");
			}
		}

		internal static void Run(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Advance(r);
		}

		static void Advance(Routine r)
		{
			try
			{
				if (r.body.MoveNext())
				{
					r.frame = frame;
					r.wake = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
					return;
				}
			}
			catch (Exception e)
			{
				Console.WriteLine($"{r.owner.GetType().Name} coroutine: {e}");
			}
			routines.Remove(r);
		}

		internal static void Stop(GameObject g)
		{
			routines.RemoveAll(r => r.owner.gameObject == g);
		}

		internal static void DestroyLater(Object obj, float t)
		{
			float due = Time.time + t;
			dying[obj] = dying.TryGetValue(obj, out var earlier) ? Math.Min(earlier, due) : due;
		}

		static void Remove(Object obj)
		{
			dying.Remove(obj);
			if (obj is GameObject g)
			{
				scene.Remove(g);
				Stop(g);
			}
			else if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
				routines.RemoveAll(r => r.owner == c);
			}
		}

		internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, activeSelf = original.activeSelf };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (var c in original.components.Where(c => !(c is Transform)))
			{
				var k = c.Clone();
				k.go = copy;
				k.started = false;
				copy.components.Add(k);
			}
			foreach (var k in copy.components.ToList())
				Call(k, "Awake");
			return copy;
		}

		// Objects whose 2D collider boxes (position plus or minus half the scale) start to overlap
		// each get OnTriggerEnter2D with the other's collider.
		static void CheckTriggers()
		{
			var bodies = scene.Where(g => g.activeSelf)
				.Select(g => (g, collider: g.components.OfType<Collider2D>().FirstOrDefault(c => c.enabled)))
				.Where(b => b.collider != null).ToList();
			var now = new HashSet<(GameObject, GameObject)>();
			for (int i = 0; i < bodies.Count; i++)
				for (int j = i + 1; j < bodies.Count; j++)
				{
					var (a, b) = (bodies[i], bodies[j]);
					if (!Overlap(a.g.transform, b.g.transform))
						continue;
					now.Add((a.g, b.g));
					if (touching.Contains((a.g, b.g)))
						continue;
					a.g.SendMessage("OnTriggerEnter2D", b.collider);
					b.g.SendMessage("OnTriggerEnter2D", a.collider);
				}
			touching = now;
		}

		static bool Overlap(Transform a, Transform b)
		{
			return Math.Abs(a.position.x - b.position.x) * 2 < Math.Abs(a.localScale.x) + Math.Abs(b.localScale.x)
				&& Math.Abs(a.position.y - b.position.y) * 2 < Math.Abs(a.localScale.y) + Math.Abs(b.localScale.y);
		}

		static void Load(int level)
		{
			pendingLevel = null;
			scene.Clear();
			routines.Clear();
			dying.Clear();
			touching.Clear();
			Application.loadedLevel = level;
			if (Levels.TryGetValue(level, out var build))
				build();
			foreach (var c in Scripts(true))
				Call(c, "OnLevelWasLoaded", level);
		}
	}
}
