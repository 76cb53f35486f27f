// The start: does the engine's part. It registers the scenes, loads scene 0, then reads commands
// from standard input, one a line, each followed by the frames it needs:
//   tap NAME      the mouse pressed over the named active object for a frame, then released
//   key escape    the Escape key for a frame
//   wait SECONDS  frames for that many seconds
//   enter A B     A's collider enters B's: both get OnTriggerEnter
//   show NAME     position, active, text and material of the object
//   hud           the OnGUI labels of the last frame
// A line it can't carry out (an unknown command or key, a missing word, object or collider) says
// why and does nothing else.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Player.Load(0);
		string line;
		while ((line = Console.ReadLine()) != null)
			if (line.Trim().Length > 0 && !line.StartsWith("#")) Execute(line.Trim());
	}

	public static void Execute(string line)
	{
		Console.WriteLine("> " + line);
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		int needed = words[0] == "enter" ? 3 : Array.IndexOf(new[] { "tap", "key", "wait", "show" }, words[0]) >= 0 ? 2 : 1;
		if (words.Length < needed)
		{
			Console.WriteLine(words[0] + ": too few words, it needs " + (needed - 1));
			return;
		}
		float seconds;
		switch (words[0])
		{
			case "tap": Tap(words[1]); break;
			case "key":
				if (words[1] != "escape") { Console.WriteLine("unknown key: " + words[1]); break; }
				Player.PressKey(KeyCode.Escape);
				Player.Frame();
				break;
			case "wait":
				if (float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Player.Run(seconds);
				else Console.WriteLine("wait: not a number of seconds: " + words[1]);
				break;
			case "enter":
				GameObject a = FindCollider(words[1]), b = a ? FindCollider(words[2]) : null;
				if (!b) break;
				Player.Enter(a, b);
				Player.Frame();
				break;
			case "show": Show(words[1]); break;
			case "hud": Console.WriteLine(string.Join(" | ", Player.Labels)); break;
			default: Console.WriteLine("unknown command: " + words[0]); break;
		}
	}

	/// <summary>Presses the mouse over the object's screen point for a frame, then releases it: the game's raycast decides what is hit.</summary>
	public static void Tap(string name)
	{
		GameObject go = Find(name);
		if (!go) return;
		Vector3 point = Camera.main.WorldToScreenPoint(go.transform.position);
		Player.SetMouse(point, true);
		Player.Frame();
		Player.SetMouse(point, false);
		Player.Frame();
	}

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (!go) Console.WriteLine(name + ": no such active object");
		return go;
	}

	static GameObject FindCollider(string name)
	{
		GameObject go = Find(name);
		if (!go || go.collider) return go;
		Console.WriteLine(name + ": has no collider");
		return null;
	}

	static void Show(string name)
	{
		GameObject go = Find(name);
		if (!go) return;
		TextMesh text = go.GetComponent<TextMesh>();
		Console.WriteLine(name + " at " + go.transform.position + ", active " + go.activeInHierarchy
			+ (text ? ", text \"" + text.text.Replace("\n", " / ") + "\"" : "")
			+ (go.renderer ? ", shown " + go.renderer.enabled + (go.renderer.material ? ", material " + go.renderer.material.name : "") : ""));
	}
}
