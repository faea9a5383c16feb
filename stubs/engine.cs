// A plain stand-in for the Unity engine, which is not rebuilt here: objects, components kept as data,
// values, time, input, screen and PlayerPrefs, with only the members that src/ calls and what example/
// needs to drive them. No rendering, no physics (example/ moves each body by its velocity), no audio
// output: a sound is a flag or a count.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// Only a GameObject is destroyed here; example/ removes it after the frame.
		public static void Destroy(Object obj)
		{
			if (obj is GameObject go) go.destroyed = true;
		}
	}

	public class GameObject : Object
	{
		// Every object of the loaded scene, in scene order.
		public static List<GameObject> scene = new List<GameObject>();
		public List<Component> components = new List<Component>();
		public Transform transform;
		public bool destroyed;

		public GameObject(string name, GameObject parent = null)
		{
			this.name = name;
			transform = AddComponent(new Transform { parent = parent?.transform });
			scene.Add(this);
		}

		public string path => transform.parent == null ? name : transform.parent.gameObject.path + "/" + name;

		// "a/b" is matched against the end of each object's own path; "/a" is a root object.
		public static GameObject Find(string path)
		{
			return scene.FirstOrDefault(g => path.StartsWith("/") ? "/" + g.path == path : ("/" + g.path).EndsWith("/" + path));
		}

		public T AddComponent<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public Animation animation => GetComponent<Animation>();

		public void SendMessage(string message, object arg = null)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Message(message, arg);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public Rigidbody2D rigidbody2D => gameObject.rigidbody2D;
		public Animation animation => gameObject.animation;
		public AudioSource audio => GetComponent<AudioSource>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public override string ToString() => GetType().Name;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		public override string ToString() => GetType().Name + (enabled ? "" : " (disabled)");
	}

	public class MonoBehaviour : Behaviour
	{
		public bool started;

		// Sends a message by name, as the engine does: private methods too, and nothing when there is none.
		public void Message(string message, object arg = null)
		{
			MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		public Transform parent;
		public Vector3 position => parent == null ? localPosition : parent.position + localPosition;
		public override string ToString() => "Transform position " + position + " local " + localPosition + " scale " + localScale;
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 one => new Vector2(1, 1);
		public float sqrMagnitude => x * x + y * y;
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

		// The angle between the two directions in degrees, 0 when either has no length.
		public static float Angle(Vector2 from, Vector2 to)
		{
			double lengths = Math.Sqrt((double)from.sqrMagnitude * to.sqrMagnitude);
			if (lengths == 0) return 0;
			double cos = Math.Clamp((from.x * to.x + from.y * to.y) / lengths, -1, 1);
			return (float)(Math.Acos(cos) * 180 / Math.PI);
		}

		public override string ToString() => string.Format("({0:0.##}, {1:0.##})", x, y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public override string ToString() => string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
	}

	public struct Quaternion
	{
		public float z;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red => new Color(1, 0, 0, 1);
		public static Color green => new Color(0, 1, 0, 1);
		public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
		public override string ToString() => string.Format("RGBA({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a);
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) => (int)Math.Floor(f);
		public static int RoundToInt(float f) => (int)Math.Round(f);
		public static float Abs(float f) => Math.Abs(f);
	}

	// Plain state that example/ sets each frame.
	public static class Time
	{
		public static float time;
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape, LeftArrow, RightArrow }

	public static class Input
	{
		public static KeyCode? key;
		public static bool keyDown, mouseHeld, mouseDown;
		public static Vector3 mousePosition;
		public static bool GetKey(KeyCode k) => key == k;
		public static bool GetKeyDown(KeyCode k) => keyDown && key == k;
		public static bool GetMouseButton(int button) => mouseHeld;
		public static bool GetMouseButtonDown(int button) => mouseDown;
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
	}

	// Tells the host what to do after this frame.
	public static class Application
	{
		public static string levelToLoad;
		public static bool quitting;
		public static void LoadLevel(string name) => levelToLoad = name;
		public static void Quit() => quitting = true;
	}

	// Kept in a file, a line "key=value" each, so that the values last between runs of the program.
	public static class PlayerPrefs
	{
		public static string file = "PlayerPrefs.txt";
		static string loaded;
		static Dictionary<string, string> all;

		// Read once a file; written again only when a value changes.
		static Dictionary<string, string> read()
		{
			if (loaded != file) all = File.Exists(loaded = file) ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
			return all;
		}

		static void write(string key, string value)
		{
			if (read().TryGetValue(key, out string old) && old == value) return;
			all[key] = value;
			File.WriteAllLines(file, all.Select(p => p.Key + "=" + p.Value));
		}

		public static bool HasKey(string key) => read().ContainsKey(key);
		public static string GetString(string key) => read().TryGetValue(key, out string value) ? value : "";
		public static int GetInt(string key) => int.TryParse(GetString(key), out int value) ? value : 0;
		public static void SetString(string key, string value) => write(key, value);
		public static void SetInt(string key, int value) => write(key, value.ToString());
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	// Components kept as data.
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity, drag, angularDrag, mass = 1;
		public bool fixedAngle;
		public override string ToString() => string.Format("Rigidbody2D velocity {0} angularVelocity {1} fixedAngle {2} drag {3} angularDrag {4} mass {5}", velocity, angularVelocity, fixedAngle, drag, angularDrag, mass);
	}

	public class PhysicsMaterial2D : Object
	{
		public override string ToString() => name;
	}

	public class CircleCollider2D : Behaviour
	{
		public PhysicsMaterial2D sharedMaterial;
		public override string ToString() => base.ToString() + " material " + sharedMaterial;
	}

	public class BoxCollider : Behaviour
	{
	}

	public class Collision2D
	{
	}

	public class Sprite : Object
	{
		public override string ToString() => name;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public override string ToString() => "SpriteRenderer sprite " + (sprite?.name ?? "none") + " color " + color;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize;
		public override string ToString() => "Camera orthographicSize " + orthographicSize;
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public override string ToString() => "AudioSource mute " + mute;
	}

	// Remembers the clip played; where the scene gave that clip an event, sends it to the object,
	// as the clip's animation event does at its end.
	public class Animation : Behaviour
	{
		public string clip;
		public Dictionary<string, string> events = new Dictionary<string, string>();

		public void Play(string clip)
		{
			this.clip = clip;
			if (events.TryGetValue(clip, out string message)) gameObject.SendMessage(message);
		}

		public override string ToString() => "Animation clip " + (clip ?? "none");
	}
}
