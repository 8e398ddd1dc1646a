// Runs the start (the example program) as a player does: each call is one run of the program, with
// the player's input on standard input and a PlayerPrefs file of the test's own.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

static class Play
{
	/// <summary>A new PlayerPrefs file holding the given whole numbers, written "Key=Value".</summary>
	public static string Prefs (params string[] ints)
	{
		string path = Path.GetTempFileName ();
		File.WriteAllLines (path, ints.Select (kv => kv.Replace ("=", "\tint\t")));
		return path;
	}

	/// <summary>One run; returns what it printed, split at each "show": [1] is the first show's output.</summary>
	public static string[] Run (string prefs, string input, string scene = null, string wwwHost = null)
	{
		ProcessStartInfo start = new ProcessStartInfo ("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
		start.ArgumentList.Add (Path.Combine (AppContext.BaseDirectory, "Example.dll"));
		if (scene != null)
			start.ArgumentList.Add (scene);
		start.Environment ["SHARK_PREFS"] = prefs;
		if (wwwHost != null)
			start.Environment ["SHARK_WWW_HOST"] = wwwHost;
		using (Process run = Process.Start (start)) {
			run.StandardInput.Write (input.Replace (";", "\n") + "\n");
			run.StandardInput.Close ();
			var errors = run.StandardError.ReadToEndAsync ();
			string output = run.StandardOutput.ReadToEnd ();
			run.WaitForExit ();
			Assert.Equal ("", errors.Result);
			return output.Split ("> show\n");
		}
	}

	/// <summary>The line of an active object in a show, or null when it is not active.</summary>
	public static string Object (string show, string name)
	{
		return show.Split ('\n').FirstOrDefault (l => l.StartsWith ("object " + name + " at "));
	}

	/// <summary>A "pref" or "static" value in a show, or null when it is not there.</summary>
	public static string Value (string show, string kind, string name)
	{
		string line = show.Split ('\n').FirstOrDefault (l => l.StartsWith (kind + " " + name + " = "));
		return line == null ? null : line.Substring (kind.Length + name.Length + 4);
	}

	/// <summary>The x, y and z after a word ("at" or "rot") in an object's line.</summary>
	public static float[] Vector (string line, string word = "at")
	{
		string numbers = line.Substring (line.IndexOf (" " + word + " (") + word.Length + 3);
		return numbers.Substring (0, numbers.IndexOf (')')).Split (", ").Select (n => float.Parse (n, CultureInfo.InvariantCulture)).ToArray ();
	}
}
