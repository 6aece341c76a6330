// Stand-in for UnityEngine (Unity cannot run here): the scene list and the frame, time, input, GUI, camera, physics and saved
// preferences, with Unity's names for what the scripts call. Members that are not Unity's are internal, for the host and the tests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// The scenes in build order, each a builder that makes its objects in code, and the one call that runs a frame.
	internal static class Scene
	{
		internal static List<Tuple<string, Action>> builders = new List<Tuple<string, Action>>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Tuple<Object, float>> later = new List<Tuple<Object, float>>();
		internal static int loaded = -1, frames;
		internal static string pending;
		internal static bool quit;
		static HashSet<Component> started = new HashSet<Component>();
		static GameObject pressed;

		internal static void Add(string name, Action build) { builders.Add(Tuple.Create(name, build)); }

		internal static string name { get { return builders[loaded].Item1; } }

		internal static IEnumerable<GameObject> Tree(GameObject root) { return new[] { root }.Concat(root.transform.children.SelectMany(c => Tree(c.gameObject))); }

		internal static IEnumerable<GameObject> All() { return objects.ToList().SelectMany(Tree); }

		internal static Camera camera { get { return All().Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }

		static bool InScene(GameObject g)
		{
			while (g.transform.parent != null)
				g = g.transform.parent.gameObject;
			return objects.Contains(g);
		}

		// A prefab or null is left alone, as Unity refuses to destroy assets.
		internal static void Destroy(Object obj)
		{
			Component component = obj as Component;
			GameObject g = component != null ? component.gameObject : obj as GameObject;
			if (g == null || !InScene(g))
				return;
			if (component != null)
				g.components.Remove(component);
			else if (g.transform.parent != null)
				g.transform.parent.children.Remove(g.transform);
			else
				objects.Remove(g);
		}

		internal static void Frame()
		{
			if (pending != null)
			{
				int index = builders.FindIndex(b => b.Item1 == pending);
				if (index < 0)
					Debug.Log("Scene '" + pending + "' couldn't be loaded because it has not been added to the build settings");
				else
				{
					loaded = index;
					objects.Clear();
					later.Clear();
					started.Clear();
					GUI.hot = -1;
					builders[index].Item2();
				}
				pending = null;
			}
			List<Component> behaviours = All().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList<Component>();
			List<Component> fresh = behaviours.Where(b => started.Add(b)).ToList();
			fresh.ForEach(b => Send(b, "Awake"));
			fresh.ForEach(b => Send(b, "Start"));
			if (Input.down && camera != null)
			{
				RaycastHit hit;
				pressed = Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out hit) ? hit.transform.gameObject : null;
			}
			if (pressed != null && (Input.down || Input.up))
				pressed.components.OfType<MonoBehaviour>().ToList().ForEach(b => Send(b, Input.down ? "OnMouseDown" : "OnMouseUp"));
			if (Input.up)
				pressed = null;
			behaviours.ForEach(b => Send(b, "Update"));
			GUI.drawn.Clear();
			behaviours.ForEach(b => Send(b, "OnGUI"));
			if (Input.up)
				GUI.hot = -1;
			frames++;
			foreach (Tuple<Object, float> due in later.Where(d => d.Item2 <= Time.time).ToList())
			{
				later.Remove(due);
				Destroy(due.Item1);
			}
			Input.Clear();
		}

		// Messages are found by name; an exception is printed and the frame goes on, as in Unity.
		static void Send(Component behaviour, string message)
		{
			if (!behaviour.gameObject.components.Contains(behaviour) || !InScene(behaviour.gameObject))
				return;
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try
			{
				if (method != null)
					method.Invoke(behaviour, null);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException);
			}
		}
	}

	public static class Time
	{
		/// <summary>
		/// Counts frames at a fixed 30 per second, unlike Unity, where this follows the real clock.
		/// </summary>
		public static float time { get { return Scene.frames / 30f; } }

		/// <summary>
		/// Always 1/30 here, where Unity gives the measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return 1 / 30f; } }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1024 by 768, where Unity reports the real window size.
		/// </summary>
		public static int width = 1024, height = 768;
	}

	public static class Application
	{
		public static int loadedLevel { get { return Scene.loaded; } }

		// Takes effect on the next frame.
		public static void LoadLevel(string name) { Scene.pending = name; }

		public static void Quit() { Scene.quit = true; }
	}

	public enum KeyCode
	{
		Escape = 27,
		W = 119
	}

	public enum TouchPhase
	{
		Began,
		Moved
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position, deltaPosition;
	}

	// What the host sets for one frame; cleared after it, but for where the mouse is.
	public static class Input
	{
		internal static bool down, up;
		internal static List<KeyCode> keys = new List<KeyCode>(), held = new List<KeyCode>();
		internal static Touch[] touches = new Touch[0];
		internal static float scrollWheel;

		public static Vector3 mousePosition { get; internal set; }

		/// <summary>
		/// Only button 0 is ever reported, where Unity also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }

		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !held.Contains(key); }

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) { return touches[index]; }

		public static float GetAxis(string axisName) { return axisName == "Mouse ScrollWheel" ? scrollWheel : 0; }

		internal static void Clear()
		{
			down = up = false;
			held = keys;
			keys = new List<KeyCode>();
			touches = new Touch[0];
			scrollWheel = 0;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class GUIStyle
	{
	}

	// Immediate-mode GUI: rects from the top left, adding up through nested groups. Each call of the frame is kept for the
	// host to print. A button is Unity's hot control: it fires on the mouse-up inside it only if the mouse went down inside it.
	public static class GUI
	{
		internal static List<Tuple<string, string, Rect>> drawn = new List<Tuple<string, string, Rect>>();
		internal static int hot = -1;
		static Stack<Rect> groups = new Stack<Rect>();

		public static void BeginGroup(Rect position) { groups.Push(Place(position)); }

		public static void EndGroup() { groups.Pop(); }

		public static void Box(Rect position, string text) { Draw("Box", text, position); }

		public static void Label(Rect position, string text) { Draw("Label", text, position); }

		public static void Label(Rect position, Texture image) { Draw("Label", image.name, position); }

		public static bool Button(Rect position, string text) { return Draw("Button", text, position); }

		public static bool Button(Rect position, Texture image, GUIStyle style) { return Draw("Button", image.name, position); }

		static Rect Place(Rect r)
		{
			Rect group = groups.Count > 0 ? groups.Peek() : new Rect();
			return new Rect(group.x + r.x, group.y + r.y, r.width, r.height);
		}

		static bool Draw(string kind, string text, Rect position)
		{
			Rect r = Place(position);
			drawn.Add(Tuple.Create(kind, text, r));
			float mx = Input.mousePosition.x, my = Screen.height - Input.mousePosition.y;
			if (kind != "Button" || mx < r.x || mx >= r.x + r.width || my < r.y || my >= r.y + r.height)
				return false;
			if (Input.down)
				hot = drawn.Count;
			return Input.up && hot == drawn.Count;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Transform transform { get; internal set; }
	}

	public static class Physics
	{
		// The nearest scene object with a SphereCollider (radius times its largest scale) in front of the ray's origin.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject g in Scene.All())
			{
				// Objects without a SphereCollider are skipped, where Unity also hits boxes,
				// meshes and the other collider types.
				SphereCollider collider = g.GetComponent<SphereCollider>();
				if (collider == null)
					continue;
				Vector3 s = g.transform.localScale, toCentre = g.transform.position - ray.origin;
				float r = collider.radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
				float along = Vector3.Dot(toCentre, ray.direction), miss = Vector3.Dot(toCentre, toCentre) - along * along;
				float distance = along - (float)Math.Sqrt(r * r - miss);
				if (miss <= r * r && distance >= 0 && distance < nearest)
				{
					nearest = distance;
					hitInfo.transform = g.transform;
				}
			}
			return nearest < float.MaxValue;
		}
	}

	// A pinhole of 60 degrees vertical view, looking along its transform's z axis; screen points in pixels from the bottom left.
	public class Camera : Component
	{
		/// <summary>
		/// The view angle is fixed here, where a Unity camera follows its fieldOfView.
		/// </summary>
		static float focal { get { return Screen.height / 2f / (float)Math.Tan(Math.PI / 6); } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 eye = new Vector3((position.x - Screen.width / 2f) / focal, (position.y - Screen.height / 2f) / focal, 1);
			return new Ray(transform.position, transform.rotation * eye);
		}

		// x and y in pixels, z the depth in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 eye = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(Screen.width / 2f + eye.x * focal / eye.z, Screen.height / 2f + eye.y * focal / eye.z, eye.z);
		}
	}

	// Kept in a small text file, read once and written on every change, so that progress survives a restart.
	public static class PlayerPrefs
	{
		static string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "Program", "prefs.txt");
		static Dictionary<string, string> values;

		internal static string path { get { return file; } set { file = value; values = null; } }

		static Dictionary<string, string> prefs
		{
			get
			{
				if (values == null)
					values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(kv => kv[0], kv => kv[1]) : new Dictionary<string, string>();
				return values;
			}
		}

		static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllLines(file, prefs.Select(kv => kv.Key + "\t" + kv.Value));
		}

		public static bool HasKey(string key) { return prefs.ContainsKey(key); }

		public static int GetInt(string key)
		{
			int value;
			return prefs.ContainsKey(key) && int.TryParse(prefs[key], out value) ? value : 0;
		}

		public static float GetFloat(string key)
		{
			float value;
			return prefs.ContainsKey(key) && float.TryParse(prefs[key], NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value.ToString(CultureInfo.InvariantCulture);
			Save();
		}

		public static void SetFloat(string key, float value)
		{
			prefs[key] = value.ToString(CultureInfo.InvariantCulture);
			Save();
		}

		public static void DeleteAll()
		{
			prefs.Clear();
			Save();
		}
	}
}
