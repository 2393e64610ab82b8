/*
 * Drives the game from the console: Main loads prefs from the path given as the first argument, or
 * from playerprefs.txt, registers the scenes, loads scene 0 and runs one frame. It then reads one
 * command per line until input ends or Host.quit is set. Run dispatches each line, split on
 * spaces, to Host's frame, input, device and message calls. Send and Show look objects up through
 * Host.Find. Prefs are saved after every line, and once more after Shutdown has destroyed all
 * objects.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: plays Unity's part. It registers the scenes, loads scene 0 as Unity does at launch, and plays
/// the typed commands of standard input (see README.md). PlayerPrefs are kept in a file between runs.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Host.echo = true;
		Host.UsePrefs(args.Length > 0 ? args[0] : "playerprefs.txt");
		Scenes.Register();
		Host.LoadScene(0);
		Host.Frame();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			try
			{
				if (line.Trim() != "") Run(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries));
			}
			catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
			{
				Console.WriteLine("bad command: " + line.Trim());
			}
			PlayerPrefs.Save();
		}
		Host.Shutdown();
		PlayerPrefs.Save();
	}

	static float Num(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	public static void Run(string[] w)
	{
		switch (w[0])
		{
			// The count is parsed as a float and truncated, so "frames 2.7" runs 2 frames.
			case "frames": Host.Frames((int)Num(w[1])); break;
			case "scene": SceneManager.LoadScene((int)Num(w[1])); Host.Frames(2); break;
			// Only a third word of "down" presses the key; any other word releases it. KeyCode
			// names are case-sensitive here, while touch phases are not.
			case "key": if (w[2] == "down") Host.Press(Enum.Parse<KeyCode>(w[1])); else Host.Release(Enum.Parse<KeyCode>(w[1])); break;
			case "mouse": Host.Mouse(Num(w[1]), Num(w[2]), w.Length > 3 ? w[3] == "down" : (bool?)null); break;
			case "touch": Host.Touch((int)Num(w[1]), Num(w[2]), Num(w[3]), Enum.Parse<TouchPhase>(w[4], true)); break;
			case "tilt": Host.acceleration = new Vector3(Num(w[1]), Num(w[2]), Num(w[3])); break;
			case "mic": Host.micLevel = Num(w[1]); break;
			case "wifi": Host.wifi = w[1] == "on"; break;
			case "send": Send(w); break;
			case "show": Show(w.Length > 1 ? Host.Find(w[1]) : null); break;
			default: Console.WriteLine("unknown command: " + w[0]); break;
		}
	}

	static void Send(string[] w)
	{
		GameObject target = Host.Find(w[1]);
		if (target == null)
		{
			Console.WriteLine("no object " + w[1]);
			return;
		}
		object arg = w.Length < 4 ? null : w[3];
		// "@name" passes that object's Collider2D instead of the text, wrapped in a Collision2D
		// when the message name contains "Collision", as for OnCollisionEnter2D.
		if (w.Length > 3 && w[3].StartsWith("@"))
		{
			GameObject found = Host.Find(w[3].Substring(1));
			if (found == null)
			{
				Console.WriteLine("no object " + w[3].Substring(1));
				return;
			}
			var other = found.GetComponent<Collider2D>();
			arg = w[2].Contains("Collision") ? new Collision2D(other) : (object)other;
		}
		// Host.Send also returns 0 when the target is out of the scene or inactive.
		if (Host.Send(target, w[2], arg == null ? new object[0] : new[] { arg }) == 0)
			Console.WriteLine("no script of " + w[1] + " takes " + w[2]);
	}

	static void Show(GameObject root)
	{
		foreach (GameObject go in root != null ? new[] { root } : FindRoots())
			Print(go.transform, "");
		Scene scene = SceneManager.GetActiveScene();
		Console.WriteLine("scene " + scene.buildIndex + " " + scene.name + ", nowLevel " + MyConst.nowLevel);
		Console.WriteLine("prefs " + string.Join(", ", PlayerPrefs.Lines().Select(l => l.Split('\t')[1] + "=" + l.Split('\t')[2])));
	}

	static GameObject[] FindRoots()
	{
		// FindObjectsOfType lists only active objects in the scene, so inactive roots are not
		// printed.
		return UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>()
			.Where(t => t.parent == null).Select(t => t.gameObject).ToArray();
	}

	static void Print(Transform t, string indent)
	{
		if (!t.gameObject.activeInHierarchy) return;
		// A TextMesh's text takes precedence over a UI Text's.
		string text = t.GetComponent<TextMesh>()?.text ?? t.GetComponent<Text>()?.text;
		AudioSource sound = t.GetComponent<AudioSource>();
		Console.WriteLine(indent + t.name + " " + t.position + (string.IsNullOrEmpty(text) ? "" : " \"" + text + "\"")
			+ (sound != null && sound.isPlaying ? " playing " + sound.clip?.name : ""));
		for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i), indent + "  ");
	}
}
