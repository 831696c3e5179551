/*
 * Builds the race scenes from code: the tutorial scene and one scene for each circuit in either
 * edition, all registered with Engine. Construir first fixes the race in GameManager's static
 * fields (PreparaCarrera), then builds the circuit, the IRDS loader objects, the traffic light and
 * the game-logic canvas wired into RaceManager, and last places one instance of a car prefab per
 * grid slot. The order matters: the grid size and lap count read during the build come from
 * PreparaCarrera, and RaceManager's road lookup needs the circuit already built.
 * StartGame.MiniBikers, read during the build, picks the AI drivers' names. All art and sound is
 * blank, named placeholders.
 */
using System;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Escena;

/// <summary>
/// The race scenes: the tutorial scene "GameManager" (no presentation camera: the race starts on its own
/// after 5 s) and the race levels (presentation camera, tap to start, traffic lights). Placeholder art:
/// blank materials, sprites, textures and clips.
/// </summary>
public static class EscenaCarrera
{
	// The race levels: the circuits of RaceManager's list, each with either edition's suffix (_MB the bikes, _MD the cars).
	public static readonly string[] Niveles = { "01_Melbourne", "02_Sepang", "03_Shanghai", "04_Sakhir", "05_Montmelo", "06_Monaco",
		"07_Gillesvilleneuve", "08_Spielberg", "09_Silverstone", "10_Hockenheim", "11_Budapest", "12_Spa", "13_Monza", "14_Singapore",
		"15_Suzuka", "16_Sochi", "17_Austin", "18_Mexico", "19_SaoPaulo", "20_YasMarina", "21_Qatar", "23_Argentina", "24_Jerez",
		"25_Lemans", "26_Mugello", "28_Assen", "29_Sachenring", "30_Indianapolis", "31_Brno", "33_Sanmarino", "34_Motorland",
		"35_Motegi", "36_Philip_Island", "38_Cheste", "39_Baku" };

	// The player's car prefab (IRDSLevelLoadVariables.selectedCar) and the AI drivers, by edition.
	public const string CochePlayer = "P_-MARQUEZ";
	/// <summary>
	/// Seven AI driver names for each edition; Construir hands them out in grid order and wraps
	/// around with ia % Length when there are more AI cars than names.
	/// </summary>
	static readonly string[] PilotosMB = { "Valentino Rossi", "Jorge Lorenzo", "Dani Pedrosa", "Andrea Dovizioso", "Andrea Iannone", "Cal Crutchlow", "Bradley Smith" };
	static readonly string[] PilotosMD = { "Lewis Hamilton", "Nico Rosberg", "Sebastian Vettel", "Kimi Raikkonen", "Fernando Alonso", "Jenson Button", "Felipe Massa" };

	public static void Registrar()
	{
		// The tutorial keeps its scene name and builds without the presentation camera.
		Engine.RegisterScene("GameManager", Build);
		// Each circuit gets two scene names, for example "05_Montmelo_MB" and "05_Montmelo_MD".
		// Both run the same builder, so the edition shows only through StartGame.MiniBikers during
		// the build.
		foreach (string nivel in Niveles)
		{
			Engine.RegisterScene(nivel + "_MB", () => Construir(true));
			Engine.RegisterScene(nivel + "_MD", () => Construir(true));
		}
	}

	// The tutorial scene
	public static void Build()
	{
		Construir(false);
	}

