using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Test helper: a fresh game for each test: the engine reset, an empty data folder, no server
/// (unless given), and the static state of the game's and plug-ins' classes back to its start.
/// </summary>
public static class Juego
{
	static List<KeyValuePair<FieldInfo, object>> inicial;

	public static string Nuevo(string servidor = null)
	{
		if (inicial == null)
		{
			Program.RegisterScenes();
			inicial = new List<KeyValuePair<FieldInfo, object>>();
			foreach (Assembly a in new[] { typeof(StartGame).Assembly, typeof(AdsManager).Assembly })
				foreach (Type t in a.GetTypes().Where(t => !t.ContainsGenericParameters))
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsLiteral && !f.IsInitOnly && !f.Name.Contains("<"))
							inicial.Add(new KeyValuePair<FieldInfo, object>(f, Copia(f.GetValue(null))));
		}
		Engine.Reset();
		foreach (var kv in inicial)
			kv.Key.SetValue(null, Copia(kv.Value));
		string dir = Path.Combine(Path.GetTempPath(), "racegame-test-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
		Environment.SetEnvironmentVariable("GAME_SERVER_DIR", servidor);
		return dir;
	}

	/// <summary>The folder of the server stand-in's answer files.</summary>
	public static string Servidor
	{
		get
		{
			string d = AppContext.BaseDirectory;
			while (!Directory.Exists(Path.Combine(d, "stubs", "server")))
				d = Path.GetDirectoryName(d);
			return Path.Combine(d, "stubs", "server");
		}
	}

	static object Copia(object v)
	{
		if (v is Array a)
			return a.Clone();
		if (v is IList l && v.GetType().IsGenericType)
			return Activator.CreateInstance(v.GetType(), l);
		return v;
	}

	public static void Frames(int n)
	{
		Program.Frames(n);
	}

	/// <summary>Scene 0 with the tutorial done: StartGame routes to the menu, "Entrada", and the menu starts.</summary>
	public static void AlMenu()
	{
		PlayerPrefs.SetInt("Tutorial", 3);
		Application.LoadLevel(0);
		for (int i = 0; i < 600 && Application.loadedLevelName != "Entrada"; i++)
		{
			Frames(1);
		}
		Frames(1);
	}

	public static bool Activo(string ruta)
	{
		return Engine.FindAny(ruta).activeInHierarchy;
	}

	public static string Texto(string ruta)
	{
		return Engine.FindAny(ruta).GetComponent<UnityEngine.UI.Text>().text;
	}

	/// <summary>The errors logged (a script method that throws is logged, and the frame goes on).</summary>
	public static string Errores()
	{
		return string.Join("\n", Debug.history.Where(l => l.StartsWith("Error: ")));
	}
}
