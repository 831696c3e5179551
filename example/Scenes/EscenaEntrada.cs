/*
 * Builds the main menu scene in code. It creates the window roots first, fills in the text and
 * node children at paths under each root, and assigns the results to the menu, configuration and
 * language scripts. Level, car and hot race data are read from JSON files next to the executable.
 * The windows are switched off last, once every script has its references.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using static Escena;

/// <summary>
/// The main menu scene, "Entrada": MenuEntrada with the children it finds by path, and its windows, each a
/// canvas of its own (ShowConfiguracion hides the menu while the configuration shows). Placeholder art:
/// blank sprites named as the code expects.
/// </summary>
public static class EscenaEntrada
{
	// The championships' level lists, in the menu's order (championship N is "Campeonato_N")
	public static readonly string[] Campeonatos = { "TorneoWelrilor", "GiraAsiatica", "GiraEuropea", "GiraAmericana", "PrimerosPilotos", "TorneoMiniDrivers" };

	public static void Build()
	{
		Camara();

		// The roots are created before any children or scripts because MenuEntrada,
		// RefrescarIdiomaActual and the final SetActive loop all take these same objects.
		GameObject configuracion = new GameObject("CanvasConfiguracion");
		GameObject logroDiario = new GameObject("CanvasLogroDiario");
		GameObject hotRace = new GameObject("CanvasHotRace");
		GameObject nextHotRace = new GameObject("CanvasNextHotRace");
		GameObject ranking = new GameObject("CanvasRankingTop8");
		GameObject loading = new GameObject("CanvasLoading");
		GameObject dificultad = new GameObject("CanvasDificultadTemporada");

		// Five text children go under VentanaHotRace, so each ends up at a path such as
		// "VentanaHotRace/Timer".
		foreach (string t in new[] { "DescriptionHotRace_Up", "DescriptionHotRace_Down", "TituloHotRace", "Reward", "Timer" })
			Texto(hotRace, "VentanaHotRace/" + t);
		Texto(nextHotRace, "VentanaNextHotRace/Timer");
		// The ranking gets 8 rows of 3 texts, 24 in all, with the row number in both segments. For
		// example, i = 3 gives "Panel/PanelPos_3/Name_3/Text".
		for (int i = 1; i <= 8; i++)
			foreach (string t in new[] { "Name_", "Car_", "Time_" })
				Texto(ranking, "Panel/PanelPos_" + i + "/" + t + i + "/Text");

		// Activa al construir para que Awake registre el script; MenuEntrada.Start la oculta
		DiffTemporadaCanvas diff = dificultad.AddComponent<DiffTemporadaCanvas>();
		diff.titulo = Texto(dificultad, "Ventana/Titulo");
		// The array order is easy, normal, hard, matching the child names Facil, Normal and
		// Dificil.
		diff.dificultades = new[] { Texto(dificultad, "Ventana/Facil/Text"), Texto(dificultad, "Ventana/Normal/Text"), Texto(dificultad, "Ventana/Dificil/Text") };

		GameObject menu = new GameObject("MenuEntrada");
		MenuEntrada m = menu.AddComponent<MenuEntrada>();
		m.configuracion = configuracion;
		m.textTorneo = Texto(menu, "Background/Campeonatos/Text");
		m.textStars = Texto(menu, "Background/Campeonatos/Stars");
		m.textTemporada = Texto(menu, "Background/Temporada/Text");
		m.textCarrera = Texto(menu, "Background/Temporada/Carrera");
		m.textTorneoOnline = Texto(menu, "Background/Online/Text");
		m.textEmpieza = Texto(menu, "Background/Online/Empieza");
		m.textCountdown = Texto(menu, "Background/Online/Countdown");
		m.torneoNEW = Nodo(menu, "Background/Online/NEW");
		m.textSerie = Texto(menu, "Background/Serie/Text");
		m.textCapitulo = Texto(menu, "Background/Serie/Capitulo");
		m.capituloNEW = Nodo(menu, "Background/Serie/NEW");
		Nodo(menu, "Background/Title/logo_MB").SetActive(false);
		Nodo(menu, "Background/Title/logo_MD").SetActive(false);
		Texto(menu, "Background/HotRaceMAC&ANDROID/Text");
		Texto(menu, "Background/HotRaceMAC&ANDROID/Time");
		m.dailyButton_AND = Nodo(menu, "Background/Daily_AND");
		m.textDailyButton_AND = Texto(menu, "Background/Daily_AND/Text");
		m.dailyImage_AND = Nodo(menu, "Background/Daily_AND/Icono");
		m.dailyButton_IOS = Nodo(menu, "Background/Daily_IOS");
		m.textDailyButton_IOS = Texto(menu, "Background/Daily_IOS/Text");
		m.dailyImage_IOS = Nodo(menu, "Background/Daily_IOS/Icono");
		m.dailyImage_AND.AddComponent<Image>();
		m.dailyImage_IOS.AddComponent<Image>();
		// The chained assignment makes buttonGooglePlay and Btn_GooglePlay refer to the same node.
		m.buttonGooglePlay = m.Btn_GooglePlay = Nodo(menu, "Background/GooglePlay");
		Texto(menu, "Background/GooglePlay/User");
		m.buttonIosVersion = Nodo(menu, "Background/IosVersion");
		m.Btn_GameCenter = Nodo(menu, "Background/GameCenter");
		m.Btn_config_AND = Nodo(menu, "Background/Config_AND");
		m.Btn_config_IOS = Nodo(menu, "Background/Config_IOS");
		m.Btn_Quit = Nodo(menu, "Background/Salir");
		m.daily_OK = Arte("daily_OK");
		m.daily_NO = Arte("daily_NO");
		m.daily_NO_MB = Arte("daily_NO_MB");
		m.canvasLogroDiario = logroDiario;
		m.canvasHotRace = hotRace;
		m.canvasNextHotRace = nextHotRace;
		m.canvasDificultadTemporada = dificultad;
		m.canvasRankingTop8 = ranking;
		m.canvasLoading = loading;
		// JSONText follows the order of Campeonatos index for index. Index 0 reads
		// data/niveles/TorneoWelrilor.json, and JSONText_MB reads the same name under niveles_MB.
		m.JSONText = Array.ConvertAll(Campeonatos, c => Datos("niveles/" + c));
		m.JSONText_MB = Array.ConvertAll(Campeonatos, c => Datos("niveles_MB/" + c));
		m.cochesJSON = Datos("coches");
		m.JSON_HotRace = Datos("hotrace");
		m.JSON_HotRace_MB = Datos("hotrace_MB");

		// El botón de los logros nativos (Google Play)
		GameObject logros = Nodo(menu, "Background/Logros");
		achievementsGC_GP gp = logros.AddComponent<achievementsGC_GP>();
		// soyGoogleplay is set to true, with the Game Center button still assigned beside it.
		gp.soyGoogleplay = true;
		gp.bnGooglePlay = logros;
		gp.btnGameCenter = Nodo(menu, "Background/LogrosGameCenter");

		// La configuración: botones de sonido y música, y las imágenes de los controles
		Conmutador(configuracion, "Sonido", true).AddComponent<sonidoON_OFF>().soundClick = Nodo(configuracion, "Sonido").AddComponent<AudioSource>();
		// The music toggle passes false where the sound toggle passed true, and it gets no
		// sonidoON_OFF or AudioSource.
		Conmutador(configuracion, "Musica", false);
		ReplaceConfControles rc = Nodo(configuracion, "Controles").AddComponent<ReplaceConfControles>();
		// Each control image takes a sprite named after it, while the MBI sprites are only stored
		// for ReplaceConfControles to use.
		rc.control1 = Imagen(configuracion, "Controles/Control1", "control1");
		rc.control2 = Imagen(configuracion, "Controles/Control2", "control2");
		rc.control3 = Imagen(configuracion, "Controles/Control3", "control3");
		rc.control4 = Imagen(configuracion, "Controles/Control4", "control4");
		rc.MBIcontrol1 = Arte("MBIcontrol1");
		rc.MBIcontrol2 = Arte("MBIcontrol2");
		rc.MBIcontrol3 = Arte("MBIcontrol3");
		rc.MBIcontrol4 = Arte("MBIcontrol4");

		RefrescarIdiomaActual ri = new GameObject("RefrescarIdiomaActual").AddComponent<RefrescarIdiomaActual>();
		ri.configuracion = Texto(configuracion, "Titulo");
		ri.textTienda = Texto(configuracion, "Tienda/Text");
		ri.textPatrocinios = Texto(configuracion, "Patrocinios/Text");
		ri.textRecomienda = Texto(configuracion, "Recomienda/Text");
		ri.textValorar = Texto(configuracion, "Valorar/Text");
		ri.textMasJuegos = Texto(configuracion, "MasJuegos/Text");
		ri.textSoporte = Texto(configuracion, "Soporte/Text");
		ri.textRecords = Texto(configuracion, "Records/Text");
		ri.textCreditos = Texto(configuracion, "Creditos/Text");
		ri.textMasOpciones = Texto(configuracion, "MasOpciones/Text");
		ri.textAtras = Texto(configuracion, "Atras/Text");
		ri.textReset = Texto(configuracion, "Reset/Text");
		ri.textGraficos = Texto(configuracion, "Graficos/Text");
		ri.textMusica = Texto(configuracion, "Musica/Text");
		ri.textSonido = Texto(configuracion, "Sonido/Text");
		ri.textIdioma = Texto(configuracion, "Idioma/Text");
		// These reuse MenuEntrada's daily-button Text objects rather than new ones, so both
		// scripts write to the same labels.
		ri.retoDelDiaMenu_AND = m.textDailyButton_AND;
		ri.retoDelDiaMenu_IOS = m.textDailyButton_IOS;
		ri.retoDelDiaRDCanvas = Texto(logroDiario, "Titulo");
		ri.recompensaRDCanvas = Texto(logroDiario, "Recompensa");
		ri.siguienteRetoDelDiaRDCanvas = Texto(logroDiario, "Siguiente");
		ri.ListaDeRetosRDCanvas = Texto(logroDiario, "ListaDeRetos/Text");
		ri.tituloRetoDelDia = Texto(logroDiario, "Reto/Titulo");
		ri.descripcionRetoDelDia = Texto(logroDiario, "Reto/Descripcion");
		ri.retosListaRetosCanvas = Texto(logroDiario, "ListaLogros/Titulo");
		ri.AceptarListaRetosCanvas = Texto(logroDiario, "ListaLogros/Aceptar/Text");

		// Los botones de la configuración y la salida del reto diario; las tiendas, ocultas hasta que se abren
		CanvasTienda.Build();
		MenuConfiguracion mc = configuracion.AddComponent<MenuConfiguracion>();
		// MenuConfiguracion shares RefrescarIdiomaActual's graphics label.
		mc.textGraficos = ri.textGraficos;
		// The two FindAny lookups run after CanvasTienda.Build. The loop below calls SetActive on
		// their results, so a null from either would throw there.
		mc.canvasMonedas = Engine.FindAny("CanvasMonedas");
		mc.canvasPatrocinios = Engine.FindAny("CanvasPatrocinios");
		logroDiario.AddComponent<VentanaMenu>();

		// The difficulty canvas is left out of this list because it has to stay active at build
		// time.
		foreach (GameObject c in new[] { configuracion, logroDiario, hotRace, nextHotRace, ranking, loading, mc.canvasMonedas, mc.canvasPatrocinios })
			c.SetActive(false);
	}

	/// <summary>
	/// Adds an Image to the node at path under raiz and gives it the sprite named by sprite.
	/// </summary>
	static Image Imagen(GameObject raiz, string path, string sprite)
	{
		Image i = Nodo(raiz, path).AddComponent<Image>();
		i.sprite = Arte(sprite);
		return i;
	}

	/// <summary>A TextAsset named after its data file (data/PATH.json).</summary>
	public static TextAsset Datos(string path)
	{
		// The whole file is read at once, from data/PATH.json under the application's base
		// directory. File.ReadAllText throws if the file or directory is missing, so a wrong name
		// in Campeonatos stops Build.
		TextAsset t = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", path + ".json")));
		// Only the last path segment is kept, so "niveles_MB/GiraAsiatica" is named
		// "GiraAsiatica", the same name as its counterpart in niveles.
		t.name = Path.GetFileName(path);
		return t;
	}

	/// <summary>A sound (or music) on/off button: its four images and the toggle that shows one.</summary>
	static GameObject Conmutador(GameObject raiz, string path, bool soySonido)
	{
		// The button node is returned, so the caller can add further components to it, as the
		// sound toggle does.
		GameObject boton = Nodo(raiz, path);
		newUI_RepeatToggleButton b = boton.AddComponent<newUI_RepeatToggleButton>();
		b.soySonido = soySonido;
		// Each of the four state images is a child named after its own sprite. The toggle keeps
		// all four and uses soySonido to tell sound from music.
		b.imagenON_pressed = Imagen(boton, "ON_pressed", "ON_pressed");
		b.imagenON_NOTpressed = Imagen(boton, "ON_NOTpressed", "ON_NOTpressed");
		b.imagenOFF_pressed = Imagen(boton, "OFF_pressed", "OFF_pressed");
		b.imagenOFF_NOTpressed = Imagen(boton, "OFF_NOTpressed", "OFF_NOTpressed");
		return boton;
	}
}
