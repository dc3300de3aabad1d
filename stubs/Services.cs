// Stand-in for Unity's engine services (UnityEngine, the host, not rebuilt): plain physics, camera,
// audio, GUI (drawing is recorded, no pixels), assets under Resources/, PlayerPrefs, time,
// application, input, screen, log and the Social API.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
		public bool isTrigger;
		public Vector3 center, size = new Vector3(1, 1, 1);

		// The world box that holds the collider's box as its object turns it.
		public Bounds bounds
		{
			get
			{
				Quaternion r = transform.rotation;
				Vector3 x = r * new Vector3(size.x, 0, 0), y = r * new Vector3(0, size.y, 0), z = r * new Vector3(0, 0, size.z);
				Vector3 box = new Vector3(Math.Abs(x.x) + Math.Abs(y.x) + Math.Abs(z.x), Math.Abs(x.y) + Math.Abs(y.y) + Math.Abs(z.y), Math.Abs(x.z) + Math.Abs(y.z) + Math.Abs(z.z));
				return new Bounds(transform.position + r * center, box);
			}
		}
	}

	public class BoxCollider : Collider { }

	public class Rigidbody : Component
	{
		public bool isKinematic, freezeRotation;
	}

	public class CharacterJoint : Component
	{
		public Rigidbody connectedBody;
	}

	public struct RaycastHit
	{
		public float distance;
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static IEnumerable<Collider> Colliders() => Engine.All(true).SelectMany(g => g.components).OfType<Collider>().Where(c => c.enabled);

		// The nearest collider box that the line enters; as in Unity, one that holds the start is not hit.
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
		{
			hitInfo = default;
			float[] from = { start.x, start.y, start.z }, along = { end.x - start.x, end.y - start.y, end.z - start.z };
			float nearest = float.MaxValue;
			foreach (Collider c in Colliders())
			{
				Bounds b = c.bounds;
				float[] low = { b.center.x - b.extents.x, b.center.y - b.extents.y, b.center.z - b.extents.z };
				float[] high = { b.center.x + b.extents.x, b.center.y + b.extents.y, b.center.z + b.extents.z };
				float enter = float.MinValue, leave = 1;
				for (int i = 0; i < 3; i++)
					if (along[i] == 0)
					{
						if (from[i] < low[i] || from[i] > high[i])
							leave = -1;
					}
					else
					{
						float t1 = (low[i] - from[i]) / along[i], t2 = (high[i] - from[i]) / along[i];
						enter = Math.Max(enter, Math.Min(t1, t2));
						leave = Math.Min(leave, Math.Max(t1, t2));
					}
				if (enter > 0 && enter <= leave && enter < nearest)
					nearest = enter;
			}
			if (nearest == float.MaxValue)
				return false;
			hitInfo.distance = nearest * (float)Math.Sqrt((end - start).sqrMagnitude);
			return true;
		}

		// Overlapping boxes, one of them a trigger, get OnTriggerEnter once, then OnTriggerStay, on both
		// sides, and OnTriggerExit when they part.
		internal static void Step()
		{
			List<Collider> all = Colliders().ToList();
			List<Bounds> boxes = all.Select(c => c.bounds).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if ((all[i].isTrigger || all[j].isTrigger) && all[i].gameObject != all[j].gameObject && boxes[i].Intersects(boxes[j]))
						now.Add((all[i], all[j]));
			foreach (var (a, b) in now)
			{
				string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
				Engine.SendAll(a.gameObject, message, b);
				Engine.SendAll(b.gameObject, message, a);
			}
			foreach (var (a, b) in touching.Where(p => !now.Contains(p) && all.Contains(p.Item1) && all.Contains(p.Item2)))
			{
				Engine.SendAll(a.gameObject, "OnTriggerExit", b);
				Engine.SendAll(b.gameObject, "OnTriggerExit", a);
			}
			touching = now;
		}
	}

	public class Camera : Behaviour
	{
		public int cullingMask = -1;
		public float fieldOfView = 60;
		public float aspect => (float)Screen.width / Screen.height;

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 v = transform.InverseTransformDirection(position - transform.position);
			float h = 2 * (float)Math.Tan(fieldOfView * Math.PI / 360);
			return new Vector3(0.5f + v.x / (v.z * h * aspect), 0.5f + v.y / (v.z * h), v.z);
		}
	}

	public static class LayerMask
	{
		// UI is Unity's own layer 5; "Ignore Camera" is the project's layer 8.
		public static int NameToLayer(string layerName) => layerName == "UI" ? 5 : layerName == "Ignore Camera" ? 8 : -1;
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;
		public bool HitTest(Vector3 screenPosition) => pixelInset.Contains(screenPosition);
	}

	public struct Matrix4x4
	{
		public float angle;
		public Vector2 pivot;
	}

	public static class GUI
	{
		public static int depth;
		public static Matrix4x4 matrix;
		internal static string drawn;
		public static void DrawTexture(Rect position, Texture image) => drawn = image?.name + " at " + position + " turned " + matrix.angle;
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) => GUI.matrix = new Matrix4x4 { angle = GUI.matrix.angle + angle, pivot = pivotPoint };
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Color color;
		public void SetColor(string propertyName, Color value)
		{
			if (propertyName == "_Color")
				color = value;
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	// Files under Resources/ next to the program, and the prefabs that the start registers; each
	// path loads one shared asset.
	public static class Resources
	{
		internal static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path) => Load(path, typeof(Object));

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (!loaded.TryGetValue(path, out Object asset))
			{
				string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
				string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
				if (file == null)
					return null;
				byte[] data = File.ReadAllBytes(file);
				// A PNG's header holds its width and height, big-endian, at bytes 16 and 20.
				asset = file.EndsWith(".txt") ? new TextAsset { text = File.ReadAllText(file) }
					: file.EndsWith(".png") ? new Texture2D { width = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16)), height = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20)) }
					: new Material();
				asset.name = Path.GetFileName(path);
				loaded[path] = asset;
			}
			return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}
	}

	// Kept in a file that the start names, written when the game ends as Unity does on quit; a test
	// keeps them in memory.
	public static class PlayerPrefs
	{
		internal static SortedDictionary<string, object> values = new SortedDictionary<string, object>();
		static string file;

		public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
		public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
		public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetFloat(string key, float value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value);

		static T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;

		static void Set(string key, object value) => values[key] = value;

		internal static void Save()
		{
			if (file != null)
				File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value.GetType().Name + "\t" + p.Value));
		}

		internal static void Open(string path)
		{
			file = path;
			values.Clear();
			if (path != null && File.Exists(path))
				foreach (string[] p in File.ReadAllLines(path).Select(l => l.Split('\t')))
					values[p[0]] = p[1] == "Int32" ? int.Parse(p[2]) : p[1] == "Single" ? float.Parse(p[2]) : p[2];
		}
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime;
		internal static double time;
	}

	public enum RuntimePlatform { WindowsPlayer, LinuxPlayer, OSXPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		internal static bool quit;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName => Engine.scenes[loadedLevel].name;

		// At the end of the frame, as in Unity.
		public static void LoadLevel(int index) => Engine.nextScene = index;

		public static void LoadLevel(string name)
		{
			int index = Engine.scenes.FindIndex(s => s.name == name);
			if (index < 0)
				Engine.Error("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else
				LoadLevel(index);
		}

		public static void Quit() => quit = true;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	// Holds what the start passes on for one frame.
	public static class Input
	{
		internal static List<Touch> touchList = new List<Touch>();
		internal static KeyCode? key;
		internal static bool mouse;
		internal static Vector2 mouseAxes;

		public static Touch[] touches => touchList.ToArray();
		public static int touchCount => touchList.Count;
		public static Touch GetTouch(int index) => touchList[index];
		public static bool GetKey(KeyCode k) => key == k;
		public static bool GetMouseButton(int button) => button == 0 && mouse;
		public static float GetAxis(string axisName) => !mouse ? 0 : axisName == "Mouse X" ? mouseAxes.x : axisName == "Mouse Y" ? mouseAxes.y : 0;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}

	public class HideInInspector : Attribute { }

	public class SerializeField : Attribute { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	// Active is the Play Games stand-in from the start; Unity's own local platform is not rebuilt.
	public static class Social
	{
		public static ISocialPlatform Active;
		public static ILocalUser localUser => Active.localUser;
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);
		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
		public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowAchievementsUI();
	}
}
