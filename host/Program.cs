// The start: does Unity's part. It loads 0_splash, then reads typed commands, one a line, gives the input that each stands
// for, runs one more frame and prints the screen: the scene, its root objects, each TextMesh and each GUI call of the frame.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		Application.LoadLevel("0_splash");
		Scene.Frame();
		Console.Write(Show());
		string line;
		while (!Scene.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			if (Run(line) && !Scene.quit)
				Console.Write(Show());
	}

	// click|hold <name> or <x> <y>, key <KeyCode>, drag <dx> <dy>, pinch <d0> <d1>, scroll <v>, wait <seconds>.
	public static bool Run(string command)
	{
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string target = string.Join(" ", words.Skip(1));
		float a = 0, b = 0;
		bool numbers = words.Length == 3 && float.TryParse(words[1], out a) && float.TryParse(words[2], out b);
		if (words.Length == 2)
			float.TryParse(words[1], out a);
		switch (words.FirstOrDefault())
		{
			case "click":
			case "hold":
				Vector3? aim = numbers ? new Vector3(a, b, 0) : Aim(target);
				if (aim == null)
				{
					Console.WriteLine("nothing named " + target);
					return false;
				}
				Input.mousePosition = aim.Value;
				Input.down = true;
				Scene.Frame();
				Frames(words[0] == "hold" ? 15 : 0);
				Input.up = true;
				break;
			case "key":
				KeyCode key;
				if (!Enum.TryParse(target, out key))
				{
					Console.WriteLine("keys: " + string.Join(", ", Enum.GetNames(typeof(KeyCode))));
					return false;
				}
				Input.keys.Add(key);
				break;
			case "drag":
				Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(a, b) } };
				break;
			case "pinch":
				Pinch(TouchPhase.Began, a);
				Scene.Frame();
				Pinch(TouchPhase.Moved, b);
				break;
			case "scroll":
				Input.scrollWheel = a;
				break;
			case "wait":
				Frames((int)Math.Round(a * 30) - 1);
				break;
			default:
				Console.WriteLine("commands: click, hold, key, drag, pinch, scroll, wait, quit");
				return false;
		}
		Frames(2);
		return true;
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Scene.Frame();
	}

	static void Pinch(TouchPhase phase, float apart)
	{
		Input.touches = new[] { -1, 1 }.Select(side => new Touch { phase = phase, position = new Vector2(Screen.width / 2f + side * apart / 2, Screen.height / 2f) }).ToArray();
	}

	// A scene object with that name or tag, else the last frame's GUI element with that text or texture.
	static Vector3? Aim(string name)
	{
		GameObject g = GameObject.Find(name) ?? GameObject.FindGameObjectsWithTag(name).FirstOrDefault();
		if (g != null)
			return Scene.camera.WorldToScreenPoint(g.transform.position);
		Tuple<string, string, Rect> element = GUI.drawn.FirstOrDefault(d => d.Item2 == name);
		if (element == null)
			return null;
		return Centre(element.Item3);
	}

	// A GUI rect's centre in mouse coordinates, from the bottom left.
	static Vector3 Centre(Rect r) { return new Vector3(r.x + r.width / 2, Screen.height - r.y - r.height / 2, 0); }

	public static string Show()
	{
		StringBuilder screen = new StringBuilder();
		screen.AppendLine("scene " + Scene.name);
		screen.AppendLine("objects " + string.Join(", ", Scene.objects.Select(g => g.name + Shown(g))));
		foreach (TextMesh text in Scene.All().Select(g => g.GetComponent<TextMesh>()).Where(t => t != null))
		{
			Vector3 p = Scene.camera.WorldToScreenPoint(text.transform.position);
			screen.AppendLine(string.Format("text {0} at {1:0},{2:0},{3:0}: {4}", text.name, p.x, p.y, p.z, text.text));
		}
		foreach (Tuple<string, string, Rect> d in GUI.drawn)
		{
			Vector3 centre = Centre(d.Item3);
			screen.AppendLine(string.Format("gui {0} \"{1}\" at {2:0},{3:0}", d.Item1, d.Item2, centre.x, centre.y));
		}
		return screen.ToString();
	}

	// "[texture]" where a renderer in the object shows one.
	static string Shown(GameObject g)
	{
		Texture shown = Scene.Tree(g).Select(c => c.GetComponent<Renderer>()).Where(r => r != null && r.material != null).Select(r => r.material.mainTexture).FirstOrDefault(t => t != null);
		return shown == null ? "" : "[" + shown.name + "]";
	}
}