	/// <summary>
	/// camaraWow adds the presentation camera (Camera_Wow with CamaraWOw); only the level scenes
	/// pass true.
	/// </summary>
	static void Construir(bool camaraWow)
	{
		// Runs first, because later steps read what it sets: GameManager.vueltas for totalLaps and
		// GameManager.datosParrilla for the number of cars.
		PreparaCarrera();
		// Unlike Escena.Camara, this makes no Main Camera. The views come from each car's
		// CameraViews children and from RaceManager's CameraIRDS.
		new GameObject("LoadInitScene").AddComponent<LoadInitScene>();

		GameObject circuito = new GameObject("Logica_Circuito");
		Nodo(circuito, "Arboles");
		Nodo(circuito, "AGUA/AguaProjector").AddComponent<Projector>();
		Nodo(circuito, "CFX2_Rain/Rain").AddComponent<ParticleSystem>();
		// Built before LogicaJuego, which looks this road up by its path
		// "Logica_Circuito/Carretera" to give RaceManager its carreteraPref.
		GameObject carretera = Nodo(circuito, "Carretera");
		carretera.AddComponent<MeshRenderer>().material = Mat("Carretera");
		// Two power-up boxes, PowerUps/Caja1 and PowerUps/Caja2.
		for (int i = 1; i <= 2; i++)
		{
			CajaPowerUp(Nodo(circuito, "PowerUps/Caja" + i));
		}

		GameObject levelLoad = new GameObject("LevelLoad");
		IRDSLevelLoadVariables variables = levelLoad.AddComponent<IRDSLevelLoadVariables>();
		variables.selectedCar = CochePlayer;
		IRDSStatistics estadisticas = new GameObject("IRDS").AddComponent<IRDSStatistics>();
		// Reads the lap count that PreparaCarrera has just settled for this race type.
		estadisticas.totalLaps = GameManager.vueltas;
		estadisticas.trackLength = 500f;
		new GameObject("CarManager").AddComponent<CarManager>();

		GameObject semaforo = Nodo(new GameObject("Semaforo"), "semaforo");
		semaforo.AddComponent<Animation>().length = 1f;
		// Three lamps, each with a lit node ("Semaforo_1") and an off node ("Semaforo_1Off").
		for (int i = 1; i <= 3; i++)
		{
			Nodo(semaforo, "Semaforo_" + i);
			Nodo(semaforo, "Semaforo_" + i + "Off");
		}
		if (camaraWow)
		{
			GameObject wow = new GameObject("Camera_Wow");
			wow.AddComponent<Camera>();
			wow.AddComponent<CamaraWOw>();
		}

		// Must come after the circuit exists, for the Carretera lookup.
		LogicaJuego();

		// The grid: the car prefab instantiated per slot, the player's in GameManager.Mi_posicion_Parrilla
		GameObject prefab = Engine.MakeAsset(Coche());
		string[] pilotos = StartGame.MiniBikers ? PilotosMB : PilotosMD;
		int ia = 0;
		// One car per entry of datosParrilla. Outside a hot race, PreparaCarrera has rebuilt this
		// list to exactly eight entries.
		for (int i = 0; i < GameManager.datosParrilla.Count; i++)
		{
			// Mi_posicion_Parrilla counts from 1, so slot 3 is index 2.
			bool player = i == GameManager.Mi_posicion_Parrilla - 1;
			// The name is set on the prefab just before each Instantiate, so each copy is made
			// from its own slot's name. With the player in slot 3, the names run IA_1, IA_2, then
			// the player's car, then IA_3, and so on.
			prefab.name = player ? CochePlayer : "IA_" + (ia + 1);
			GameObject coche = (GameObject)UnityEngine.Object.Instantiate(prefab);
			// Two staggered columns: i=0 gives (0,0,0), i=1 gives (3,0,-6) and i=2 gives
			// (0,0,-12).
			coche.transform.position = new Vector3(3f * (i % 2), 0f, -6f * i);
			IRDSCarControllerAI ai = coche.GetComponent<IRDSCarControllerAI>();
			// soyIA is true for every car except the player's.
			coche.GetComponent<carComponent>().soyIA = !player;
			if (player)
			{
				coche.tag = "Player";
				ai.driverName = "Player";
			}
			else
			{
				ai.driverName = pilotos[ia % pilotos.Length];
				// CarsForRace gets the AI cars only; the player's car is never added to it.
				variables.CarsForRace.Add(coche);
				ia++;
			}
		}
		PistaCarrera.Build();
	}

	// Stands for the scenes that are not here, as they set the race before its level loads: the championship and
	// level-map scenes ("CAMPEONATO", "TORNEO") pick a championship race (type Normal) on a level of the level lists,
	// and the car-selection scene ("SELECCION_COCHES") the car, and the grid, laps and weather of the race type
	// the menu chose (hot race, season, online tournament).
	static void PreparaCarrera()
	{
		Coches();
		// The circuit number is the scene name's leading digits: "05_Montmelo_MB" gives 5. The
		// tutorial's "GameManager" has no number, and int.TryParse then leaves
		// GameManager.circuito at 0.
		int.TryParse(Application.loadedLevelName.Split('_')[0], out GameManager.circuito);
		// A Reto race is built as a Normal championship race.
		if (GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Reto)
		{
			GameManager.Tipo_carrera_actual = GameManager.Tipos_Carrera.Normal;
		}
		switch (GameManager.Tipo_carrera_actual)
		{
			// A hot race returns early: the menu's grid is kept. The player's entry (coche "0") is
			// inserted at the player's slot only if no entry already has it, so a second load
			// doesn't add a second player.
			case GameManager.Tipos_Carrera.HotRace:
				// The player joins the menu's hot-race grid at his slot; datosDificultad holds the AI cars' alone
				// (RaceManager.CargarValoresIA reads it by AI car), so it stays as the menu set it
				if (!GameManager.datosParrilla.Exists(p => p.coche == "0"))
				{
					GameManager.datosParrilla.Insert(GameManager.Mi_posicion_Parrilla - 1, new Parrilla("0"));
				}
				// Only hot races take their lap count from numVueltasHotRace.
				GameManager.vueltas = GameManager.numVueltasHotRace;
				return;
			// An online tournament takes its circuit, laps, rain and night from TorneoOnline. This
			// replaces the circuit parsed from the scene name.
			case GameManager.Tipos_Carrera.Online:
				GameManager.circuito = TorneoOnline.Torneo_circuito;
				GameManager.vueltas = TorneoOnline.Torneo_vueltas;
				GameManager.lluvia = TorneoOnline.torneo_lluvia;
				GameManager.noche = TorneoOnline.torneo_noche;
				break;
			case GameManager.Tipos_Carrera.Temporada:
				// The stage GameManager.nivelTemporada says (1 the first), saved at its slot; the season's races as
				// the menu counts them ("Race N/18", "/21")
				GameManager.nivelTemporada = Mathf.Max(GameManager.nivelTemporada, 1);
				GameManager.nivel = GameManager.nivelTemporada;
				// The season length the menu counts: 18 races with the bikes, 21 with the cars.
				GameManager.numCircuitosPorNivel = StartGame.MiniBikers ? 18 : 21;
				break;
			case GameManager.Tipos_Carrera.Normal:
				Campeonato();
				break;
		}
		// Eight cars, the player's in his slot
		GameManager.datosParrilla.Clear();
		GameManager.datosDificultad.Clear();
		for (int i = 0; i < 8; i++)
		{
			// The player's slot gets "0"; the others alternate "1" and "2" by index. With the
			// player in slot 3 the list is 1, 2, 0, 2, 1, 2, 1, 2.
			GameManager.datosParrilla.Add(new Parrilla(i == GameManager.Mi_posicion_Parrilla - 1 ? "0" : (1 + i % 2).ToString()));
			// One difficulty entry per grid entry, all at 0.
			GameManager.datosDificultad.Add(new Dificultad(0));
		}
	}

