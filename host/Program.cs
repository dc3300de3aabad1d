// The start: does Unity's part for the game's scripts. It registers the prefabs and builds each
// scene's objects (Scenes.cs), loads Welcome, then reads one command a line from standard input and
// passes it on as clicks, touches, keys and frames of 0.02 s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	static Dictionary<int, Vector2> fingers = new Dictionary<int, Vector2>();

	public static void Main(string[] args)
	{
		Boot(args.Length > 0 ? args[0] : "playerprefs.txt");
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null)
			Do(line);
		PlayerPrefs.Save();
	}

	// PlayerPrefs persist in prefsFile; with null they stay in memory.
	public static void Boot(string prefsFile)
	{
		Engine.Reset(prefsFile);
		Engine.Build(Scenes.Prefabs);
		Engine.scenes = Scenes.All;
		Application.LoadLevel("Welcome");
		Engine.Frame();
	}

	public static void Do(string line)
	{
		string[] words = line.Trim().Split(' ');
		string Rest(int numbersAfter) => string.Join(" ", words.Skip(1).SkipLast(numbersAfter));
		float Number(int fromEnd) => float.Parse(words[words.Length - fromEnd]);
		try
		{
			switch (words[0])
			{
				case "":
					return;
				case "click":
					if ((Engine.clicked = GameObject.Find(Rest(0))) == null)
						Console.WriteLine("[click] no active object " + Rest(0));
					else
						Engine.Frame();
					return;
				case "slide":
					GameObject.Find(Rest(1)).GetComponent<UISlider>().value = Number(1);
					break;
				case "touch":
					var touch = new Touch { phase = Enum.Parse<TouchPhase>(words[1], true), position = new Vector2(float.Parse(words[2]), float.Parse(words[3])), fingerId = words.Length > 4 ? int.Parse(words[4]) : 0 };
					touch.deltaPosition = touch.phase == TouchPhase.Began ? Vector2.zero : touch.position - fingers.GetValueOrDefault(touch.fingerId, touch.position);
					fingers[touch.fingerId] = touch.position;
					Input.touchList.Add(touch);
					break;
				case "drag":
					Input.mouse = true;
					Input.mouseAxes = new Vector2(Number(2), Number(1));
					break;
				case "key":
					Input.key = Enum.Parse<KeyCode>(words[1], true);
					break;
				case "move":
					Engine.Find(Rest(3), false).transform.position = new Vector3(Number(3), Number(2), Number(1));
					break;
				case "wait":
					for (int i = (int)Math.Round(Number(1) / 0.02f); i > 0; i--)
						Engine.Frame();
					return;
				case "focus":
					Engine.All(true).ForEach(g => Engine.SendAll(g, "OnApplicationFocus", true));
					break;
				case "platform":
					Application.platform = Enum.Parse<RuntimePlatform>(words[1], true);
					return;
				case "show":
					Show(Rest(0));
					return;
				case "prefs":
					foreach (var p in PlayerPrefs.values)
						Console.WriteLine(p.Key + " = " + p.Value);
					return;
				default:
					Console.WriteLine("unknown command: " + words[0] + " (click, slide, touch, drag, key, move, wait, focus, platform, show, prefs)");
					return;
			}
			Engine.Frame();
		}
		catch (Exception e)
		{
			Console.WriteLine("[command] " + line + ": " + e.Message);
		}
		finally
		{
			if (Application.quit)
				Console.WriteLine("[quit]");
		}
	}

	// The object, hidden or not: whether it is active, where it stands and each component's public values.
	static void Show(string path)
	{
		GameObject g = Engine.Find(path, false);
		if (g == null)
		{
			Console.WriteLine("[show] no object " + path);
			return;
		}
		Console.WriteLine(path + ": active " + g.activeSelf + ", position " + g.transform.position + ", rotation " + g.transform.rotation);
		foreach (Component c in g.components.Where(c => !(c is Transform)))
			Console.WriteLine("  " + c.GetType().Name + string.Concat(c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Select(f => " " + f.Name + "=" + Text(f.GetValue(c)))));
	}

	static string Text(object value) => value is UnityEngine.Object o ? (o ? o.name : "null")
		: value is ICollection list && !(value is string) ? list.Count + " items" : value?.ToString() ?? "null";
}
