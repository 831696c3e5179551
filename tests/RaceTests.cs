/*
 * Drives race levels end to end through the Juego harness: each test resets the game, reaches the
 * menu, sets up a race, then steps frames and simulated input and checks scene objects, static
 * GameManager fields and PlayerPrefs. The helpers run in a fixed order. Carrera or Ruta set up the
 * level through Carga, Salida gets past the intro tap and the lights, and Meta waits for the
 * player's car to finish. Carga shortens the track and clears Debug.history once the level has run
 * a frame. Tests share static game state, so each one starts from Juego.Nuevo.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Juego;

// RaceManager's jobs, each through a race level as the host builds it, reached from scene 0 and the menu.
public class RaceTests
{
	/// <summary>
	/// Carrera loads this level, and so does the season test for both of its stages. The retry
	/// check compares Application.loadedLevelName against it.
	/// </summary>
	const string Nivel = "01_Melbourne_MB";

	// Scene 0 with the tutorials done, the menu, then the race level (one lap on a short track)
	static RaceManager Carrera(GameManager.Tipos_Carrera tipo, bool rapido = false, string servidor = null)
	{
		// The Online test passes Juego.Servidor here and every other caller passes null.
		Juego.Nuevo(servidor);
		Juego.AlMenu();
		// The race type is set after AlMenu and before Carga, so it is in place when the level
		// loads.
		GameManager.Tipo_carrera_actual = tipo;
		Carga(Nivel, rapido);
		// The lap count is forced after loading; together with the 100-unit track from Carga this
		// keeps Meta's wait short.
		Object.FindObjectOfType<IRDSStatistics>().totalLaps = 1;
		// This is the static manager of the current level; a retry replaces it, as the pause test
		// checks with NotSame.
		return RaceManager.RaceManagerScript;
	}

	// The level the player loads, on a short track
	static void Carga(string nivel, bool rapido)
	{
		Application.LoadLevel(nivel);
		// One frame lets the new level's objects exist before the FindObjectOfType below.
		Juego.Frames(1);
		Debug.history.Clear();
		Object.FindObjectOfType<IRDSStatistics>().trackLength = 100f;
		if (rapido)
		{
			GameManager.Coche_Seleccionado = GameManager.TodosCochesDeEsteBinario.Last();
		}
	}

	// Scene 0 with the tutorials done, the menu, its button (the scene it goes to), then the level
	static void Ruta(System.Action boton, string nivel)
	{
		// Ruta sets no race type of its own: the button callback decides it, and the championship
		// test asserts Normal afterwards.
		Juego.Nuevo();
		Juego.AlMenu();
		boton();
		// One frame lets the button act before Carga replaces the scene with nivel; the car is
		// always the fast one.
		Juego.Frames(1);
		Carga(nivel, true);
	}

	// Tap to skip the intro, then the four seconds of traffic lights
	static void Salida()
	{
		// The tap is held for exactly one frame, as a real press-and-release would be.
		Juego.Frames(2);
		Input.SetMouseButton(0, true);
		Juego.Frames(1);
		Input.SetMouseButton(0, false);
		Juego.Frames(200);
	}

	/// <summary>
	/// Waits at most 3000 frames for the player's car to report the race's end, then two more
	/// frames for the end panels to appear. It does not fail on timeout; the asserts that follow
	/// do.
	/// </summary>
	static void Meta()
	{
		for (int i = 0; i < 3000 && !IRDSStatistics.GetCurrentCar().GetEndRace(); i++)
		{
			Juego.Frames(1);
		}
		Juego.Frames(2);
	}

	[Fact]
	public void Salida_TapSemaforoYVerde()
	{
		// Each car's speed stat a level above its power stat
		Juego.Nuevo();
		Juego.AlMenu();
		// Every car's speed stat is set one above its power stat before the level loads, so the
		// assert below can check both stats reach the AI car.
		GameManager.TodosCochesDeEsteBinario.ForEach(c => c.velocidad = c.potencia + 1);
		Carga(Nivel, false);
		Juego.Frames(2);
		// An AI car's top speed (25 + 1.5 a level) comes from its speed stat, its power peak (4 + 0.5 a level) from its power
		CarControl ia = Object.FindObjectOfType<IRDSStatistics>().GetAllDrivers().First(d => d != IRDSStatistics.GetCurrentCar()).GetComponent<CarControl>();
		// Both formulas are inverted into levels. Example: power 2 gives a peak of 5 and speed 3
		// gives a top speed of 29.5; (5-4)/0.5+1 = 3 and (29.5-25)/1.5 = 3, compared to three
		// decimals.
		Assert.Equal((ia.motorPerformancePeak - 4f) / 0.5f + 1f, (ia.maxSpeed - 25f) / 1.5f, 3);
		// GO is still false before the tap.
		Assert.False(IRDSStatistics.GO);
		Input.SetMouseButton(0, true);
		Juego.Frames(1);
		Input.SetMouseButton(0, false);
		Juego.Frames(60);
		// Sixty frames after the tap the intro camera is off and the first light is on, but GO is
		// still false.
		Assert.False(Activo("Camera_Wow"));
		Assert.True(Activo("Semaforo/semaforo/Semaforo_1"));
		Assert.False(IRDSStatistics.GO);
		Juego.Frames(150);
		// After 150 more frames the race has started: the top menu shows and the InGame music
		// plays.
		Assert.True(IRDSStatistics.GO);
		Assert.True(Activo("Logica_Juego/Canvas/MenuSuperior"));
		Assert.Equal("InGame", AudioManager.AudioM.musica.clip.name);
		Assert.True(AudioManager.AudioM.musica.isPlaying);
		Assert.Equal("", Errores());
	}

	[Fact]
	public void Hud_TiempoVueltaPosicionDireccionYSentidoContrario()
	{
		Carrera(GameManager.Tipos_Carrera.Normal);
		Salida();
		// Thirty frames of racing move the timer off 0:00.00.
		Juego.Frames(30);
		Assert.NotEqual("0:00.00", Texto("Logica_Juego/Canvas/MenuSuperior/Tiempo_txt"));
		// Carrera's single lap gives 1/1; the position may be anything from 1 to 8 out of 8.
		Assert.Equal("1/1", Texto("Logica_Juego/Canvas/MenuSuperior/Lapcont_txt"));
		Assert.Matches("^[1-8]/8$", Texto("Logica_Juego/Canvas/MenuSuperior/PosCont_txt"));
		CarControl coche = IRDSStatistics.GetCurrentCar().GetComponent<CarControl>();

		// The left button alone gives full left steer, -1.
		GameManager.estoyPulsandoIzquierda = true;
		Juego.Frames(2);
		Assert.True(CarManager.CarManagerScript.izquierda);
		Assert.Equal(-1f, coche.steerInput);
		GameManager.estoyPulsandoIzquierda = false;
		// The left button is released first so only the wheel slider steers, and 0.5 on the slider
		// gives a steer input of 0.5.
		GameManager.estoyTocandoVolante = true;
		RaceManager.RaceManagerScript.sliderIzq.value = 0.5f;
		Juego.Frames(2);
		Assert.Equal(0.5f, coche.steerInput);

		GameManager.estoyPulsandoFreno = true;
		// Holding the brake for 400 frames makes the car's speed negative and shows the wrong-way
		// sign.
		Juego.Frames(400);
		Assert.True(coche.velocidad < 0f);
		Assert.True(Activo("Logica_Juego/Canvas/VoyAlReves"));
		Assert.Equal("", Errores());
	}

	[Fact]
	public void Pausa_TiempoMusicaSonidoReintentoYAbandono()
	{
		RaceManager rm = Carrera(GameManager.Tipos_Carrera.Normal);
		Salida();
		// pauseGame toggles. This call stops time and shows MenuPausa; the next call restores
		// GameManager.Escala_tiempo.
		rm.pauseGame();
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Activo("Logica_Juego/Canvas/MenuPausa"));
		// Music and sound are toggled while paused; the OFF values saved in PlayerPrefs are
		// checked after resuming.
		rm.musicOnOFF();
		rm.soundONOFF();
		Assert.False(GameManager.Musica_Status);
		Assert.True(Activo("Logica_Juego/Canvas/MenuPausa/Bttn_Sound/Image_OFF"));
		rm.pauseGame();
		Assert.Equal(GameManager.Escala_tiempo, Time.timeScale);
		Assert.Equal("OFF", PlayerPrefs.GetString("Music"));
		Assert.Equal("OFF", PlayerPrefs.GetString("Sound"));

		// With sponsorship a retry spends a credit; with none left the alert offers a new one
		GameManager.juegoConPatrocinio = true;
		// Starting with no retries and one sponsorship credit, retry opens the alert and cancel
		// closes it. Accept spends the credit (patrocinios 1 to 0) and sets Reintentos to 2.
		GameManager.Reintentos = 0;
		GameManager.patrocinios = 1;
		rm.pauseGame();
		rm.retry();
		Assert.True(Activo("Logica_Juego/Canvas/MenuPausa/AlertaReintentos"));
		rm.Btn_reintentos_cancelar();
		Assert.False(Activo("Logica_Juego/Canvas/MenuPausa/AlertaReintentos"));
		rm.Btn_reintentos_aceptar();
		Assert.Equal(0, GameManager.patrocinios);
		Assert.Equal(2, GameManager.Reintentos);
		// After one frame the same level has reloaded with a new RaceManager.
		Juego.Frames(1);
		Assert.NotSame(rm, RaceManager.RaceManagerScript);
		Assert.Equal(Nivel, Application.loadedLevelName);

		// The new manager's exit shows the AlertEventos panel, and its button 1 leads to TORNEO.
		RaceManager.RaceManagerScript.exit();
		Assert.True(Activo("AlertEventos/Panel"));
		Program.Send("AlertEventos", "Boton", "1");
		Juego.Frames(1);
		Assert.Equal("TORNEO", Application.loadedLevelName);
		Assert.Equal("", Errores());
	}

	[Fact]
	public void Ajustes_CamaraCalidadControlesYSensibilidad()
	{
		RaceManager rm = Carrera(GameManager.Tipos_Carrera.Normal);
		Salida();
		rm.pauseGame();
		// CAMARA swaps the pause menu for the camera settings.
		rm.AbrirVentanaConfiguracion("CAMARA");
		Assert.True(Activo("Logica_Juego/Canvas/ConfigCamara"));
		Assert.False(Activo("Logica_Juego/Canvas/MenuPausa"));
		string calidad = Texto("Logica_Juego/Canvas/ConfigCamara/btnCalidad/txtCalidad");
		rm.CambioCalidad();
		Assert.NotEqual(calidad, Texto("Logica_Juego/Canvas/ConfigCamara/btnCalidad/txtCalidad"));
		rm.CambioResolucion();
		// Camera 2 is picked, then CambioRaceLine, sent as a message, turns the race line check
		// off.
		rm.DevuelveNumCamera(2);
		Assert.True(Engine.FindAny("Logica_Juego/Canvas/ConfigCamara/RaceLine/CheckOn").GetComponent<Image>().enabled);
		Program.Send("Logica_Juego/RaceManager", "CambioRaceLine", null);
		Assert.False(Engine.FindAny("Logica_Juego/Canvas/ConfigCamara/RaceLine/CheckOn").GetComponent<Image>().enabled);
		rm.CloseCamara();
		Assert.Equal(0, PlayerPrefs.GetInt("ShowRaceLine"));
		Assert.False(Activo("Logica_Juego/Trazada"));
		Assert.Equal(2, PlayerPrefs.GetInt("toggleCamera"));
		Assert.True(IRDSStatistics.GetCurrentCar().GetComponent<carComponent>().camaraExt.enabled);
		Assert.True(Activo("Logica_Juego/Canvas/MenuPausa"));

		rm.AbrirVentanaConfiguracion("CONFIG");
		// The sensitivity slider is set before control type 2 is picked, and picking type 2 hides
		// the inverted-controls option.
		Engine.FindAny("Logica_Juego/Canvas/ConfigControles/Sensibility").GetComponent<Slider>().value = 0.5f;
		rm.DevuelveNumControl(2);
		Assert.False(Activo("Logica_Juego/Canvas/ConfigControles/InvertedControls"));
		Program.Send("Logica_Juego/Canvas/ConfigControles", "CambioShowButtonGas", null);
		Assert.True(Engine.FindAny("Logica_Juego/Canvas/ConfigControles/ShowButtonGas/CheckOn").GetComponent<Image>().enabled);
		// CloseConfiguration saves the gas button, the control type and the sensitivity, then
		// hides the panel.
		rm.CloseConfiguration();
		Assert.Equal(1, PlayerPrefs.GetInt("ShowButtonGas"));
		Assert.Equal(2, PlayerPrefs.GetInt("controltype"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("Sensibility"));
		Assert.False(Activo("Logica_Juego/Canvas/ConfigControles"));
		// Resuming with control type 2 shows the ControlVolante control.
		rm.pauseGame();
		Assert.True(Activo("Logica_Juego/Canvas/ControlVolante"));
		Assert.Equal("", Errores());
	}

	[Fact]
	public void Fin_NormalGanadaConEstrellasPremioRecordYLogro()
	{
		RaceManager rm = Carrera(GameManager.Tipos_Carrera.Normal, true);
		Salida();
		Meta();
		Assert.True(Activo("Logica_Juego/Canvas/FinalTorneo"));
		// The position text holds 1 between markup tags, and a record image and the achievement
		// banner animation are shown.
		Assert.Contains(">1<", Texto("Logica_Juego/Canvas/FinalTorneo/Image/TextPosicion"));
		Assert.True(Activo("Logica_Juego/Canvas/FinalTorneo/Image/ImageRecord"));
		Assert.Equal("LogroCanvas_IN", Engine.FindAny("Logica_Juego/Canvas/Logros/LogroBanner").GetComponent<Animator>().state);
		Assert.StartsWith("3,", PlayerPrefs.GetString("Campeonato_1"));
		// The stars need time to appear; after 600 frames the third one shows the Estrella sprite.
		Juego.Frames(600);
		Assert.Equal("Estrella", rm.star[2].GetComponent<Image>().sprite.name);
		// Continuing loads TORNEO with at least 3000 coins saved.
		rm.llamaA_FinCarrera();
		Juego.Frames(1);
		Assert.Equal("TORNEO", Application.loadedLevelName);
		Assert.True(PlayerPrefs.GetInt("Monedas") >= 3000);
		Assert.Equal("", Errores());
	}

	// Continue pressed at once, or once the three stars have shown: each new star counts once
	[Theory]
	[InlineData(0)]
	[InlineData(400)]
	public void Fin_ContinuarConOSinLasEstrellas_LasGuardaUnaVez(int espera)
	{
		Carrera(GameManager.Tipos_Carrera.Normal, true);
		Salida();
		Meta();
		// A wait of 0 continues before the star display; 400 frames continues after it. Both must
		// save 3 stars, not 6.
		Juego.Frames(espera);
		RaceManager.RaceManagerScript.llamaA_FinCarrera();
		Assert.Equal(3, PlayerPrefs.GetInt("Estrellas"));
	}

	[Fact]
	public void Campeonato_LaCarreraDelNivelConSusVueltasYSuPremio()
	{
		// The bikes' GiraAsiatica (championship 2), level 1: circuit 4, two laps, 4000 to the winner
		Ruta(() => MenuEntrada.MenuEntradaScript.BotonesEntrada("CAMPEONATOS"), "04_Sakhir_MB");
		// The championship button leaves the type Normal. Ruta does not force one lap, so the two
		// laps come from the level's own setup.
		Assert.Equal(GameManager.Tipos_Carrera.Normal, GameManager.Tipo_carrera_actual);
		Assert.Equal(2, IRDSStatistics.GetTotalLaps());
		Salida();
		Meta();
		Assert.True(Activo("Logica_Juego/Canvas/FinalTorneo"));
		// The winner's panel shows the $4000 prize, and Campeonato_2 is saved starting with 3.
		Assert.Contains("$4000", Texto("Logica_Juego/Canvas/FinalTorneo/Image/TextPremio"));
		Assert.StartsWith("3,", PlayerPrefs.GetString("Campeonato_2"));
		Assert.Equal("", Errores());
	}

	[Fact]
	public void HotRace_ElJugadorEntraEnLaParrillaDelMenu()
	{
		// The bikes' first hot race: four cars and three laps on circuit 3
		Ruta(() =>
		{
			MenuEntrada.MenuEntradaScript.HotRace();
			MenuEntrada.MenuEntradaScript.GoHotRace();
		}, "03_Shanghai_MB");
		Salida();
		// Four grid cars plus the player make 5 drivers.
		Assert.Equal(5, Object.FindObjectOfType<IRDSStatistics>().GetAllDrivers().Length);
		Assert.Equal("1/3", Texto("Logica_Juego/Canvas/MenuSuperior/Lapcont_txt"));
		Assert.Equal("", Errores());
	}

	[Fact]
	public void Temporada_CadaEtapaEnSuHueco()
	{
		// A new season's first two stages, each won: the second from the level map the first goes back to
		Ruta(() => MenuEntrada.MenuEntradaScript.entraEnDificultadTemporada(0), Nivel);
		// Stage 1 is loaded by Ruta; stage 2 starts from the TORNEO map, which the first stage
		// returns to, and reloads the level.
		foreach (int etapa in new[] { 1, 2 })
		{
			if (etapa == 2)
			{
				Assert.Equal("TORNEO", Application.loadedLevelName);
				Carga(Nivel, true);
			}
			Salida();
			Meta();
			// Each stage is won and closed through FinDeCadaNivelDeTemporada, then given 100
			// frames to go back.
			RaceManager.RaceManagerScript.FinDeCadaNivelDeTemporada();
			Juego.Frames(100);
		}
		// Split with a count of 4 leaves everything after the third comma in element 3, and that
		// remainder must start with 1,25,.
		Assert.StartsWith("1,25,", PlayerPrefs.GetString("Temporada").Split(',', 4)[3]);
		// After two stages the next season level is 3.
		Assert.Equal(3, PlayerPrefs.GetInt("NivelTemporada"));
		Assert.Equal("", Errores());
	}

	[Fact]
	public void Fin_HotRaceGanadaDaElPremio()
	{
		Carrera(GameManager.Tipos_Carrera.HotRace, true);
		// Coins are read before the race so the win can be checked as exactly premioHotRace more.
		int monedas = GameManager.monedas;
		Salida();
		Meta();
		Assert.True(Activo("Logica_Juego/Canvas/FinalHotRace"));
		Assert.Equal(monedas + GameManager.premioHotRace, GameManager.monedas);
		Assert.Equal(0, PlayerPrefs.GetInt("PuedoJugarHotRace"));
		// After a hot race, continuing goes to Entrada rather than TORNEO.
		RaceManager.RaceManagerScript.llamaA_FinCarrera();
		Juego.Frames(1);
		Assert.Equal("Entrada", Application.loadedLevelName);
		Assert.Equal("", Errores());
	}

	[Fact]
	public void Fin_OnlineMuestraElPuestoDelServidor()
	{
		// This online race uses the server directory and the normal car, and gets two extra frames
		// after Meta for the online result.
		Carrera(GameManager.Tipos_Carrera.Online, false, Juego.Servidor);
		Salida();
		Meta();
		Juego.Frames(2);
		Assert.True(Activo("Logica_Juego/Canvas/FinalTorneoOnline"));
		// The tournament position 12 and percentage 87 are stored in TorneoOnline, and the panel
		// text shows the 12.
		Assert.Equal(12, TorneoOnline.nuestraPosicionEnElTorneo);
		Assert.Equal(87, TorneoOnline.nuestroPorcentajeEnElTorneo);
		Assert.Contains("12", Texto("Logica_Juego/Canvas/FinalTorneoOnline/Text"));
		Assert.Equal("", Errores());
	}

	[Fact]
	public void Temporada_PuntosPorLlegadaRankingYFinDeTemporada()
	{
		Carrera(GameManager.Tipos_Carrera.Temporada, true);
		Salida();
		Meta();
		// 3000 frames let the race ranking panel come up.
		Juego.Frames(3000);
		Assert.True(Activo("Logica_Juego/Canvas/RankingCarreraTemporada"));
		Assert.Equal(8, GameManager.cochesTemporada.Count);
		CocheTemporadaStats yo = GameManager.cochesTemporada.First(c => c.nombreEquipo == "You!");
		Assert.Equal(25, yo.puntosClasificatoria);
		Assert.Equal("You!", Texto("Logica_Juego/Canvas/RankingCarreraTemporada/Fila1/Nombre"));
		// Across the eight season cars, the race points are exactly 25, 18, 15, 12, 10, 8, 6 and
		// 4, once each.
		Assert.Equal(new[] { 25, 18, 15, 12, 10, 8, 6, 4 }, GameManager.cochesTemporada.Select(c => c.puntosCarrera).OrderByDescending(p => p));

		// The last stage of the season: the general ranking, then the final panel and its prize
		GameManager.nivelTemporada = LoadParameters.numStages;
		GameManager.monedasAGanar = 5000;
		int monedas = GameManager.monedas;
		RaceManager.RaceManagerScript.FinDeCadaNivelDeTemporada();
		Juego.Frames(200);
		Assert.True(Activo("Logica_Juego/Canvas/RankingTemporada"));
		Assert.Equal("You!", Texto("Logica_Juego/Canvas/RankingTemporada/Fila1/Nombre"));
		// Closing the general ranking saves the player's class line, opens FinalTemporada, pays
		// 5000 and marks the season as finished.
		RaceManager.RaceManagerScript.cerrarCanvasTemporadaInit(Engine.FindAny("Logica_Juego/Canvas/RankingTemporada"));
		Assert.StartsWith("Player,1,", PlayerPrefs.GetString("CocheTemporadaClase"));
		Assert.True(Activo("Logica_Juego/Canvas/FinalTemporada"));
		Assert.Equal(monedas + 5000, GameManager.monedas);
		Assert.Equal(1, PlayerPrefs.GetInt("TemporadaAcabada"));
		Assert.Equal("", Errores());
	}

	[Fact]
	public void Tutoriales_CadaCarreraPasaAlSiguiente()
	{
		Juego.Nuevo();
		// One lap is set before Init loads, and the test waits up to 600 frames for the
		// GameManager scene, where the first tutorial starts.
		GameManager.vueltas = 1;
		Application.LoadLevel("Init");
		for (int i = 0; i < 600 && Application.loadedLevelName != "GameManager"; i++)
		{
			Juego.Frames(1);
		}
		Assert.Equal(GameManager.Tipos_Carrera.Tuto1, GameManager.Tipo_carrera_actual);
		foreach (int tutorial in new[] { 1, 2, 3 })
		{
			// The track is shortened on every pass, because each tutorial runs in a freshly loaded
			// level.
			Object.FindObjectOfType<IRDSStatistics>().trackLength = 100f;
			Juego.Frames(450);
			Meta();
			Assert.True(Activo("Logica_Juego/Canvas/Tutoriales/PanelFinal"));
			// A click on the final panel saves the tutorial's number (1, 2, 3) and moves to the
			// next tutorial; after the third comes Entrada.
			Program.Press("mouse0");
			Juego.Frames(1);
			Assert.Equal(tutorial, PlayerPrefs.GetInt("Tutorial"));
		}
		Assert.Equal("Entrada", Application.loadedLevelName);
		Assert.True(GameManager.tutorialAcabado);
		Assert.Equal("", Errores());
	}

	[Fact]
	public void Tutorial_SalirLoDaPorAcabado()
	{
		Juego.Nuevo();
		Application.LoadLevel("Init");
		for (int i = 0; i < 600 && Application.loadedLevelName != "GameManager"; i++)
		{
			Juego.Frames(1);
		}
		Juego.Frames(2);
		// Leaving the first tutorial through exit and the alert's button 1 goes to Entrada, saves
		// Tutorial as 3 and sets the Normal race type.
		RaceManager.RaceManagerScript.exit();
		Program.Send("AlertEventos", "Boton", "1");
		Juego.Frames(1);
		Assert.Equal("Entrada", Application.loadedLevelName);
		Assert.Equal(3, PlayerPrefs.GetInt("Tutorial"));
		Assert.Equal(GameManager.Tipos_Carrera.Normal, GameManager.Tipo_carrera_actual);
		Assert.Equal("", Errores());
	}
}
