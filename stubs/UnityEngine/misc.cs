// Stand-in for the rest of the game engine that the scripts use (namespace UnityEngine): time,
// input, the camera, blank sprites and textures, animators that only remember their state, silent
// audio, particle systems, PlayerPrefs kept in a file, the application (run as an Android device),
// the log, and the bridge to Java classes, whose stand-ins live in stubs/ too.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's fixed-step clock.
	/// </summary>
	public static class Time
	{
		public static float deltaTime = 0f;
		internal static float time = 0f;

		public static float realtimeSinceStartup { get { return time; } }
	}

	public enum KeyCode { Escape }

	/// <summary>
	/// The pointer and the keys, as the host sets them before each frame.
	/// </summary>
	public static class Input
	{
		static bool held = false, was_held = false;
		static Vector3 pointer = Vector3.zero;
		static HashSet<KeyCode> keys = new HashSet<KeyCode>(), old_keys = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get { return pointer; } }

		public static bool GetMouseButtonDown(int button) { return held && !was_held; }
		public static bool GetMouseButton(int button) { return held; }
		public static bool GetMouseButtonUp(int button) { return !held && was_held; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !old_keys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !keys.Contains(key) && old_keys.Contains(key); }

		/// <summary>
		/// The host holds or releases the pointer at a screen point, in pixels.
		/// </summary>
		public static void set_mouse(bool down, Vector3 screen_point)
		{
			held = down;
			pointer = screen_point;
		}

		public static void set_key(KeyCode key, bool down)
		{
			if(down) keys.Add(key);
			else keys.Remove(key);
		}

		internal static void end_frame()
		{
			was_held = held;
			old_keys = new HashSet<KeyCode>(keys);
		}
	}

	/// <summary>
	/// An orthographic camera looking along +z on a 1280 x 720 screen.
	/// </summary>
	public class Camera : Behaviour
	{
		public const int pixelWidth = 1280, pixelHeight = 720;
		public float orthographicSize = 5f;

		/// <summary>The first live camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach(Camera c in Engine.cameras)
					if(c.tag == "MainCamera" && c.game_object.in_scene && c.game_object.activeInHierarchy) return c;
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 o = transform.position;
			float h = orthographicSize;
			return new Vector3(o.x + (p.x / pixelWidth - 0.5f) * 2f * h * pixelWidth / pixelHeight,
			                   o.y + (p.y / pixelHeight - 0.5f) * 2f * h, o.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 o = transform.position;
			float h = orthographicSize;
			return new Vector3(((p.x - o.x) / (2f * h * pixelWidth / pixelHeight) + 0.5f) * pixelWidth,
			                   ((p.y - o.y) / (2f * h) + 0.5f) * pixelHeight, p.z - o.z);
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	/// <summary>
	/// A blank placeholder with a name.
	/// </summary>
	public class Sprite : Object
	{
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixels_per_unit)
		{
			return new Sprite { name = "sprite" + texture.width + "x" + texture.height };
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
		public int sortingOrder;
		public bool enabled = true;
	}

	/// <summary>
	/// Plays no clip: it remembers the state it was last told to play.
	/// </summary>
	public class Animator : Behaviour
	{
		public int state;

		public void Play(int state_hash) { state = state_hash; }

		public static int StringToHash(string name)
		{
			int h = 17;
			foreach(char c in name) h = unchecked(h * 31 + c);
			return h & 0x7fffffff;
		}
	}

	public class AudioClip : Object { }

	/// <summary>
	/// Silent: it counts the clips it was asked to play.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public static int played = 0;

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			played++;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying = true;

		public void Stop(bool with_children) { isPlaying = false; }
	}

	/// <summary>
	/// Saved ints, kept in a file so progress survives a restart; the host may name another file.
	/// </summary>
	public static class PlayerPrefs
	{
		public static string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values = null;

		static Dictionary<string, int> data()
		{
			if(values != null) return values;
			values = new Dictionary<string, int>();
			if(File.Exists(file))
				foreach(string line in File.ReadAllLines(file))
				{
					int eq = line.LastIndexOf('=');
					if(eq > 0) values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1), CultureInfo.InvariantCulture);
				}
			return values;
		}

		public static int GetInt(string key, int default_value = 0)
		{
			int v;
			return data().TryGetValue(key, out v) ? v : default_value;
		}

		public static void SetInt(string key, int value) { data()[key] = value; }
		public static bool HasKey(string key) { return data().ContainsKey(key); }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach(KeyValuePair<string, int> kv in data()) lines.Add(kv.Key + "=" + kv.Value.ToString(CultureInfo.InvariantCulture));
			File.WriteAllLines(file, lines);
		}
	}

	public enum SystemLanguage { Russian, English, German, Spanish, French, Italian, Unknown }

	public enum RuntimePlatform { Android }

	/// <summary>
	/// The start runs as an Android device: not the editor.
	/// </summary>
	public static class Application
	{
		/// <summary>Set by Quit; the host's loop ends on it.</summary>
		public static bool quit_asked = false;

		public static bool isEditor { get { return false; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static SystemLanguage systemLanguage
		{
			get
			{
				switch(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
				{
				case "ru": return SystemLanguage.Russian;
				case "en": return SystemLanguage.English;
				case "de": return SystemLanguage.German;
				case "es": return SystemLanguage.Spanish;
				case "fr": return SystemLanguage.French;
				case "it": return SystemLanguage.Italian;
				default: return SystemLanguage.Unknown;
				}
			}
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			quit_asked = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	public enum TextAnchor { UpperCenter, UpperRight, MiddleCenter, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyle { }

	/// <summary>
	/// A Java object: calls go to the stand-in of its Java class, found in stubs/ under the same
	/// full name.
	/// </summary>
	public class AndroidJavaObject
	{
		internal object target;

		internal AndroidJavaObject(object target) { this.target = target; }

		public void Call(string method, params object[] args)
		{
			target.GetType().GetMethod(method).Invoke(target, args);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		Type java_class;

		public AndroidJavaClass(string class_name) : base(null)
		{
			java_class = typeof(AndroidJavaClass).Assembly.GetType(class_name, true);
		}

		public T CallStatic<T>(string method, params object[] args)
		{
			object r = java_class.GetMethod(method, BindingFlags.Public | BindingFlags.Static).Invoke(null, args);
			if(typeof(T) == typeof(AndroidJavaObject) && !(r is AndroidJavaObject)) r = new AndroidJavaObject(r);
			return (T)r;
		}
	}
}
