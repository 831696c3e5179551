using UnityEngine;
using UnityEngine.UI;
using static Escena;

/// <summary>
/// Scene 0, the init scene: StartGame and the managers it waits for, and the ones that live
/// between scenes (sign-in, saved state, settings, texts, audio, scene changes, ads, alerts). The art is
/// blank placeholders named as the code expects.
/// </summary>
public static class EscenaInit
{
	public static void Build()
	{
		GameObject camara = new GameObject("Main Camera");
		camara.tag = "MainCamera";
		camara.AddComponent<Camera>();

		new GameObject("GCManager").AddComponent<GameCenter>();
		new GameObject("GetSetPlayerPrefs").AddComponent<GetSetPlayerPrefs>();
		new GameObject("Configuracion").AddComponent<Configuracion>();
		new GameObject("IdiomaManager").AddComponent<IdiomaManager>();
		new GameObject("FadeScenes").AddComponent<FadeScenes>();
		new GameObject("AdsManager").AddComponent<AdsManager>();

		GameObject audio = new GameObject("AudioManager");
		AudioManager audioManager = audio.AddComponent<AudioManager>();
		audioManager.musica = audio.AddComponent<AudioSource>();
		audioManager.efectos = audio.AddComponent<AudioSource>();
		audio.AddComponent<AudioListener>();
		audioManager.clipsMusica = Clips("Menu", "InGame");
		audioManager.clipsEfectos = Clips("Click", "Back", "Semaforo", "SemaforoStart", "Star", "Final_Primero", "Final_Segundo", "Final_Tercero", "Final_Peor");

		GameObject alerta = new GameObject("AlertEventos");
		alerta.AddComponent<AlertEventos>();
		GameObject panel = Nodo(alerta, "Panel");
		Nodo(panel, "Titulo").AddComponent<Text>();
		Nodo(panel, "Texto").AddComponent<Text>();
		Nodo(Nodo(panel, "Boton1"), "Text").AddComponent<Text>();
		Nodo(Nodo(panel, "Boton2"), "Text").AddComponent<Text>();

		StartGame startGame = new GameObject("StartGame").AddComponent<StartGame>();
		startGame.logo = new Texture2D(64, 64) { name = "logo" };
		startGame.logo_MB = new Texture2D(64, 64) { name = "logo_MB" };
	}

	static AudioClip[] Clips(params string[] nombres)
	{
		AudioClip[] clips = new AudioClip[nombres.Length];
		for (int i = 0; i < nombres.Length; i++)
		{
			clips[i] = Clip(nombres[i]);
		}
		return clips;
	}
}
