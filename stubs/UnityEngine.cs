// Stands in for the Unity engine: a plain stand-in with the members that the scripts of src/ call,
// and the few that the console host uses to lay out scenes. Engine.cs runs the player loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Host")]
[assembly: InternalsVisibleTo("Tests")]

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = original.Copy(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.activeInHierarchy)
			{
				Engine.Enabled(copy);
			}
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;

		internal GameObject(string name, GameObject parent = null)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			transform.parent = parent?.transform;
		}

		public GameObject gameObject => this;

		internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		internal T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		internal GameObject Copy(GameObject parent)
		{
			GameObject copy = new GameObject(name, parent) { tag = tag, activeSelf = activeSelf };
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			foreach (Component component in components.Skip(1))
			{
				copy.components.Add(component.CopyTo(copy));
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.Copy(copy);
			}
			return copy;
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			// Deactivating sends no OnDisable here, unlike Unity, which sends it to the object's
			// enabled scripts.
			if (!was && activeInHierarchy)
			{
				Engine.Enabled(this);
			}
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInParent<T>()
		{
			return transform.GetComponentInParent<T>();
		}

		public static GameObject Find(string name)
		{
			return Engine.Objects(Engine.roots).FirstOrDefault(g => g.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null here, unlike Unity, which throws.
			return Engine.Objects(Engine.roots).FirstOrDefault(g => g.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		internal virtual Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T component = t.gameObject.GetComponent<T>();
				if (component != null)
				{
					return component;
				}
			}
			return default;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;

		public Transform parent
		{
			get => _parent;
			set
			{
				(_parent?.children ?? Engine.roots).Remove(this);
				_parent = value;
				(_parent?.children ?? Engine.roots).Add(this);
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void Rotate(Vector3 eulers)
		{
			Vector3 e = rotation.eulerAngles;
			rotation = Quaternion.Euler(e.x + eulers.x, e.y + eulers.y, e.z + eulers.z);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			Rotate(new Vector3(xAngle, yAngle, zAngle));
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		internal bool started;

		public bool enabled
		{
			get => _enabled;
			set
			{
				bool was = _enabled;
				_enabled = value;
				// Disabling a script sends no OnDisable here either, unlike Unity.
				if (value && !was && gameObject.activeInHierarchy)
				{
					Engine.Enabled(gameObject, this);
				}
			}
		}

		internal override Component CopyTo(GameObject owner)
		{
			Behaviour copy = (Behaviour)base.CopyTo(owner);
			copy.started = false;
			return copy;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Engine.Invoke(this, methodName, time);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3(0, 1, 0);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static float Distance(Vector3 a, Vector3 b)
		{
			return MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}

		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	/// <summary>
	/// Held as Euler angles in degrees, each kept within 0 to 360.
	/// </summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion identity => default;

		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };
		}

		static float Wrap(float angle) => (angle % 360 + 360) % 360;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1, 1, 1);
		public static Color black => new Color(0, 0, 0);

		public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
	}

	/// <summary>
	/// An asset: the same object in every scene that uses it.
	/// </summary>
	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			// Plays nothing: isPlaying stays true until Stop, unlike Unity, where it turns false
			// when a clip that does not loop ends.
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	/// <summary>
	/// Kept in memory for the life of the process.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			return values.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		/// <summary>
		/// Writes nothing, unlike Unity, which writes the values to disk.
		/// </summary>
		public static void Save()
		{
		}
	}

	public static class Application
	{
		public static int loadedLevel => Engine.loaded;

		public static void LoadLevel(int index)
		{
			Engine.pending = index;
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex)
		{
			Application.LoadLevel(sceneBuildIndex);
		}
	}
}
