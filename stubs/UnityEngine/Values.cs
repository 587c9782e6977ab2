// Stand-in for the Unity engine (headless): values, time, input, saved settings, GUI labels and
// the application, written from the scripts' calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z = 0f)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
		{
			float dx = target.x - current.x, dy = target.y - current.y;
			float distance = (float)Math.Sqrt(dx * dx + dy * dy);
			if (distance <= maxDistanceDelta || distance == 0f)
				return target;
			return new Vector2(current.x + dx / distance * maxDistanceDelta, current.y + dy / distance * maxDistanceDelta);
		}

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);

		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) => (int)Math.Floor(f);

		public static int Max(int a, int b) => Math.Max(a, b);
	}

	public static class Random
	{
		internal static System.Random source = new System.Random(0);

		// The upper bound is left out.
		public static int Range(int min, int max) => max <= min ? min : source.Next(min, max);

		/// <summary>
		/// This never returns max, since NextDouble stays below 1, whereas Unity's float Range can
		/// return max.
		/// </summary>
		public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is a fixed 1280 by 720, where Unity reports the real display size.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
	}

	public enum TouchPhase { Began, Moved }

	public enum KeyCode { Escape }

	public struct Touch
	{
		public TouchPhase phase { get; }
		public Vector2 position { get; }
		public Vector2 deltaPosition { get; }

		// For the host: a finger on the screen.
		public Touch(TouchPhase phase, Vector2 position, Vector2 deltaPosition)
		{
			this.phase = phase;
			this.position = position;
			this.deltaPosition = deltaPosition;
		}
	}

	public static class Input
	{
		public static int touchCount => Host.Touches.Count;

		public static Touch GetTouch(int index) => Host.Touches[index];

		public static bool GetKey(KeyCode key) => Host.Keys.Contains(key);

		public static bool GetButtonDown(string buttonName) => Host.Buttons.Contains(buttonName);
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		internal static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

		public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static string GetString(string key) => strings.TryGetValue(key, out var value) ? value : "";

		public static void SetString(string key, string value)
		{
			strings[key] = value;
		}
	}

	public class GUIStyle
	{
		public int fontSize;
		public Font font;
	}

	// One label of the current OnGUI pass, kept for the host.
	public record Label(Rect position, string text, Texture image);

	public static class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style)
		{
			// The style is ignored and only the text is kept.
			Host.Labels.Add(new UnityEngine.Label(position, text, null));
		}

		public static void Label(Rect position, Texture image)
		{
			Host.Labels.Add(new UnityEngine.Label(position, null, image));
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		// The scene is emptied and level n built at the end of the frame.
		public static void LoadLevel(int index)
		{
			Host.pendingLevel = index;
		}

		public static void Quit()
		{
			// This only prints and the process keeps running, unlike a built Unity player, which
			// closes.
			Console.WriteLine("Application.Quit");
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("Application.OpenURL " + url);
		}
	}

	public static class Handheld
	{
		/// <summary>
		/// This does nothing, where Unity vibrates the device.
		/// </summary>
		public static void Vibrate()
		{
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}
}
