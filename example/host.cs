using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using TMPro;

/// <summary>
/// The start: builds the scene, then runs frames on the engine stand-in, as an Android device,
/// from typed commands: wait S, tap NAME, press NAME S [DX DY], key escape,
/// dialog positive|negative|neutral, show, quit.
/// </summary>
public class host
{
	public scene world;

	static string[] mode_names = { "play", "shop", "victory", "base upgrade", "help", "map", "start" };

	public host()
	{
		world = new scene();
		Engine.load();
	}

	public static void Main(string[] args)
	{
		if(args.Length > 0)
		{
			UnityEngine.Random.InitState(int.Parse(args[0], CultureInfo.InvariantCulture));
		}
		host h = new host();
		h.wait(0.5f);
		string line;
		while (!Application.quit_asked && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			if(!h.run(line))
			{
				break;
			}
		}
	}

	/// <summary>
	/// Runs one command; false when it asks to quit.
	/// </summary>
	public bool run(string line)
	{
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if(w.Length == 0)
		{
			return true;
		}
		switch(w[0])
		{
		case "wait":
			wait(number(w, 1, 1));
			break;
		case "tap":
			press(w.Length > 1 ? w[1] : "", 0, 0, 0);
			break;
		case "press":
			press(w.Length > 1 ? w[1] : "", number(w, 2, 1), number(w, 3, 0), number(w, 4, 0));
			break;
		case "key":
			Input.set_key(KeyCode.Escape, true);
			frames(1);
			Input.set_key(KeyCode.Escape, false);
			frames(1);
			break;
		case "dialog":
			if(w.Length < 2 || !com.werplay.androidutilities.CallActivity.press(w[1]))
			{
				Console.WriteLine("no dialog button " + (w.Length > 1 ? w[1] : "") + " on screen");
			}
			frames(1);
			break;
		case "show":
			Console.Write(show());
			break;
		case "quit":
			return false;
		default:
			Console.WriteLine("commands: wait S, tap NAME, press NAME S [DX DY], key escape, dialog positive|negative|neutral, show, quit");
			break;
		}
		return !Application.quit_asked;
	}

	static float number(string[] w, int i, float default_value)
	{
		return w.Length > i ? float.Parse(w[i], CultureInfo.InvariantCulture) : default_value;
	}

	void frames(int n)
	{
		for (int i = 0; i < n && !Application.quit_asked; i++)
		{
			Engine.frame();
		}
	}

	public void wait(float seconds)
	{
		frames((int)Math.Round(seconds / Engine.step));
	}

	/// <summary>
	/// The active object of that name, or of that path of names (parent/child).
	/// </summary>
	public static GameObject find(string path)
	{
		string[] names = path.Split('/');
		foreach (GameObject go in Engine.scene_objects())
		{
			if(!go.activeInHierarchy)
			{
				continue;
			}
			Transform t = go.transform;
			int i = names.Length - 1;
			while (i >= 0 && t != null && t.name == names[i])
			{
				t = t.parent;
				i--;
			}
			if(i < 0)
			{
				return go;
			}
		}
		return null;
	}

	/// <summary>
	/// Holds the pointer on the object (offset by dx, dy units) for the given seconds, at least
	/// one frame, then releases it the next frame.
	/// </summary>
	public void press(string name, float seconds, float dx, float dy)
	{
		GameObject go = find(name);
		if(!go)
		{
			Console.WriteLine("nothing named " + name + " on screen");
			return;
		}
		Collider2D col = go.GetComponent<Collider2D>();
		Vector3 at = go.transform.TransformPoint(col ? col.offset : Vector2.zero);
		at = new Vector3(at.x + dx, at.y + dy, at.z);
		RaycastHit2D hit = Physics2D.Raycast(at, Vector2.zero);
		if(hit && hit.collider.gameObject != go && dx == 0 && dy == 0)
		{
			Console.WriteLine("(the pointer lands on " + hit.collider.name + ")");
		}
		Vector3 screen = Camera.main.WorldToScreenPoint(at);
		int n = Math.Max(1, (int)Math.Round(seconds / Engine.step));
		for (int i = 0; i < n && !Application.quit_asked; i++)
		{
			Input.set_mouse(true, screen);
			Engine.frame();
		}
		Input.set_mouse(false, screen);
		frames(1);
	}

