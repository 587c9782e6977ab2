// Stand-in for the Unity engine (headless): objects, components and blank assets, written from the
// scripts' calls. It draws nothing, plays no sound and has no physics but the overlap check in Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here, because any other Object fails the cast,
			// whereas Unity also instantiates components and assets.
			return Host.Copy((GameObject)original, position, rotation);
		}

		public static void Destroy(Object obj)
		{
			Host.DestroyLater(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			Host.DestroyLater(obj, t);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.scene.Add(this);
		}

		public bool active
		{
			get { return activeSelf; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			if (!value)
				Host.Stop(this);
			activeSelf = value;
		}

		public Collider collider => GetComponent<Collider>();

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

		public Component AddComponent(string className)
		{
			return Add((Component)Activator.CreateInstance(typeof(GameObject).Assembly.GetType("UnityEngine." + className)));
		}

		internal Component Add(Component c)
		{
			c.go = this;
			components.Add(c);
			// This stub runs Awake at once even on an inactive object, whereas Unity holds Awake
			// back until the object is activated.
			Host.Call(c, "Awake");
			return c;
		}

		// Calls the method of that name on every script of an active object, as Unity does.
		public void SendMessage(string methodName, object value = null)
		{
			if (activeSelf)
				foreach (var c in components.ToList())
					Host.Call(c, methodName, value);
		}

		public static GameObject Find(string name) => Host.scene.FirstOrDefault(g => g.activeSelf && g.name == name);

		public static GameObject FindGameObjectWithTag(string tag) => Host.scene.FirstOrDefault(g => g.activeSelf && g.tag == tag);
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool started;

		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public AudioSource audio => GetComponent<AudioSource>();
		public Renderer renderer => GetComponent<Renderer>();

		public string tag
		{
			get { return go.tag; }
			set { go.tag = value; }
		}

		public bool active
		{
			get { return go.active; }
			set { go.active = value; }
		}

		public T GetComponent<T>() where T : Component => go.GetComponent<T>();

		internal virtual Component Clone() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine)
		{
			Host.Run(this, routine);
		}

		public void StartCoroutine_Auto(IEnumerator routine)
		{
			Host.Run(this, routine);
		}
	}

	public class Transform : Component
	{
		public Vector3 position { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);
		public Quaternion rotation { get; set; } = Quaternion.identity;

		// Nothing is parented here, so the local position is the position.
		public Vector3 localPosition
		{
			get { return position; }
			set { position = value; }
		}

		public void Translate(Vector3 translation)
		{
			// The offset is added in world space and rotation is ignored, unlike Unity, whose
			// Translate moves along the object's own axes by default.
			position = position + translation;
		}

		public void Translate(float x, float y, float z)
		{
			Translate(new Vector3(x, y, z));
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// This stub takes the first active, enabled camera whatever its tag, while Unity looks for
		/// the camera tagged MainCamera.
		/// </summary>
		public static Camera main => Host.scene.Where(g => g.activeSelf).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		// A perspective camera looking along z: vertical field of view 60 degrees, near plane 0.3.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float halfHeight = 0.3f * (float)Math.Tan(Math.PI / 6);
			float halfWidth = halfHeight * Screen.width / Screen.height;
			var near = new Vector3((position.x / Screen.width * 2 - 1) * halfWidth, (position.y / Screen.height * 2 - 1) * halfHeight, 0.3f);
			// The direction is left unnormalized here, unlike Unity's Ray, which normalizes it.
			return new Ray(transform.position + near, near);
		}
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material material { get; set; } = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;

		internal override Component Clone()
		{
			var copy = (Animator)base.Clone();
			copy.bools = new Dictionary<string, bool>(bools);
			return copy;
		}
	}

	public enum AudioRolloffMode { Linear }

	// Keeps its clip and settings; there is no sound to play.
	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public AudioRolloffMode rolloffMode { get; set; }
		public float minDistance { get; set; } = 1f;

		public void Play()
		{
		}
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1f;
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
	}

	public class CircleCollider2D : Collider2D
	{
	}

	public class PolygonCollider2D : Collider2D
	{
	}

	// Blank placeholder assets.
	public class Sprite : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Font : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture { get; set; }
	}

	public class RuntimeAnimatorController : Object
	{
	}

	public class AudioClip : Object
	{
	}
}
