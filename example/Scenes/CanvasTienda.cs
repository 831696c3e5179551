using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The store's part of the menu scene: InAppManager and the coin and sponsor canvases. InAppManager
/// lives in this scene, not in scene 0: it has no DontDestroyOnLoad (a scene-0 copy would be destroyed,
/// its handlers removed, at the first load) and the canvases that register with it are here. It is
/// made first, so that its Awake sets InAppManagerScript before the canvases' OnEnable reads it (the
/// menu scene hides the canvases until its settings open them).
/// </summary>
public static class CanvasTienda
{
	public static void Build()
	{
		new GameObject("InAppManager").AddComponent<InAppManager>();

		GameObject monedas = new GameObject("CanvasMonedas");
		CompraMonedas cm = monedas.AddComponent<CompraMonedas>();
		cm.pantallaEspera = Hijos(monedas, out cm.precios, "mdcoinpack1", "mdcoinpack2", "mdcoinpack3", "mdcoinpack4", "mdcoinpack5");

		GameObject patrocinios = new GameObject("CanvasPatrocinios");
		CompraPatrocinios cp = patrocinios.AddComponent<CompraPatrocinios>();
		cp.pantallaEspera = Hijos(patrocinios, out cp.precios, "mdsponsorpack1", "mdsponsorpack2", "mdlifemember");
	}

	// One button a pack (the press is "send <canvas> Comprar <md id>") with its price text, and the hidden waiting screen.
	static GameObject Hijos(GameObject canvas, out Text[] precios, params string[] packs)
	{
		precios = Array.ConvertAll(packs, pack => Escena.Texto(canvas, pack + "/Text"));
		GameObject espera = new GameObject("PantallaEspera");
		espera.transform.SetParent(canvas.transform, false);
		espera.SetActive(false);
		return espera;
	}
}
