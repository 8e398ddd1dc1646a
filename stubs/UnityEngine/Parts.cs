// Stand-in for the game engine's parts (UnityEngine): rendering and sound as plain state, input set
// by the host, time, screen, box-collider physics, the camera's screen rays, PlayerPrefs kept in a
// file, WWW over HTTP to this machine, scene loading and the console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Texture : Object
	{
		public Texture (string name) { this.name = name; }
	}

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material ();
	}

	public class SkinnedMeshRenderer : Renderer { }

	/// <summary>A 2D picture on screen: its object's x and y are viewport coordinates (0 to 1), offset by pixelInset.</summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		public Rect GetScreenRect ()
		{
			Vector3 p = transform.position;
			return new Rect (p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class Animator : Behaviour
	{
		/// <summary>Bool and trigger parameters as they were last set.</summary>
		public readonly Dictionary<string, bool> parameters = new Dictionary<string, bool> ();
		public void SetBool (string name, bool value) { parameters [name] = value; }
		public void SetTrigger (string name) { parameters [name] = true; }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	/// <summary>An axis-aligned box of the given size around its object's position.</summary>
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;

		internal bool Overlaps (Collider other)
		{
			Vector3 d = transform.position - other.transform.position, reach = (size + other.size) / 2;
			return Math.Abs (d.x) < reach.x && Math.Abs (d.y) < reach.y && Math.Abs (d.z) < reach.z;
		}

		/// <summary>Distance along the ray to the box, or -1 when the ray misses it or starts inside it.</summary>
		internal float Hit (Vector3 origin, Vector3 direction)
		{
			Vector3 c = transform.position;
			float[] o = { origin.x - c.x, origin.y - c.y, origin.z - c.z }, d = { direction.x, direction.y, direction.z }, h = { size.x / 2, size.y / 2, size.z / 2 };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				if (Math.Abs (d [i]) < 1e-9f) {
					if (Math.Abs (o [i]) > h [i])
						return -1;
					continue;
				}
				float t1 = (-h [i] - o [i]) / d [i], t2 = (h [i] - o [i]) / d [i];
				near = Math.Max (near, Math.Min (t1, t2));
				far = Math.Min (far, Math.Max (t1, t2));
			}
			return near >= 0 && near <= far ? near : -1;
		}
	}

	public class CharacterController : Component
	{
		public void Move (Vector3 motion) { transform.position += motion; }
	}

	public static class Physics
	{
		static readonly HashSet<Tuple<Collider, Collider>> _touching = new HashSet<Tuple<Collider, Collider>> ();

		public static bool Raycast (Ray ray, out RaycastHit hit, float maxDistance)
		{
			return Raycast (ray.origin, ray.direction, out hit, maxDistance);
		}

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit { distance = float.PositiveInfinity };
			foreach (Collider c in Colliders ()) {
				float t = c.Hit (origin, direction.normalized);
				if (t >= 0 && t <= maxDistance && t < hit.distance)
					hit = new RaycastHit { collider = c, distance = t };
			}
			return hit.collider != null;
		}

		static List<Collider> Colliders ()
		{
			List<Collider> list = new List<Collider> ();
			foreach (GameObject go in Engine.objects)
				foreach (Component c in go.components)
					if (c is Collider && c.gameObject.activeInHierarchy)
						list.Add ((Collider)c);
			return list;
		}

		/// <summary>Sends OnTriggerEnter and OnTriggerExit to both objects of each pair that starts or stops overlapping.</summary>
		internal static void Triggers ()
		{
			List<Collider> all = Colliders ();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (all [i].gameObject != all [j].gameObject && all [i].Overlaps (all [j]))
						now.Add (Tuple.Create (all [i], all [j]));
			foreach (var pair in now)
				if (!_touching.Contains (pair))
					Send ("OnTriggerEnter", pair);
			foreach (var pair in _touching)
				if (!now.Contains (pair))
					Send ("OnTriggerExit", pair);
			_touching.Clear ();
			_touching.UnionWith (now);
		}

		static void Send (string message, Tuple<Collider, Collider> pair)
		{
			pair.Item1.gameObject.SendMessage (message, pair.Item2);
			pair.Item2.gameObject.SendMessage (message, pair.Item1);
		}

		internal static void Clear () { _touching.Clear (); }
	}

	/// <summary>A camera whose screen rays run straight along its forward axis, 20 world units per screen height.</summary>
	public class Camera : Behaviour
	{
		const float unitsPerPixel = 20f / 640f;

		public static Camera main {
			get {
				GameObject go = GameObject.FindGameObjectWithTag ("MainCamera");
				return go == null ? null : go.GetComponent<Camera> ();
			}
		}

		public Ray ScreenPointToRay (Vector3 point)
		{
			Vector3 origin = transform.position + transform.right * ((point.x - Screen.width / 2f) * unitsPerPixel) + transform.up * ((point.y - Screen.height / 2f) * unitsPerPixel);
			return new Ray (origin, transform.forward);
		}

		/// <summary>Screen x and y of a world point, and its distance in front of the camera as z.</summary>
		public Vector3 WorldToScreenPoint (Vector3 point)
		{
			Vector3 d = point - transform.position;
			return new Vector3 (Screen.width / 2f + Vector3.Dot (d, transform.right) / unitsPerPixel, Screen.height / 2f + Vector3.Dot (d, transform.up) / unitsPerPixel, Vector3.Dot (d, transform.forward));
		}
	}

	/// <summary>What the player does, set by the host before each frame.</summary>
	public static class Input
	{
		internal static bool _wasHeld;
		static readonly Dictionary<string, float> _axes = new Dictionary<string, float> ();

		public static Vector3 mousePosition;
		/// <summary>Whether the finger (mouse button 0) is down this frame.</summary>
		public static bool mouseHeld;
		public static bool multiTouchEnabled;

		public static int touchCount { get { return mouseHeld ? 1 : 0; } }
		public static bool GetMouseButton (int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && _wasHeld && !mouseHeld; }

		public static float GetAxis (string axisName)
		{
			float value;
			return _axes.TryGetValue (axisName, out value) ? value : 0f;
		}

		public static void SetAxis (string axisName, float value) { _axes [axisName] = value; }
	}

	public static class Screen
	{
		public static int width { get { return 1136; } }
		public static int height { get { return 640; } }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
		internal static float time;
	}

	/// <summary>Saved values, kept in the text file that SHARK_PREFS names (PlayerPrefs.txt by default).</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> _values;

		static Dictionary<string, object> Values {
			get {
				if (_values == null) {
					_values = new Dictionary<string, object> ();
					if (File.Exists (FilePath))
						foreach (string line in File.ReadAllLines (FilePath)) {
							string[] part = line.Split ('\t');
							string value = Uri.UnescapeDataString (part [2]);
							_values [Uri.UnescapeDataString (part [0])] = part [1] == "int" ? (object)int.Parse (value) : value;
						}
				}
				return _values;
			}
		}

		static string FilePath { get { return Environment.GetEnvironmentVariable ("SHARK_PREFS") ?? "PlayerPrefs.txt"; } }

		static void Set (string key, object value)
		{
			Values [key] = value;
			List<string> lines = new List<string> ();
			foreach (var pair in Values)
				lines.Add (Uri.EscapeDataString (pair.Key) + "\t" + (pair.Value is int ? "int" : "string") + "\t" + Uri.EscapeDataString (pair.Value.ToString ()));
			File.WriteAllLines (FilePath, lines);
		}

		public static bool HasKey (string key) { return Values.ContainsKey (key); }
		public static int GetInt (string key, int defaultValue = 0) { object v; return Values.TryGetValue (key, out v) && v is int ? (int)v : defaultValue; }
		public static string GetString (string key) { object v; return Values.TryGetValue (key, out v) && v is string ? (string)v : ""; }
		public static void SetInt (string key, int value) { Set (key, value); }
		public static void SetString (string key, string value) { Set (key, value); }
		public static IDictionary<string, object> All { get { return Values; } }
	}

	/// <summary>An HTTP GET. The URL's host is replaced by the host and port that SHARK_WWW_HOST names
	/// (127.0.0.1 by default), and the request goes there by plain HTTP; the path is kept. The host
	/// runs frames faster than real time, so the frame that looks for the reply waits for it.</summary>
	public class WWW
	{
		static readonly HttpClient _client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };
		readonly Task _request;

		public string text { get; private set; }
		public string error { get; private set; }
		internal bool isDone { get { _request.Wait (); return true; } }

		public WWW (string url)
		{
			string host = Environment.GetEnvironmentVariable ("SHARK_WWW_HOST") ?? "127.0.0.1";
			_request = Get ("http://" + host + new Uri (url).PathAndQuery);
		}

		async Task Get (string url)
		{
			try {
				HttpResponseMessage response = await _client.GetAsync (url);
				text = await response.Content.ReadAsStringAsync ();
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			} catch (Exception e) {
				error = e.Message;
			}
		}
	}

	public static class Application
	{
		public static bool isPlaying { get { return true; } }
		public static void LoadLevel (string name) { Engine.pendingScene = name; }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void DrawRay (Vector3 start, Vector3 dir, Color color, float duration) { }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}

// SoundControl names this namespace; it uses nothing from it.
namespace UnityEngine.SceneManagement { }
