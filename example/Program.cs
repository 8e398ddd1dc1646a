// The start: a console program that does the engine's part for the game's scripts. It registers the
// scene builders, loads the first scene (the menu, or the scene named as the argument), runs frames at
// 60 a second and reads a player's actions from standard input, one a line (see README.md).
using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Program
{
	const float FrameTime = 1f / 60f;

	public static void Main (string[] args)
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register ();
		Engine.LoadScene (args.Length > 0 ? args [0] : "Menu");
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] word = line.Trim ().Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0 || word [0].StartsWith ("#"))
				continue;
			Console.WriteLine ("> " + line.Trim ());
			switch (word [0]) {
			case "wait":
				Run (float.Parse (word [1]));
				break;
			case "click":
				Click (word [1], word.Length > 2 ? word [2] : null);
				break;
			case "tap":
				Touch (word [1], 0f);
				break;
			case "hold":
				Touch (word [1], float.Parse (word [2]));
				break;
			case "axis":
				Input.SetAxis (word [1], float.Parse (word [2]));
				break;
			case "set":
				Set (word [1], word [2]);
				break;
			case "show":
				Show ();
				break;
			default:
				Console.WriteLine ("unknown command: " + word [0]);
				break;
			}
		}
	}

	static void Run (float seconds)
	{
		for (int i = (int)Math.Round (seconds / FrameTime); i > 0; i--)
			Engine.Frame (FrameTime);
	}

	/// <summary>A UI button's click: calls the public method of the scene's component of that type.</summary>
	static void Click (string target, string argument)
	{
		string[] part = target.Split ('.');
		foreach (GameObject go in Engine.Objects)
			foreach (Component c in go.GetComponents<Component> ())
				if (c.GetType ().Name == part [0]) {
					MethodInfo method = c.GetType ().GetMethod (part [1], BindingFlags.Public | BindingFlags.Instance);
					if (method == null)
						Console.WriteLine ("no " + target);
					else
						method.Invoke (c, argument == null ? null : new object[] { int.Parse (argument) });
					return;
				}
		Console.WriteLine ("no " + part [0] + " in this scene");
	}

	/// <summary>Puts a finger down over the named object for the given time, then lifts it.</summary>
	static void Touch (string name, float seconds)
	{
		GameObject target = null;
		foreach (GameObject go in Engine.Objects)
			if (go.name == name && go.activeInHierarchy)
				target = go;
		if (target == null) {
			Console.WriteLine (name + " is not in this scene");
			return;
		}
		GUITexture gui = target.GetComponent<GUITexture> ();
		Vector3 point;
		if (gui != null) {
			Rect rect = gui.GetScreenRect ();
			point = new Vector3 (rect.center.x, rect.center.y, 1f);
		} else {
			point = Camera.main.WorldToScreenPoint (target.transform.position);
		}
		if (point.z <= 0 || point.x < 0 || point.x > Screen.width || point.y < 0 || point.y > Screen.height) {
			Console.WriteLine (name + " is not on the screen");
			return;
		}
		Input.mousePosition = new Vector3 (point.x, point.y, 0f);
		Input.mouseHeld = true;
		Engine.Frame (FrameTime);
		Run (seconds);
		Input.mouseHeld = false;
		Engine.Frame (FrameTime);
	}

	/// <summary>Sets a static field of the game, as the game's own code would (set Type.Field value).</summary>
	static void Set (string target, string value)
	{
		string[] part = target.Split ('.');
		FieldInfo field = typeof (StaticVariables).Assembly.GetType (part [0]).GetField (part [1]);
		field.SetValue (null, Convert.ChangeType (value, field.FieldType, CultureInfo.InvariantCulture));
	}

	static void Show ()
	{
		Console.WriteLine ("scene " + Engine.loadedScene);
		foreach (FieldInfo field in typeof (StaticVariables).GetFields ())
			Console.WriteLine ("static " + field.Name + " = " + field.GetValue (null));
		foreach (var pref in PlayerPrefs.All)
			Console.WriteLine ("pref " + pref.Key + " = " + pref.Value);
		Console.WriteLine ("volume " + AudioListener.volume);
		foreach (GameObject go in Engine.Objects)
			if (go.activeInHierarchy)
				Console.WriteLine (Describe (go));
	}

	/// <summary>One line for an active object: its name, position, rotation and the state of its parts.</summary>
	static string Describe (GameObject go)
	{
		StringBuilder line = new StringBuilder ("object " + go.name + " at " + go.transform.position);
		if (Math.Abs (go.transform.rotation.w) < 0.999999f)
			line.Append (" rot " + go.transform.eulerAngles);
		foreach (Component c in go.GetComponents<Component> ()) {
			if (c is GUITexture) {
				GUITexture gui = (GUITexture)c;
				Rect rect = gui.GetScreenRect ();
				line.Append (" | GUITexture " + (gui.enabled ? "on" : "off") + " alpha " + gui.color.a.ToString ("F2") + " rect " + rect.x + "," + rect.y + "," + rect.width + "," + rect.height + (gui.texture == null ? "" : " " + gui.texture.name));
			} else if (c is GUIText) {
				line.Append (" | text \"" + ((GUIText)c).text.Replace ("\n", "\\n") + "\"");
			} else if (c is UnityEngine.UI.Text) {
				line.Append (" | text \"" + ((UnityEngine.UI.Text)c).text.Replace ("\n", "\\n") + "\"");
			} else if (c is Renderer) {
				Renderer r = (Renderer)c;
				line.Append (" | Renderer " + (r.enabled ? "on" : "off") + (r.material.mainTexture == null ? "" : " " + r.material.mainTexture.name));
			} else if (c is Animator) {
				foreach (var p in ((Animator)c).parameters)
					line.Append (" | " + p.Key + "=" + p.Value);
			} else if (c is AudioSource) {
				line.Append (" | AudioSource " + (((AudioSource)c).isPlaying ? "playing" : "stopped"));
			}
		}
		return line.ToString ();
	}
}
