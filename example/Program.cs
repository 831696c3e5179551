using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: registers a builder for each scene the game loads, loads scene 0, runs frames
/// and reads typed commands standing for the player's input and the screen.
/// </summary>
public static class Program
{
	public const float FrameTime = 1f / 60f;

	/// <summary>Registers the scenes in build order (scene 0 first).</summary>
	public static void RegisterScenes()
	{
		Engine.RegisterScene("Init", EscenaInit.Build);
		Engine.RegisterScene("Entrada", EscenaEntrada.Build);
		Engine.RegisterScene("CAMPEONATO", EscenaVacia);
		Engine.RegisterScene("SELECCION_COCHES", EscenaVacia);
		Engine.RegisterScene("TORNEO", EscenaVacia);
		EscenaCarrera.Registrar();
	}

	/// <summary>A scene whose scripts are not here: only its camera.</summary>
	static void EscenaVacia()
	{
		GameObject camara = new GameObject("Main Camera");
		camara.tag = "MainCamera";
		camara.AddComponent<Camera>();
	}

	/// <summary>The argument "MiniDrivers" starts the cars' edition (StartGame.MiniBikers, set at build time in the game).</summary>
	public static void Main(string[] args)
	{
		if (args.Length > 0 && args[0] == "MiniDrivers")
			StartGame.MiniBikers = false;
		RegisterScenes();
		Application.LoadLevel(0);
		Engine.Frame(FrameTime);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (!Run(line.Trim()))
				break;
		}
	}

	/// <summary>Runs one command line; false when the host is to quit.</summary>
	public static bool Run(string line)
	{
		string[] p = line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0)
			return true;
		switch (p[0])
		{
			case "frames":
				Frames(p.Length > 1 ? int.Parse(p[1]) : 1);
				break;
			case "send":
				Send(p[1], p[2], p.Length > 3 ? p[3] : null);
				break;
			case "key":
				Press(p[1]);
				break;
			case "axis":
				Input.SetAxis(p[1], float.Parse(p[2], CultureInfo.InvariantCulture));
				break;
			case "load":
				Application.LoadLevel(p[1]);
				Engine.Frame(FrameTime);
				break;
			case "show":
				Console.WriteLine(Show(line.Substring(5).Trim()));
				break;
			case "prefs":
				foreach (var kv in PlayerPrefs.All().OrderBy(k => k.Key, StringComparer.Ordinal))
					Console.WriteLine(kv.Key + " = " + kv.Value);
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("? " + line);
				break;
		}
		return !Engine.quitRequested;
	}

	public static void Frames(int n)
	{
		for (int i = 0; i < n && !Engine.quitRequested; i++)
			Engine.Frame(FrameTime);
	}

	/// <summary>A key or mouse button held for one frame.</summary>
	public static void Press(string name)
	{
		bool mouse = name.StartsWith("mouse");
		if (mouse) Input.SetMouseButton(int.Parse(name.Substring(5)), true); else Input.SetKey(name, true);
		Engine.Frame(FrameTime);
		if (mouse) Input.SetMouseButton(int.Parse(name.Substring(5)), false); else Input.SetKey(name, false);
	}

	/// <summary>
	/// What a UI button or the physics engine does: SendMessage to the object at the path, the
	/// argument turned into the receiver's parameter type ("@path" gives that object's collider, or
	/// a collision with it).
	/// </summary>
	public static void Send(string path, string method, string arg)
	{
		GameObject go = GameObject.Find(path);
		if (go == null)
		{
			Console.WriteLine("no active object " + path);
			return;
		}
		if (arg == null)
		{
			go.SendMessage(method);
			return;
		}
		Type tipo = go.GetComponents<MonoBehaviour>()
			.Select(c => c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
			.Where(m => m != null && m.GetParameters().Length == 1)
			.Select(m => m.GetParameters()[0].ParameterType).FirstOrDefault() ?? typeof(string);
		go.SendMessage(method, Convert(arg, tipo, go));
	}

	static object Convert(string arg, Type tipo, GameObject go)
	{
		if (arg.StartsWith("@"))
		{
			GameObject other = GameObject.Find(arg.Substring(1));
			Collider col = other.GetComponent<Collider>();
			return tipo == typeof(Collision) ? new Collision(col, go) : (object)col;
		}
		if (tipo.IsEnum)
			return Enum.Parse(tipo, arg);
		return System.Convert.ChangeType(arg, tipo, CultureInfo.InvariantCulture);
	}

	/// <summary>The active state of the object at the path and the text or sprite of its UI components.</summary>
	public static string Show(string path)
	{
		GameObject go = Engine.FindAny(path);
		if (go == null)
			return path + ": not found";
		string s = path + ": " + (go.activeInHierarchy ? "active" : "inactive");
		Text t = go.GetComponent<Text>();
		if (t != null) s += " text=\"" + t.text + "\"";
		Image i = go.GetComponent<Image>();
		if (i != null) s += " sprite=" + (i.sprite != null ? i.sprite.name : "none");
		return s;
	}
}