	// The championship race on the loaded circuit: the level lists' entry whose circuit it is gives its championship,
	// level, laps, weather and prizes (a circuit in no list races as the first championship's first level)
	static void Campeonato()
	{
		// Championships are numbered from 1. The search returns at the first level whose circuit
		// matches, so a circuit listed twice uses the lower championship and the earlier level.
		for (int c = 1; c <= EscenaEntrada.Campeonatos.Length; c++)
		{
			JSONNode lista = EscenasSeleccion.Niveles(c);
			for (int i = 0; i < lista.Count; i++)
			{
				if (lista[i]["circuito"].AsInt == GameManager.circuito)
				{
					Campeonato(c, lista, lista[i]);
					return;
				}
			}
		}
		// No list has the circuit, for example the tutorial with circuit 0: the race falls back to
		// the first level of the first championship.
		JSONNode primera = EscenasSeleccion.Niveles(1);
		Campeonato(1, primera, primera[0]);
	}

	static void Campeonato(int campeonato, JSONNode niveles, JSONNode n)
	{
		GameManager.campeonato = campeonato;
		// numCircuitosPorNivel is the size of the championship's whole level list, not the level's
		// position in it.
		GameManager.numCircuitosPorNivel = niveles.Count;
		GameManager.nivel = n["nivel"].AsInt;
		GameManager.vueltas = n["vueltas"].AsInt;
		GameManager.lluvia = n["lluvia"].AsInt;
		GameManager.noche = n["noche"].AsInt;
		GameManager.premio1 = n["premio1"].AsInt;
		GameManager.premio2 = n["premio2"].AsInt;
		GameManager.premio3 = n["premio3"].AsInt;
	}

	// The car list, the menu's (MenuEntrada.CargarDatosCochesJSON) or, when the menu didn't run (the tutorial),
	// read here; and the selected car, the first until one is chosen
	public static void Coches()
	{
		// A list the menu has already filled is kept as it is; the JSON is read only when the list
		// is empty.
		if (GameManager.TodosCochesDeEsteBinario.Count == 0)
		{
			JSONNode coches = JSON.Parse(EscenaEntrada.Datos("coches").text);
			for (int i = 0; i < coches.Count; i++)
			{
				JSONNode c = coches[i];
				GameManager.TodosCochesDeEsteBinario.Add(new Coche(c["car"].AsInt, c["equipo"].Value, c["nombre"].Value, c["precio"].AsInt,
					c["pwTurbo"].AsInt, c["pwApisonodora"].AsInt, c["pwAceite"].AsInt, c["pwSafety"].AsInt, c["pwBoomerang"].AsInt,
					c["pwRueda"].AsInt, c["pwHielo"].AsInt, c["potencia"].AsInt, c["velocidad"].AsInt, c["neumaticoSeco"].AsInt,
					c["neumaticoMojado"].AsInt, c["manejo"].AsInt, c["frenos"].AsInt));
			}
		}
		// A car chosen earlier stays selected; otherwise the first car of the list is used.
		if (GameManager.Coche_Seleccionado == null)
		{
			GameManager.Coche_Seleccionado = GameManager.TodosCochesDeEsteBinario[0];
		}
	}