	/// <summary>
	/// The screen as text: the mode, the active texts, what can be tapped, and a map of the
	/// sprites around the camera.
	/// </summary>
	public string show()
	{
		StringBuilder sb = new StringBuilder();
		int mode = world.mc.type_game;
		sb.AppendLine("mode " + mode + " (" + (mode >= 0 && mode < 7 ? mode_names[mode] : "?") + ")");
		List<string> tappable = new List<string>();
		foreach (GameObject go in Engine.scene_objects())
		{
			if(!go.activeInHierarchy)
			{
				continue;
			}
			TextMeshPro tm = go.GetComponent<TextMeshPro>();
			if(tm && tm.text != "")
			{
				sb.AppendLine("  " + go.name + ": " + tm.text.Replace("\n", " "));
			}
			Collider2D col = go.GetComponent<Collider2D>();
			Vector3 p = go.transform.position - Camera.main.transform.position;
			if(col && col.enabled && go.layer != 8 && Math.Abs(p.x) < 9 && Math.Abs(p.y) < 5)
			{
				tappable.Add(go.name + state_of(go));
			}
		}
		sb.AppendLine("tap: " + string.Join(" ", tappable));
		Vector3 c = Camera.main.transform.position;
		int cx = (int)Math.Round(c.x), cy = (int)Math.Round(c.y);
		char[,] cells = new char[29, 11];
		float[,] depth = new float[29, 11];
		for (int x = 0; x < 29; x++)
		{
			for (int y = 0; y < 11; y++)
			{
				cells[x, y] = '.';
				depth[x, y] = float.PositiveInfinity;
			}
		}
		foreach (GameObject go in Engine.scene_objects())
		{
			SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
			if(!sr || !sr.enabled || !go.activeInHierarchy || under(go, Camera.main.gameObject))
			{
				continue;
			}
			Vector3 p = go.transform.position;
			int x = (int)Math.Round(p.x) - cx + 14, y = (int)Math.Round(p.y) - cy + 5;
			if(x >= 0 && x < 29 && y >= 0 && y < 11 && p.z < depth[x, y])
			{
				depth[x, y] = p.z;
				cells[x, y] = map_char(go.name);
			}
		}
		for (int y = 10; y >= 0; y--)
		{
			sb.Append("  ");
			for (int x = 0; x < 29; x++)
			{
				sb.Append(cells[x, y]);
			}
			sb.AppendLine();
		}
		return sb.ToString();
	}

	/// <summary>
	/// What a tappable object shows: a picture other than blank, faded, and lit stars.
	/// </summary>
	static string state_of(GameObject go)
	{
		string s = "";
		SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
		if(sr && sr.sprite && sr.sprite.name != "blank")
		{
			s += "[" + sr.sprite.name + "]";
		}
		if(sr && sr.color.a < 0.9f)
		{
			s += "(faded)";
		}
		Transform stars = go.transform.FindChild("allstar");
		if(stars && stars.gameObject.activeSelf)
		{
			int lit = 0;
			foreach (Transform star in stars)
			{
				lit += star.GetComponent<SpriteRenderer>().color.a > 0.9f ? 1 : 0;
			}
			s += "*" + lit;
		}
		return s;
	}

	static bool under(GameObject go, GameObject parent)
	{
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			if(t.gameObject == parent)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// @ hero, # ground, 0-7 minerals, E enemy, g helium, t teleport, A artifact, L UFO loot,
	/// S base (shop), U base upgrade, o the quest's eye, ? quest button, r rocket.
	/// </summary>
	static char map_char(string name)
	{
		if(name.StartsWith("mineral"))
		{
			return name[7];
		}
		switch(name)
		{
		case "mainhero": return '@';
		case "ground": return '#';
		case "enemey": return 'E';
		case "gel3": return 'g';
		case "teleport": return 't';
		case "nlohead": return 'A';
		case "nlodead": return 'L';
		case "nlo_0": return 'S';
		case "nlo_1": return 'U';
		case "glaz": return 'o';
		case "quest_button": return '?';
		case "rocket(Clone)": return 'r';
		}
		return char.ToLower(name[0]);
	}
}
