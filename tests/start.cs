using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh start of the game for a test, as a new process would have it: every static of the
/// game, the host and the stand-ins back to its first value, the scene built by the start's own
/// code and loaded, seeded random numbers, and PlayerPrefs in a file of the test's own.
/// </summary>
public static class start
{
	static string prefs = Path.Combine(Path.GetTempPath(), "lunar_prefs_" + Environment.ProcessId + ".txt");

	public static host fresh(bool keep_saved = false)
	{
		foreach (Assembly a in new[] { typeof(lunageme).Assembly, typeof(GameObject).Assembly, typeof(host).Assembly })
			foreach (Type t in a.GetTypes())
				if(!t.IsGenericTypeDefinition) reset(t);
		foreach (Type t in typeof(GameObject).Assembly.GetTypes())
			if(t.BaseType != null && t.BaseType.IsGenericType && t.BaseType.GetGenericTypeDefinition() == typeof(SA_Singleton<>)) reset(t.BaseType);
		// The system language and number format of the machine do not change what the tests read.
		CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
		if(!keep_saved) File.Delete(prefs);
		PlayerPrefs.file = prefs;
		UnityEngine.Random.InitState(7);
		host h = new host();
		h.wait(0.5f);
		return h;
	}

	static void reset(Type t)
	{
		foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			if(!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		if(t.TypeInitializer == null) return;
		// Reflection runs a static constructor once only; a call from emitted code runs it again.
		DynamicMethod again = new DynamicMethod("again", null, Type.EmptyTypes, t.Module, true);
		ILGenerator il = again.GetILGenerator();
		il.Emit(OpCodes.Call, t.TypeInitializer);
		il.Emit(OpCodes.Ret);
		again.Invoke(null, null);
	}

	/// <summary>
	/// Runs the start's commands, one a line, and returns what was printed meanwhile.
	/// </summary>
	public static string type(this host h, params string[] commands)
	{
		TextWriter old = Console.Out;
		StringWriter sw = new StringWriter();
		Console.SetOut(sw);
		try
		{
			foreach (string c in commands) h.run(c);
		}
		finally
		{
			Console.SetOut(old);
		}
		return sw.ToString();
	}

	/// <summary>
	/// From the start screen through the six help pages into play on level 1.
	/// </summary>
	public static host playing(bool keep_saved = false)
	{
		host h = fresh(keep_saved);
		h.type("tap start", "tap help_next", "tap help_next", "tap help_next", "tap help_next", "tap help_next", "tap help_next", "wait 0.2");
		return h;
	}

	/// <summary>
	/// Starts on a saved level, with that many levels open, and plays it.
	/// </summary>
	public static host at_level(int level, int open)
	{
		fresh();
		PlayerPrefs.SetInt("level_select", level);
		PlayerPrefs.SetInt("level_open", open);
		PlayerPrefs.Save();
		host h = fresh(true);
		h.type("tap start", "wait 0.2");
		return h;
	}

	/// <summary>
	/// From play into the shop, past the mineral report.
	/// </summary>
	public static void shop(host h)
	{
		h.type("press joystick 1.5 -1 0", "wait 0.5", "tap to_shop");
	}

	/// <summary>
	/// Everything the mine holds: the children of gameobj[47].
	/// </summary>
	public static IEnumerable<GameObject> items(host h)
	{
		return h.lg().gameobj[47].transform.Cast<Transform>().Select(t => t.gameObject);
	}

	/// <summary>
	/// Takes every artifact of the level: the hero is put above each and digs down into it.
	/// </summary>
	public static void win(host h)
	{
		foreach (GameObject a in items(h).Where(go => go.name == "nlohead").ToList())
		{
			h.hero(a.transform.position.x, a.transform.position.y + 1);
			h.type("press joystick 1.2 0 -1", "wait 0.2");
			Assert.False(a);
		}
	}

	/// <summary>
	/// A block of the top row that holds a mineral, with the hero put on the surface above it.
	/// </summary>
	public static GameObject above_mineral(host h)
	{
		GameObject block = h.world.game.transform.Cast<Transform>().Select(t => t.gameObject)
			.First(go => go.name.StartsWith("mineral") && go.transform.position.y == -1);
		h.hero(block.transform.position.x, 0);
		return block;
	}

	public static GameObject find(string name) { return host.find(name); }

	/// <summary>
	/// The text an object on screen shows.
	/// </summary>
	public static string shown(string name) { return host.find(name).GetComponent<TMPro.TextMeshPro>().text; }

	public static lunageme lg(this host h) { return h.world.lg; }
	public static Vector3 hero_at(this host h) { return h.world.lg.gameobj[8].transform.position; }
}

/// <summary>
/// Setting the scene for a test: things put in the mine and the hero put beside them.
/// </summary>
public static class put
{
	/// <summary>
	/// A mine item from one of lunageme's prefabs, named as the readers match it.
	/// </summary>
	public static GameObject item(this host h, int prefab, string name, float x, float y)
	{
		lunageme lg = h.lg();
		GameObject go = (GameObject)UnityEngine.Object.Instantiate(lg.gameobj[prefab], new Vector3(x, y, -1), Quaternion.identity);
		go.name = name;
		go.transform.parent = lg.gameobj[47].transform;
		return go;
	}

	public static enemey enemy(this host h, int type, float x, float y)
	{
		GameObject go = h.item(20 + type, "enemey", x, y);
		go.tag = "enemey";
		return go.GetComponent<enemey>();
	}

	public static void hero(this host h, float x, float y)
	{
		Transform t = h.lg().gameobj[8].transform;
		t.position = new Vector3(x, y, t.position.z);
	}
}