	static void LogicaJuego()
	{
		GameObject logica = new GameObject("Logica_Juego");
		Nodo(logica, "Skidmarks");
		logica.AddComponent<LoadParameters>();
		logica.AddComponent<CalidadSegunFPS>();
		// Tap2Start and its text are built and then hidden; the race's own code has to show it.
		GameObject tap = Nodo(logica, "Tap2Start");
		Texto(tap, "tap2Start");
		tap.SetActive(false);

		GameObject canvas = Nodo(logica, "Canvas");
		// The power-up button: its icon shows the power-up the player holds
		canvas.AddComponent<BotonesControlCoche>().iconoPowerUp = Boton(canvas, "PowerUp").GetComponent<Image>();
		GameObject tutoriales = Nodo(canvas, "Tutoriales");
		tutoriales.AddComponent<Tutoriales>().panelFinal = Nodo(tutoriales, "PanelFinal");
		// The final tutorial panel starts hidden.
		tutoriales.GetComponent<Tutoriales>().panelFinal.SetActive(false);

		RaceManager rm = Nodo(logica, "RaceManager").AddComponent<RaceManager>();
		rm.CanvasPrincipal = canvas;
		rm.cameraIRDS = Nodo(logica, "CameraIRDS").AddComponent<Camera>();

		// Weather and scenery
		rm.nochePref = Nodo(logica, "Noche");
		Nodo(rm.nochePref, "Sol").AddComponent<Light>();
		rm.lucesNochePref = Nodo(logica, "LucesNoche");
		rm.lluviaPref = Nodo(logica, "Lluvia");
		rm.lluviaPref.AddComponent<ParticleSystem>();
		rm.relampagosPref = Nodo(logica, "Relampagos");
		// GameObject.Find sees only active objects, so the circuit's Carretera must exist and be
		// active when this runs.
		rm.carreteraPref = GameObject.Find("Logica_Circuito/Carretera");
		rm.carreteraSeca = Mat("CarreteraSeca");
		rm.carreteraMojada = Mat("CarreteraMojada");
		rm.diaSeco = Mat("DiaSeco");
		rm.diaHumedo = Mat("DiaHumedo");
		rm.nocheSeco = Mat("NocheSeco");
		rm.nocheHumedo = Mat("NocheHumedo");
		rm.trazada = Nodo(logica, "Trazada");
		Nodo(rm.trazada, "TrazadaBox");
		Nodo(rm.trazada, "TrazadaNoBox");

		// Control panels
		rm.panelControlAnalogico1 = Panel(canvas, "ControlBotones");
		rm.panelControlAnalogico2 = Panel(canvas, "ControlStick");
		rm.panelControlAcelerometro = Panel(canvas, "ControlAcelerometro");
		rm.panelControlVolante = Panel(canvas, "ControlVolante");
		rm.panelControlStandalone = Panel(canvas, "ControlStandalone");
		// These Gas and Freno buttons must exist before the loop below, which finds them by name.
		// A panel without them would make transform.Find return null and throw.
		rm.buttonGasAnalog = Boton(rm.panelControlAnalogico1, "Gas");
		rm.buttonBreakAnalog = Boton(rm.panelControlAnalogico1, "Freno");
		rm.buttonGasAccelerometer = Boton(rm.panelControlAcelerometro, "Gas");
		rm.buttonBreakAccelerometer = Boton(rm.panelControlAcelerometro, "Freno");
		rm.buttonGasSteering = Boton(rm.panelControlVolante, "Gas");
		rm.buttonBreakSteering = Boton(rm.panelControlVolante, "Freno");
		// The steering wheel and the stick are Sliders, set up under their panels.
		rm.sliderIzq = Nodo(rm.panelControlVolante, "Volante").AddComponent<Slider>();
		rm.sliderDer = Nodo(rm.panelControlAnalogico2, "Stick").AddComponent<Slider>();
		// The touch buttons: pressed and released, they call BotonesControlCoche's receivers
		BotonesControlCoche botones = canvas.GetComponent<BotonesControlCoche>();
		// The same handlers serve the Gas and Freno buttons of all three panels.
		foreach (GameObject panel in new[] { rm.panelControlAnalogico1, rm.panelControlAcelerometro, rm.panelControlVolante })
		{
			Tactil(panel.transform.Find("Gas").gameObject, botones.PulsaAcelerador, botones.SueltaAcelerador);
			Tactil(panel.transform.Find("Freno").gameObject, botones.PulsaFreno, botones.SueltaFreno);
		}
		Tactil(Boton(rm.panelControlAnalogico1, "Izquierda"), botones.PulsaIzquierda, botones.SueltaIzquierda);
		Tactil(Boton(rm.panelControlAnalogico1, "Derecha"), botones.PulsaDerecha, botones.SueltaDerecha);
		// The steering slider also gets the touch down and up events, so touching the wheel and
		// letting go reach BotonesControlCoche.
		Tactil(rm.sliderIzq.gameObject, botones.TocaVolante, botones.SueltaVolante);

		// HUD
		rm.panelMenuSuperior = Panel(canvas, "MenuSuperior");
		// The five HUD texts of the top bar.
		foreach (string t in new[] { "Tiempo_txt", "Lap_txt", "Lapcont_txt", "Pos_txt", "PosCont_txt" })
		{
			Texto(rm.panelMenuSuperior, t);
		}
		Nodo(rm.panelMenuSuperior, "Boxes");
		rm.voyAlRevesPanel = Nodo(canvas, "VoyAlReves");
		Texto(rm.voyAlRevesPanel, "Text");
		rm.voyAlReves = rm.voyAlRevesPanel.AddComponent<AudioSource>();
		rm.voyAlReves.clip = Clip("VoyAlReves");
		rm.panelLogros = Nodo(canvas, "Logros");
		ShowAchievement banner = Nodo(rm.panelLogros, "LogroBanner").AddComponent<ShowAchievement>();
		banner.logroSprite = Nodo(banner.gameObject, "Icono").AddComponent<Image>();
		banner.logroTitulo = Texto(banner.gameObject, "Titulo");
		banner.logroDescripcion = Texto(banner.gameObject, "Descripcion");
		banner.logroReward = Texto(banner.gameObject, "Reward");
		// Fifty achievement sprites for each edition, named Logro_MD_0 to Logro_MD_49 and
		// Logro_MB_0 to Logro_MB_49.
		banner.logrosSprites_MD = Sprites("Logro_MD_", 50);
		banner.logrosSprites_MB = Sprites("Logro_MB_", 50);
		banner.logroAnims = banner.gameObject.AddComponent<Animator>();

		// Pause menu
		rm.panelMenuPausa = Nodo(canvas, "MenuPausa");
		foreach (string b in new[] { "Bttn_Music", "Bttn_Sound" })
		{
			// Each of the music and sound buttons has an ON image and an OFF image.
			Nodo(rm.panelMenuPausa, b + "/Image_ON");
			Nodo(rm.panelMenuPausa, b + "/Image_OFF");
		}
		Texto(rm.panelMenuPausa, "Reintentos/Text");
		GameObject alerta = Nodo(rm.panelMenuPausa, "AlertaReintentos");
		Texto(alerta, "Text");
		Texto(alerta, "Aceptar/Text");
		Texto(alerta, "Cancelar/Text");
		// The retry alert and the pause menu start hidden.
		alerta.SetActive(false);
		rm.panelMenuPausa.SetActive(false);

		// Settings windows
		rm.panelConfigCamara = Nodo(canvas, "ConfigCamara");
		foreach (string t in new[] { "ventana/TextTitulo", "RaceLine/Text", "ButtonsTransparency/Text", "ventana/Aceptar/Text", "btnCalidad/txtCalidad", "btnResolution/txtResolution" })
		{
			Texto(rm.panelConfigCamara, t);
		}
		// Nodo reuses an existing node, so these checkboxes go under the RaceLine and
		// ButtonsTransparency nodes the texts above already made.
		foreach (string t in new[] { "RaceLine/CheckOff", "RaceLine/CheckOn", "ButtonsTransparency/CheckOff", "ButtonsTransparency/CheckOn" })
		{
			Nodo(rm.panelConfigCamara, t).AddComponent<Image>();
		}
		// Four camera buttons, Camara_0 to Camara_3.
		rm.cameraButton = Imagenes(rm.panelConfigCamara, "Camara", 4);
		rm.panelConfigCamara.SetActive(false);
		rm.panelConfigControles = Nodo(canvas, "ConfigControles");
		rm.panelConfigControles.AddComponent<ConfiguracionControles>();
		foreach (string t in new[] { "ventana/TextTitulo", "Control_1/Buttons", "Control_4/Buttons", "Control_2/Gyroscope", "Control_3/SteeringWheel", "InvertedControls/Text", "Sensibility/Text", "ShowButtonGas/Text", "ventana/Aceptar/Text" })
		{
			Texto(rm.panelConfigControles, t);
		}
		foreach (string t in new[] { "InvertedControls/CheckOff", "InvertedControls/CheckOn", "ShowButtonGas/CheckOff", "ShowButtonGas/CheckOn" })
		{
			Nodo(rm.panelConfigControles, t).AddComponent<Image>();
		}
		Nodo(rm.panelConfigControles, "Sensibility").AddComponent<Slider>();
		// Five control buttons, Control_0 to Control_4. The standalone window gets its own five
		// under the same names.
		rm.controlButton = Imagenes(rm.panelConfigControles, "Control", 5);
		rm.panelConfigControles.SetActive(false);
		rm.panelConfigControles_Standalone = Nodo(canvas, "ConfigControlesStandalone");
		rm.controlButton_Standalone = Imagenes(rm.panelConfigControles_Standalone, "Control", 5);
		rm.panelConfigControles_Standalone.SetActive(false);

		// End of race
		rm.banderaCuadrosCanvas = Nodo(canvas, "BanderaCuadros");
		rm.finalTorneoCanvas = Nodo(canvas, "FinalTorneo");
		foreach (string t in new[] { "TextPosicion", "TextTiempo", "TextEstrellas", "Button/Text", "TextReto", "TextPremio" })
		{
			// The final-race texts all go under the one Image child of FinalTorneo.
			Texto(rm.finalTorneoCanvas, "Image/" + t);
		}
		Nodo(rm.finalTorneoCanvas, "Image/ImageRecord");
		// Three star images, Estrella1 to Estrella3. They are filled with the single Estrella
		// sprite.
		rm.star = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			rm.star[i] = Nodo(rm.finalTorneoCanvas, "Image/Estrella" + (i + 1));
			rm.star[i].AddComponent<Image>();
		}
		rm.starImage = Arte("Estrella");
		rm.finalHotRace = Nodo(canvas, "FinalHotRace");
		foreach (string t in new[] { "TextPosicion", "TextTiempo", "Button/Text", "TextPremio", "TextReto" })
		{
			Texto(rm.finalHotRace, "Image/" + t);
		}
		rm.miniDriversIcons = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Even indices are win icons and odd ones lose icons. Indices 0 and 1 go in the
			// tournament panel, 2 and 3 in the hot-race panel, so index 2 is
			// FinalHotRace/Image/IconoGana.
			rm.miniDriversIcons[i] = Nodo(i < 2 ? rm.finalTorneoCanvas : rm.finalHotRace, "Image/Icono" + (i % 2 == 0 ? "Gana" : "Pierde"));
		}
		rm.menuBarra = Nodo(canvas, "MenuBarra");
		ActualizaMenuSuperior barra = rm.menuBarra.AddComponent<ActualizaMenuSuperior>();
		barra.textoMonedas = Texto(rm.menuBarra, "Monedas");
		barra.textoEstrellas = Texto(rm.menuBarra, "Estrellas");
		barra.textoPatrocinios = Texto(rm.menuBarra, "Patrocinios");
		rm.canvasLoading = Nodo(canvas, "Loading");
		rm.canvasLoading.SetActive(false);
		rm.finalCanvasTorneo = Nodo(canvas, "FinalTorneoOnline");
		Texto(rm.finalCanvasTorneo, "Image/Titulo");
		Texto(rm.finalCanvasTorneo, "Aceptar/Text");
		Texto(rm.finalCanvasTorneo, "Text");
		rm.finalCanvasTorneo.SetActive(false);

		// Season
		rm.panelRakingGeneralTemporada = Nodo(canvas, "RankingTemporada");
		// Each season table has eight rows (Fila1 to Fila8), one per grid car.
		rm.panelInitPos_PosText = Textos(rm.panelRakingGeneralTemporada, "Pos");
		rm.panelInitPos_NameText = Textos(rm.panelRakingGeneralTemporada, "Nombre");
		rm.panelInitPos_PtsTotalText = Textos(rm.panelRakingGeneralTemporada, "PtsTotal");
		rm.panelRakingGeneralTemporada.SetActive(false);
		rm.panelRakingFinalCarreraTemporada = Nodo(canvas, "RankingCarreraTemporada");
		rm.panelPos_PosText = Textos(rm.panelRakingFinalCarreraTemporada, "Pos");
		rm.panelPos_NameText = Textos(rm.panelRakingFinalCarreraTemporada, "Nombre");
		rm.panelPos_TimeText = Textos(rm.panelRakingFinalCarreraTemporada, "Tiempo");
		rm.panelPos_PtsRaceText = Textos(rm.panelRakingFinalCarreraTemporada, "PtsCarrera");
		rm.panelPos_PtsTotalText = Textos(rm.panelRakingFinalCarreraTemporada, "PtsTotal");
		rm.panelRakingFinalCarreraTemporada.SetActive(false);
		rm.finalTemporada = Nodo(canvas, "FinalTemporada");
		Texto(rm.finalTemporada, "Image/TextFelicidades");
		Texto(rm.finalTemporada, "Image/TextPosicion");
		rm.finalTemporada.SetActive(false);

		// Art and sounds
		rm.powerUpsImg = Sprites("PowerUp_", 7);
		rm.powerUpsImg_MB = Sprites("PowerUp_MB_", 7);
		rm.powerUpsSounds = Clips("PowerUp_", 7);
		rm.powerUpsSounds_MB = Clips("PowerUp_MB_", 7);
		rm.Final_Carrera = Clips("Final_", 4);
		rm.Contador_in = Clip("Contador_in");
		rm.Contador_Start = Clip("Contador_Start");
		// Sixteen 1×1 tyre textures, named Rueda_0 to Rueda_15.
		rm.Ruedas_tipo = new Texture[16];
		for (int i = 0; i < 16; i++)
		{
			rm.Ruedas_tipo[i] = new Texture2D(1, 1) { name = "Rueda_" + i };
		}
	}

	// The car (or bike) prefab: the components and the child paths that carComponent and RaceManager find
	static GameObject Coche()
	{
		GameObject coche = new GameObject("Coche");
		// Every car copy keeps layer 31 from this prefab.
		coche.layer = 31;
		coche.AddComponent<Rigidbody>();
		coche.AddComponent<BoxCollider>();
		CarControl control = coche.AddComponent<CarControl>();
		coche.AddComponent<CarSound>();
		coche.AddComponent<CarVisuals>();
		coche.AddComponent<IRDSCarControllerAI>();
		coche.AddComponent<IRDSCarControllInput>();
		coche.AddComponent<IRDSCarControllInputEdys>();
		coche.AddComponent<CarMain>();
		carComponent car = coche.AddComponent<carComponent>();
		car.mainObject = coche;

		Nodo(coche, "Blob").AddComponent<Projector>();
		car.carBody0 = Nodo(coche, "CollidersBody/Body0");
		car.carBody1 = Nodo(coche, "CollidersBody/Body1");
		car.carBody0.AddComponent<BoxCollider>();
		car.carBody1.AddComponent<BoxCollider>();
		car.carBody1.SetActive(false);
		Nodo(coche, "CollidersBody/Cube/AO");
		// The pilot model lives under a deep MNIBIKER path. The same object is found again below
		// as PilotoMoto.
		Nodo(coche, "Mesh/Body/Collider/MeshFake/Body/MNIBIKER/Pilot").AddComponent<MeshRenderer>().materials = new[] { Mat("Piloto"), Mat("PilotoCasco") };
		GameObject master = Nodo(coche, "Mesh/Body/Coche_MASTER");
		Nodo(master, "Coche_Cuerpo").AddComponent<MeshRenderer>().materials = new[] { Mat("Cuerpo"), Mat("Piloto") };
		Nodo(master, "CASCO").AddComponent<MeshRenderer>().material = Mat("Casco");
		car.aleronTr = Nodo(master, "AleronTrasero");
		car.aleronTr.AddComponent<MeshRenderer>().material = Mat("Aleron");
		car.aleronFr = Nodo(master, "AleronFrontal");
		car.aleronFr.AddComponent<MeshRenderer>().material = Mat("Aleron");
		car.CosMoto = Nodo(coche, "Mesh/Body/Moto");
		car.CosMoto.AddComponent<MeshRenderer>().materials = new[] { Mat("Moto"), Mat("Moto"), Mat("Moto") };
		// Finds the Pilot node made above rather than making a new one. It ends up with both a
		// MeshRenderer and a SkinnedMeshRenderer.
		car.PilotoMoto = coche.transform.Find("Mesh/Body/Collider/MeshFake/Body/MNIBIKER/Pilot").gameObject;
		car.PilotoMoto.AddComponent<SkinnedMeshRenderer>();
		// The kerb sensor (a ray down from the body) and its sparks
		Nodo(coche, "SensorPianos").AddComponent<sensorPianos>();
		Nodo(coche, "Sparks").AddComponent<ParticleSystem>();
		// Rows are FL, FR, RL, RR. The third column names the mesh, and differs only for the rear
		// wheels: row 2 gives Mesh/Wheels/PivotRL/WheelMeshRL/WheelBkL, with its CarWheel at
		// Wheels/WheelRL.
		string[,] ruedas = { { "FL", "FL", "FL" }, { "FR", "FR", "FR" }, { "RL", "RL", "BkL" }, { "RR", "RR", "BkR" } };
		CarWheel[] wheels = new CarWheel[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject rueda = Nodo(coche, "Mesh/Wheels/Pivot" + ruedas[i, 0] + "/WheelMesh" + ruedas[i, 1] + "/Wheel" + ruedas[i, 2]);
			rueda.AddComponent<MeshRenderer>().material = Mat("RUEDA_GOODMINI");
			wheels[i] = Nodo(coche, "Wheels/Wheel" + ruedas[i, 0]).AddComponent<CarWheel>();
		}
		// The wheels array follows the table's row order, so index 0 is the front-left wheel.
		control.WheelFL = wheels[0];
		control.WheelFR = wheels[1];
		control.WheelRL = wheels[2];
		control.WheelRR = wheels[3];

		// Cameras: the player's car turns on the one of GameManager.camaraGuardada
		car.camaraClasica = Nodo(coche, "CameraViews/Camera").AddComponent<Camera>();
		car.camaraMario = Nodo(coche, "CameraViews/Mario").AddComponent<Camera>();
		car.camaraExt = Nodo(coche, "CameraViews/Exterior").AddComponent<Camera>();
		SmoothFollow sigue = car.camaraExt.gameObject.AddComponent<SmoothFollow>();
		sigue.target = coche.transform;
		sigue.MainObj = coche;
		car.Casco = Nodo(coche, "Casco").transform;
		car.Casco.gameObject.AddComponent<MeshRenderer>().material = Mat("Casco");
		car.camaraCasco = Nodo(coche, "Casco/CamaraCasco").AddComponent<Camera>();
		// The classic and Mario cameras start inactive. The exterior and helmet cameras are left
		// active.
		car.camaraClasica.gameObject.SetActive(false);
		car.camaraMario.gameObject.SetActive(false);

		// Sounds
		car.carSoundSource = coche.AddComponent<AudioSource>();
		car.carEngineSource = coche.AddComponent<AudioSource>();
		car.carSkidSource = coche.AddComponent<AudioSource>();
		car.carPowerUp = coche.AddComponent<AudioSource>();
		car.carRecibirPowerUp = coche.AddComponent<AudioSource>();
		CarSound sonido = coche.GetComponent<CarSound>();
		sonido.EngineAudio = car.carEngineSource;
		sonido.SkidAudio = car.carSkidSource;
		car.engineClip = Clip("Motor");
		car.skidClip = Clip("Derrape");
		// Seven pick-up sounds for each edition.
		car.powerClips_MD = Clips("Coger_", 7);
		car.powerClips_MB = Clips("Coger_MB_", 7);
		car.reciboHielo = Clip("ReciboHielo");
		car.reciboNeumatico = Clip("ReciboNeumatico");
		car.reciboApisonadora = Clip("ReciboApisonadora");
		car.reciboBoomerang = Clip("ReciboBoomerang");
		car.entroEnPitLane = Clip("PitLane");

		// Power-ups: the launcher (turned 90°: carComponent turns it by 270° more, to face forward), the effects on the car and the prefabs it throws
		car.Lanzador = Nodo(coche, "PowerUp/Lanzador").transform;
		car.Lanzador.localEulerAngles = new Vector3(0f, 90f, 0f);
		car.aceiteInstancia = Nodo(coche, "PowerUp/Aceite").transform;
		GameObject escudo = Nodo(coche, "PowerUp/Escudo");
		escudo.AddComponent<shieldSpawn>();
		escudo.AddComponent<Animator>();
		car.shieldPref = escudo.transform;
		car.sensor = Nodo(coche, "Sensor");
		car.sensor.AddComponent<BoxCollider>();
		car.sensor.AddComponent<sensor>();
		// Each name must match a public instance field of carComponent. GetField returns null for
		// any other name, and SetValue then throws. Each effect starts hidden.
		foreach (string efecto in new[] { "turboPart", "aturdido", "chamuscado", "trailsMantequilla", "electricidad", "reparaciones" })
		{
			GameObject e = Nodo(coche, "Efectos/" + efecto);
			e.SetActive(false);
			typeof(carComponent).GetField(efecto).SetValue(car, e);
		}
		car.aceitePref = Prefab("Aceite", typeof(AceitePowerUp));
		car.mantequilla = Prefab("Mantequilla", typeof(AceitePowerUp));
		car.cubitoHielo = Prefab("CubitoHielo", typeof(HieloPowerUp));
		car.neumaticoPref = Prefab("Neumatico", typeof(tire));
		// The tyre prefab's tire component points back at the tyre prefab itself.
		car.neumaticoPref.GetComponent<tire>().neumatico = car.neumaticoPref;
		car.ApisonadoraPref = Prefab("Apisonadora", typeof(ApisonadoraPowerUp));
		car.ApisonadoraPrefTrans = Prefab("ApisonadoraTrans", typeof(ApisonadoraPowerUp));
		car.ApisonadoraPref.AddComponent<Animation>();
		car.ApisonadoraPrefTrans.AddComponent<Animation>();
		GameObject boomerang = new GameObject("Boomerang");
		boomerang.AddComponent<Boomerang>();
		// Nodo looks only at direct children, so this makes a child "Boomerang" under the root of
		// the same name. That child carries the mesh, collider and RotaBoomerang.
		GameObject rota = Nodo(boomerang, "Boomerang");
		GameObject plumas = new GameObject("Plumas");
		plumas.AddComponent<DestroyThisTimed>();
		// The feathers prefab is made into an asset before RotaBoomerang takes it.
		rota.AddComponent<RotaBoomerang>().plumas = Engine.MakeAsset(plumas);
		rota.AddComponent<MeshRenderer>();
		rota.AddComponent<BoxCollider>();
		car.Boomerang = Engine.MakeAsset(boomerang);
		// The respawn prefab: a body plus ragdoll and swimming pilot models, each with its own
		// Rigidbody.
		GameObject ragdoll = new GameObject("MotoRespawn");
		ragdoll.AddComponent<Rigidbody>();
		ragdoll.AddComponent<ragdollForce>();
		ragdoll.AddComponent<MeshRenderer>().materials = new[] { Mat("Moto"), Mat("Moto"), Mat("Moto") };
		Nodo(ragdoll, "MINIBIKER_RAGDOLL/+Pelvis").AddComponent<Rigidbody>();
		Nodo(ragdoll, "MINIBIKER_RAGDOLL/Pilot").AddComponent<MeshRenderer>().materials = new[] { Mat("Piloto"), Mat("PilotoCasco") };
		Nodo(ragdoll, "MINIBIKER_RAGDOLL/+Pelvis/+Spine1/+Spine2/+Ribcage/+Neck/+Head/CABEZA").AddComponent<MeshRenderer>().material = Mat("Cabeza");
		Nodo(ragdoll, "MINIBIKER_SWIM").AddComponent<Rigidbody>();
		Nodo(ragdoll, "MINIBIKER_SWIM/SWIM/Pilot").AddComponent<MeshRenderer>().materials = new[] { Mat("Piloto"), Mat("PilotoCasco") };
		car.motoRespawn = Engine.MakeAsset(ragdoll);
		return coche;
	}

	// A power-up box (tag "PowerUp"): a car entering its trigger takes a power-up
	static void CajaPowerUp(GameObject caja)
	{
		caja.tag = "PowerUp";
		powUpCube cubo = caja.AddComponent<powUpCube>();
		cubo.powUpCollider = caja.AddComponent<BoxCollider>();
		cubo.frame = Nodo(caja, "Marco").transform;
		cubo.questionMark = Nodo(caja, "Interrogante").transform;
		cubo.shadow = Nodo(caja, "Sombra").transform;
		foreach (Transform t in new[] { cubo.frame, cubo.questionMark, cubo.shadow })
		{
			t.gameObject.AddComponent<MeshRenderer>();
		}
		cubo.esferaPow = Nodo(caja, "Esfera").transform;
		cubo.glowFx = caja.AddComponent<ParticleSystem>();
		caja.AddComponent<AudioSource>();
		cubo.powCogido = caja.AddComponent<AudioSource>();
		cubo.powCogido.clip = Clip("CajaCogida");
		// Seven power-up sounds per box, Pw_0 to Pw_6.
		cubo.PwSounds = Clips("Pw_", 7);
	}

	// A thrown or dropped power-up: its script, a collider and a blank mesh
	static GameObject Prefab(string nombre, Type script)
	{
		// Every thrown or dropped power-up gets the same kit: its script, a BoxCollider, a
		// Rigidbody and a material named after it.
		GameObject go = new GameObject(nombre);
		go.AddComponent(script);
		go.AddComponent<BoxCollider>();
		go.AddComponent<Rigidbody>();
		go.AddComponent<MeshRenderer>().material = Mat(nombre);
		return Engine.MakeAsset(go);
	}

	// Eight rows of a ranking table
	static Text[] Textos(GameObject padre, string columna)
	{
		// Row paths are FilaN/column, with N from 1 to 8. Texto then adds a Text to each.
		Text[] textos = new Text[8];
		for (int i = 0; i < 8; i++)
		{
			textos[i] = Texto(padre, "Fila" + (i + 1) + "/" + columna);
		}
		return textos;
	}

	/// <summary>
	/// Names count from 0: n=4 with "Camara" gives Camara_0 to Camara_3.
	/// </summary>
	static Image[] Imagenes(GameObject padre, string nombre, int n)
	{
		Image[] imagenes = new Image[n];
		for (int i = 0; i < n; i++)
		{
			imagenes[i] = Nodo(padre, nombre + "_" + i).AddComponent<Image>();
		}
		return imagenes;
	}

	/// <summary>
	/// The panel gets a CanvasGroup.
	/// </summary>
	static GameObject Panel(GameObject padre, string ruta)
	{
		GameObject panel = Nodo(padre, ruta);
		panel.AddComponent<RectTransform>();
		panel.AddComponent<CanvasGroup>();
		return panel;
	}

	/// <summary>
	/// Every button gets an Image.
	/// </summary>
	static GameObject Boton(GameObject padre, string ruta)
	{
		GameObject boton = Nodo(padre, ruta);
		boton.AddComponent<RectTransform>();
		boton.AddComponent<Image>();
		return boton;
	}

	/// <summary>
	/// Pointer down calls pulsa and pointer up calls suelta. Together they act as a
	/// hold-and-release control.
	/// </summary>
	static void Tactil(GameObject boton, Action<BaseEventData> pulsa, Action<BaseEventData> suelta)
	{
		EventTrigger trigger = boton.AddComponent<EventTrigger>();
		EventTrigger.Entry down = new EventTrigger.Entry { eventID = EventTriggerType.PointerDown };
		down.callback.AddListener(pulsa);
		EventTrigger.Entry up = new EventTrigger.Entry { eventID = EventTriggerType.PointerUp };
		up.callback.AddListener(suelta);
		trigger.triggers.Add(down);
		trigger.triggers.Add(up);
	}

	static Material Mat(string nombre)
	{
		// Every material uses the "Diffuse" shader and takes the given name.
		return new Material(Shader.Find("Diffuse")) { name = nombre };
	}

	/// <summary>
	/// Names count from 0: prefix "Final_" with n=4 gives Final_0 to Final_3.
	/// </summary>
	static AudioClip[] Clips(string prefijo, int n)
	{
		AudioClip[] clips = new AudioClip[n];
		for (int i = 0; i < n; i++)
		{
			clips[i] = Clip(prefijo + i);
		}
		return clips;
	}

	/// <summary>
	/// Names count from 0, as in Clips; each entry is a named placeholder from Escena.Arte.
	/// </summary>
	static Sprite[] Sprites(string prefijo, int n)
	{
		Sprite[] sprites = new Sprite[n];
		for (int i = 0; i < n; i++)
		{
			sprites[i] = Arte(prefijo + i);
		}
		return sprites;
	}
}
