using UnityEngine;
using UnityEngine.UI;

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
		GameObject panel = Hijo(alerta, "Panel");
		Hijo(panel, "Titulo").AddComponent<Text>();
		Hijo(panel, "Texto").AddComponent<Text>();
		Hijo(Hijo(panel, "Boton1"), "Text").AddComponent<Text>();
		Hijo(Hijo(panel, "Boton2"), "Text").AddComponent<Text>();

		StartGame startGame = new GameObject("StartGame").AddComponent<StartGame>();
		startGame.logo = new Texture2D(64, 64) { name = "logo" };
		startGame.logo_MB = new Texture2D(64, 64) { name = "logo_MB" };
	}

	static GameObject Hijo(GameObject padre, string nombre)
	{
		GameObject hijo = new GameObject(nombre);
		hijo.transform.SetParent(padre.transform, false);
		return hijo;
	}

	static AudioClip[] Clips(params string[] nombres)
	{
		AudioClip[] clips = new AudioClip[nombres.Length];
		for (int i = 0; i < nombres.Length; i++)
		{
			clips[i] = new AudioClip { name = nombres[i] };
		}
		return clips;
	}
}
