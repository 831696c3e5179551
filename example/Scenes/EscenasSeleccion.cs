using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;
using static Escena;

/// <summary>
/// The scenes between the menu and a race, whose scripts are not here: the championships ("CAMPEONATO"), the
/// level map ("TORNEO") and the car selection ("SELECCION_COCHES"). Each holds the scripts of this project that
/// belong to it; what they set before a race stands in EscenaCarrera.PreparaCarrera.
/// </summary>
public static class EscenasSeleccion
{
	public static void Registrar()
	{
		Engine.RegisterScene("CAMPEONATO", () => Camara());
		Engine.RegisterScene("SELECCION_COCHES", Seleccion);
		Engine.RegisterScene("TORNEO", Mapa);
	}

	// The level map of the championship raced (the first before any): a stage a level, ten units apart on x,
	// each scaled by its distance to the "Navigator" (StageTransform)
	static void Mapa()
	{
		Camara();
		new GameObject("Navigator");
		JSONNode niveles = Niveles(Mathf.Max(GameManager.campeonato, 1));
		for (int i = 0; i < niveles.Count; i++)
		{
			GameObject stage = new GameObject("Stage_" + niveles[i]["nivel"].Value);
			stage.transform.position = new Vector3(10f * i, 0f, 0f);
			stage.AddComponent<StageTransform>().factorScale = 10f;
		}
	}

	// The car selection: the camera (SkinCamera) browses the selected car's skins, "Default" then those of the
	// game's skins data (StartGame.VERSION_JSON_Skins), one a unit apart on x; each skin is a button (Boton, with
	// a collider) that tells the camera it was chosen
	static void Seleccion()
	{
		EscenaCarrera.Coches();
		Camara().AddComponent<SkinCamera>();
		JSONNode skins = JSON.Parse(StartGame.VERSION_JSON_Skins);
		List<string> nombres = new List<string> { "Default" };
		for (int i = 0; i < skins.Count; i++)
		{
			if (skins[i]["car"].AsInt == GameManager.Coche_Seleccionado.car)
			{
				nombres.Add(skins[i]["name"].Value);
			}
		}
		GameManager.numeroSkinsDelCocheSeleccionado = nombres.Count - 1;
		for (int i = 0; i < nombres.Count; i++)
		{
			GameObject skin = new GameObject(nombres[i]);
			skin.transform.position = new Vector3(i, 0f, 0f);
			skin.AddComponent<BoxCollider>();
			skin.AddComponent<Boton>();
		}
	}

	// Championship N's level list (1 = the first), as the menu holds it: data/niveles, niveles_MB for the bikes
	public static JSONNode Niveles(int campeonato)
	{
		return JSON.Parse(EscenaEntrada.Datos((StartGame.MiniBikers ? "niveles_MB/" : "niveles/") + EscenaEntrada.Campeonatos[campeonato - 1]).text);
	}
}
