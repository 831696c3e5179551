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
		EscenasSeleccion.Registrar();
		EscenaCarrera.Registrar();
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

	/// <summary>Runs one command line; false when the host is to quit. A command that can't be carried out prints one line.</summary>
	public static bool Run(string line)
	{
		string[] p = line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0)
			return true;
		// key, axis and send names may hold spaces ("joystick button 6", "Axis 3"): the name is the rest of the line, an axis's value its last word
		string resto = line.Substring(p[0].Length).Trim();
		int ultimo = resto.LastIndexOf(' ');
		try
		{
			switch (p[0])
			{
				case "frames":
					Frames(p.Length > 1 ? int.Parse(p[1]) : 1);
					break;
				case "send":
					// The path may hold spaces ("Main Camera"): the longest start of the line that names an active object; the method and its argument follow
					string[] w = resto.Split(' ', StringSplitOptions.RemoveEmptyEntries);
					int n = w.Length - 1;
					while (n > 1 && GameObject.Find(string.Join(" ", w, 0, n)) == null)
						n--;
					Send(string.Join(" ", w, 0, n), w[n], n + 1 < w.Length ? string.Join(" ", w, n + 1, w.Length - n - 1) : null);
					break;
				case "key":
					Press(resto);
					break;
				case "axis":
					Input.SetAxis(resto.Substring(0, ultimo), float.Parse(resto.Substring(ultimo + 1), CultureInfo.InvariantCulture));
					break;
				case "slider":
					// The player's drag of a UI slider (an active one)
					GameObject slider = GameObject.Find(resto.Substring(0, ultimo));
					if (slider == null)
						Console.WriteLine("no active object " + resto.Substring(0, ultimo));
					else
						slider.GetComponent<Slider>().value = float.Parse(resto.Substring(ultimo + 1), CultureInfo.InvariantCulture);
					break;
				case "load":
					Application.LoadLevel(p[1]);
					Engine.Frame(FrameTime);
					break;
				case "show":
					Console.WriteLine(Show(resto));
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
		}
		catch (Exception e)
		{
			while (e.InnerException != null)
				e = e.InnerException;
			Console.WriteLine("! " + line + ": " + e.GetType().Name + ": " + e.Message);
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
	/// argument turned into the receiver's parameter type ("@path" gives that object, its collider,
	/// or a collision with it). A button reaches public methods only, the engine its On... messages.
	/// </summary>
	public static void Send(string path, string method, string arg)
	{
		GameObject go = GameObject.Find(path);
		if (go == null)
		{
			Console.WriteLine("no active object " + path);
			return;
		}
		MethodInfo[] receptores = go.GetComponents<MonoBehaviour>()
			.SelectMany(c => c.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
			.Where(m => m.Name == method).ToArray();
		if (receptores.Length > 0 && !receptores.Any(m => m.IsPublic) && !method.StartsWith("On"))
		{
			Console.WriteLine("not a button or engine message: " + method);
			return;
		}
		if (arg == null)
		{
			go.SendMessage(method);
			return;
		}
		Type tipo = receptores.Where(m => m.GetParameters().Length == 1)
			.Select(m => m.GetParameters()[0].ParameterType).FirstOrDefault() ?? typeof(string);
		go.SendMessage(method, Convert(arg, tipo, go));
	}

	static object Convert(string arg, Type tipo, GameObject go)
	{
		if (arg.StartsWith("@"))
		{
			// A button's GameObject argument may be inactive; a collider or collision is an active object's
			GameObject other = tipo == typeof(GameObject) ? Engine.FindAny(arg.Substring(1)) : GameObject.Find(arg.Substring(1));
			if (other == null)
				throw new ArgumentException("no object " + arg.Substring(1));
			if (tipo == typeof(GameObject))
				return other;
			Collider col = other.GetComponent<Collider>();
			return tipo == typeof(Collision) ? new Collision(col, go) : (object)col;
		}
		if (tipo.IsEnum)
			return Enum.Parse(tipo, arg);
		return System.Convert.ChangeType(arg, tipo, CultureInfo.InvariantCulture);
	}

	/// <summary>The active state of the object at the path, the text or sprite (and enabled state) of its UI components, whether its audio is muted, and a car's speed and steering.</summary>
	public static string Show(string path)
	{
		GameObject go = Engine.FindAny(path);
		if (go == null)
			return path + ": not found";
		string s = path + ": " + (go.activeInHierarchy ? "active" : "inactive");
		Text t = go.GetComponent<Text>();
		if (t != null) s += " text=\"" + t.text + "\"";
		Image i = go.GetComponent<Image>();
		if (i != null) s += " sprite=" + (i.sprite != null ? i.sprite.name : "none") + (i.enabled ? " enabled" : " disabled");
		AudioSource a = go.GetComponent<AudioSource>();
		if (a != null) s += a.mute ? " mute" : " sound";
		CarControl coche = go.GetComponent<CarControl>();
		if (coche != null) s += string.Format(CultureInfo.InvariantCulture, " speed={0:0.0} steer={1:0.##}", coche.velocidad, coche.steerInput);
		return s;
	}
}
