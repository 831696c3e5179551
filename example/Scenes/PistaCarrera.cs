using UnityEngine;
using UnityEngine.UI;
using static Escena;

/// <summary>
/// The track pieces of a race level that the cars' scripts meet: the surfaces under the cars' sensor,
/// the pit lane, the water with its splash, a kerb under the player's grid slot, scenery walls, the rain
/// particles; and the HUD's steering wheel and power-up icons. Built after the grid (it reads the cars).
/// </summary>
public static class PistaCarrera
{
	public static void Build()
	{
		GameObject circuito = GameObject.Find("Logica_Circuito") ?? new GameObject("Logica_Circuito");
		Superficie(circuito, "Pista", "TrackMaterial");
		Superficie(circuito, "Cesped", "Grass");
		Superficie(circuito, "Tierra", "OffroadTrack");
		Pieza(circuito, "PitLane", new Vector3(0f, 0f, 200f)).tag = "PitLine";

		// The water (layer 4) and its splash prefab
		GameObject agua = Pieza(circuito, "Agua", new Vector3(0f, 0f, 300f));
		agua.layer = 4;
		GameObject splash = new GameObject("Splash");
		splash.AddComponent<ParticleSystem>();
		splash.AddComponent<DestroyThisTimed>().destroyTime = 2f;
		agua.AddComponent<waterSplash>().splashObject = Engine.MakeAsset(splash);

		// Scenery walls: one ahead and right of the grid, one behind it
		Pieza(circuito, "Muro", new Vector3(30f, 0f, 30f)).tag = "scenario";
		Pieza(circuito, "MuroTrasero", new Vector3(30f, 0f, -200f)).tag = "scenario";

		// The rain whose particle size the follow camera sets
		GameObject lluvia = GameObject.Find("Logica_Circuito/CFX2_Rain");
		if (lluvia != null && lluvia.GetComponent<ParticleSystem>() == null)
		{
			lluvia.AddComponent<ParticleSystem>();
		}

		// A kerb under the player's grid slot
		Pieza(circuito, "Piano", GameObject.FindGameObjectsWithTag("Player")[0].transform.position - Vector3.up).tag = "piano";

		// The steering wheel on the wheel slider, and the power-up icons with the bikes' art
		GameObject volante = GameObject.Find("Logica_Juego/Canvas/ControlVolante/Volante");
		if (volante != null)
		{
			GameObject rueda = new GameObject("Rueda");
			rueda.transform.parent = volante.transform;
			volante.AddComponent<RotateSteeringWheel>().steeringWheelImage = rueda.AddComponent<RectTransform>();
		}
		GameObject iconos = new GameObject("PowerUpsIconos");
		GameObject canvas = GameObject.Find("Logica_Juego/Canvas");
		if (canvas != null)
		{
			iconos.transform.parent = canvas.transform;
		}
		ReplacePowerUps replace = iconos.AddComponent<ReplacePowerUps>();
		string[] nombres = { "Tr", "Ap", "Ac", "Sc", "Bo", "Neu", "Hie" };
		foreach (string n in nombres)
		{
			GameObject icono = new GameObject("Icono" + n);
			icono.transform.parent = iconos.transform;
			Image imagen = icono.AddComponent<Image>();
			imagen.sprite = Arte("Icono" + n);
			typeof(ReplacePowerUps).GetField("Icono" + n).SetValue(replace, imagen);
			typeof(ReplacePowerUps).GetField("MBIcono" + n).SetValue(replace, Arte("MBIcono" + n));
		}
	}

	// A ground trigger with its physic material, beyond the grid
	static void Superficie(GameObject circuito, string nombre, string material)
	{
		Pieza(circuito, nombre, new Vector3(0f, -1f, 100f + 10f * circuito.transform.childCount)).GetComponent<BoxCollider>().sharedMaterial = new PhysicMaterial(material);
	}

	static GameObject Pieza(GameObject padre, string nombre, Vector3 posicion)
	{
		GameObject go = new GameObject(nombre);
		go.transform.parent = padre.transform;
		go.transform.position = posicion;
		go.AddComponent<BoxCollider>();
		return go;
	}
}
