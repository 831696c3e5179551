/*
 * Drives the main menu end to end through the test harness. Each test resets the game with
 * Juego.Nuevo, optionally pointing it at a folder of server answer files, then seeds PlayerPrefs
 * or statics, boots to "Entrada" with Arranca, and presses menu handlers by name through
 * Program.Send. Every press is followed by a frame so the scripts react, and the assertions read
 * back scene names, UI text and activity, GameManager statics and PlayerPrefs. Seeding has to
 * happen after Nuevo and before Arranca so the menu's start sees it, and tests that need server
 * data call EsperaJson before pressing anything.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Juego;

// The main menu (scene "Entrada"), booted through scene 0 as the host does, its buttons pressed with SendMessage.
public class MenuTests
{
	/// <summary>
	/// Path of the menu object: the receiver in Pulsa, and the object checked for being shown or
	/// hidden when other canvases open and close.
	/// </summary>
	const string Menu = "MenuEntrada";

	// Scene 0 with the tutorial done: StartGame routes to "Entrada" and the menu starts
	static MenuEntrada Arranca()
	{
		// AlMenu gives up after 600 frames, so the next assertion is what fails the test if scene
		// "Entrada" never loaded.
		Juego.AlMenu();
		Assert.Equal("Entrada", Application.loadedLevelName);
		// The static instance the menu registers; most callers ignore it.
		return MenuEntrada.MenuEntradaScript;
	}

	// Past StartGame's server step (4 s) and a second more, so the language refresh has run
	static void EsperaJson()
	{
		Juego.Frames(330);
		// Fails the test when the server step never completed, for instance when Nuevo was given
		// no server folder.
		Assert.True(StartGame.jsonCargadoEnStartGame);
	}

	/// <summary>
	/// Yields the alert text only while its panel is active, so null means no alert is showing.
	/// Expected texts come from IdiomaManager keys, so they follow the current language.
	/// </summary>
	static string Alerta()
	{
		return Activo("AlertEventos/Panel") ? Texto("AlertEventos/Panel/Texto") : null;
	}

	static void Boton(int n)
	{
		// Presses alert button n, passing the number as a string. In these tests 2 dismisses or
		// picks the second choice and 1 confirms, and the frame after it lets any scene change
		// begin.
		Program.Send("AlertEventos", "Boton", n.ToString());
		Juego.Frames(1);
	}

	static void Pulsa(string metodo, string arg = null)
	{
		// Calls the named menu method with an optional string argument, then runs one frame.
		Program.Send(Menu, metodo, arg);
		Juego.Frames(1);
	}

	[Fact]
	public void Arranque_MuestraLogoDiarioDificultadEstrellasYHotRace()
	{
		Juego.Nuevo();
		PlayerPrefs.SetInt("logroDailyCompletado", 1);
		PlayerPrefs.SetInt("DificultadTemporada", 1);
		PlayerPrefs.SetInt("NivelTemporada", 5);
		// The menu derives the "5/54" stars and the progress of 5 on achievement 0 from these
		// seeded keys.
		PlayerPrefs.SetString("Campeonato_1", "3,61.5,2,64.2,0,0");
		Arranca();
		// Seventy frames give the hot race clock and the counters time to fill in their texts.
		Juego.Frames(70);

		Assert.Equal("Menu", AudioManager.AudioM.musica.clip.name);
		Assert.True(Activo("MenuEntrada/Background/Title/logo_MB"));
		Assert.False(Activo("MenuEntrada/Background/Title/logo_MD"));
		Assert.Equal("daily_OK", Engine.FindAny("MenuEntrada/Background/Daily_AND/Icono").GetComponent<Image>().sprite.name);
		// Season difficulty 1 yields 10000 coins; difficulty 0 yields 5000 (see the season test
		// below).
		Assert.Equal(10000, GameManager.monedasAGanar);
		Assert.Equal("Championships", Texto("MenuEntrada/Background/Campeonatos/Text"));
		// NivelTemporada 5 in MiniBikers mode shows "Race 5/18"; the MiniDrivers test shows 21
		// races.
		Assert.Equal("Race 5/18", Texto("MenuEntrada/Background/Temporada/Carrera"));
		Assert.Equal("5/54", Texto("MenuEntrada/Background/Campeonatos/Stars"));
		Assert.Equal(5, StartGame.leeProgresoDelLogro(0));
		Assert.True(Activo("MenuEntrada/Background/HotRaceMAC&ANDROID"));
		Assert.Equal("Time to end:", Texto("MenuEntrada/Background/HotRaceMAC&ANDROID/Text"));
		Assert.Equal("Google Play Games", Texto("MenuEntrada/Background/GooglePlay/User"));
		Assert.False(Activo("CanvasDificultadTemporada"));
		Assert.Empty(Errores());
	}

	[Fact]
	public void Campeonatos_CargaLaEscenaDeCampeonatos()
	{
		Juego.Nuevo();
		Arranca();
		// A single frame is enough for the scene load and the switch to race type Reto.
		Pulsa("BotonesEntrada", "CAMPEONATOS");
		Assert.Equal("CAMPEONATO", Application.loadedLevelName);
		Assert.Equal(GameManager.Tipos_Carrera.Reto, GameManager.Tipo_carrera_actual);
	}

	[Fact]
	public void Temporada_SinCarrerasEligeDificultad_FacilEntraYMasDificilAvisa()
	{
		Juego.Nuevo();
		Arranca();
		Pulsa("BotonesEntrada", "TEMPORADA");
		// With no season races stored, the press opens the difficulty window rather than an alert.
		Assert.True(Activo("CanvasDificultadTemporada"));
		Assert.Equal("Normal\n$10,000", Texto("CanvasDificultadTemporada/Ventana/Normal/Text"));

		// Difficulty 2 is refused with an alert, and the window stays usable for another choice.
		Pulsa("entraEnDificultadTemporada", "2");
		Assert.Equal(IdiomaManager.IdiomaKey("alertDiffTemporada"), Alerta());
		Boton(2);
		Assert.Null(Alerta());

		// Difficulty 0 enters car selection, earns 5000 coins and is saved as
		// TempDiffSeleccionada.
		Pulsa("entraEnDificultadTemporada", "0");
		Assert.Equal("SELECCION_COCHES", Application.loadedLevelName);
		Assert.Equal(GameManager.Tipos_Carrera.Temporada, GameManager.Tipo_carrera_actual);
		Assert.Equal(5000, GameManager.monedasAGanar);
		Assert.Equal(0, PlayerPrefs.GetInt("TempDiffSeleccionada"));
	}

	[Fact]
	public void Temporada_EnMarcha_ContinuarONueva()
	{
		Juego.Nuevo();
		PlayerPrefs.SetInt("NivelTemporada", 4);
		Arranca();
		Pulsa("BotonesEntrada", "TEMPORADA");
		// A stored NivelTemporada of 4 counts as a season in progress, so the press asks whether
		// to continue or start a new one.
		Assert.Equal(IdiomaManager.IdiomaKey("AlertaTemporadaEnMarcha"), Alerta());
		// Button 2 starts over: the level is zeroed both in GameManager and in PlayerPrefs, and
		// the difficulty window opens.
		Boton(2);
		Assert.Equal(0, GameManager.nivelTemporada);
		Assert.Equal(0, PlayerPrefs.GetInt("NivelTemporada"));
		Assert.True(Activo("CanvasDificultadTemporada"));

		// Button 2 cleared the level, so it is restored by hand before the continue path is tested
		// with button 1.
		GameManager.nivelTemporada = 4;
		Pulsa("BotonesEntrada", "TEMPORADA");
		Boton(1);
		Assert.Equal("SELECCION_COCHES", Application.loadedLevelName);
		Assert.Equal(GameManager.Tipos_Carrera.Temporada, GameManager.Tipo_carrera_actual);
	}

	[Fact]
	public void Temporada_MiniDrivers_TemporadaIncompletaSeReinicia()
	{
		Juego.Nuevo();
		StartGame.MiniBikers = false;
		PlayerPrefs.SetInt("NivelTemporada", 4);
		// Seeded record of a season started in an earlier season layout; the press must wipe it.
		PlayerPrefs.SetString("Temporada", "1,25,60.5,2,18,61.0");
		Arranca();
		// With MiniBikers off, the MD logo shows and a season has 21 races.
		Assert.True(Activo("MenuEntrada/Background/Title/logo_MD"));
		Assert.Equal("Race 4/21", Texto("MenuEntrada/Background/Temporada/Carrera"));

		Pulsa("BotonesEntrada", "TEMPORADA");
		// The reset happens without an alert: the Temporada key is deleted, the level goes to 0,
		// VersionTemporadaParaReset is set to 1, and the difficulty window opens.
		Assert.Null(Alerta());
		Assert.False(PlayerPrefs.HasKey("Temporada"));
		Assert.Equal(0, PlayerPrefs.GetInt("NivelTemporada"));
		Assert.Equal(1, PlayerPrefs.GetInt("VersionTemporadaParaReset"));
		Assert.True(Activo("CanvasDificultadTemporada"));
	}

	[Fact]
	public void Online_SinInternetAvisa()
	{
		Juego.Nuevo();
		Arranca();
		// No server data is loaded, so the tournament id is set directly; it is still saved to
		// ultimoTorneoClicado when the press fails.
		MenuEntrada.IDTorneoActual = 12;
		Pulsa("BotonesEntrada", "ONLINE");
		Assert.Equal(IdiomaManager.IdiomaKey("InternetRequired"), Alerta());
		Assert.Equal(12, PlayerPrefs.GetInt("ultimoTorneoClicado"));
		Boton(2);
		Assert.Null(Alerta());
	}

	[Fact]
	public void Online_TorneoAbierto_CuentaAtrasCartelYEntrada()
	{
		Juego.Nuevo(Juego.Servidor);
		Arranca();
		EsperaJson();
		// From the answer files the tournament is open with just under a day left, which shows as
		// "Ends in" plus the NEW badges. Its id, 12, is what the press saves.
		Assert.StartsWith("0D : 23H : 59M : ", Texto("MenuEntrada/Background/Online/Countdown"));
		Assert.Equal("Ends in", Texto("MenuEntrada/Background/Online/Empieza"));
		Assert.True(Activo("MenuEntrada/Background/Online/NEW"));
		Assert.True(Activo("MenuEntrada/Background/Serie/NEW"));

		Pulsa("BotonesEntrada", "ONLINE");
		Assert.Equal("SELECCION_COCHES", Application.loadedLevelName);
		Assert.Equal(GameManager.Tipos_Carrera.Online, GameManager.Tipo_carrera_actual);
		Assert.Equal(12, PlayerPrefs.GetInt("ultimoTorneoClicado"));
	}

	[Fact]
	public void Online_TorneoAcabado_EntregaElPremioUnaVez()
	{
		Juego.Nuevo(Juego.Servidor);
		// The player last played tournament 11. Once dataFinTorneo is set to 10 after the JSON
		// load, the menu treats tournament 12 as finished and owes a prize.
		PlayerPrefs.SetInt("UltimoTorneoJugado", 11);
		Arranca();
		EsperaJson();
		MenuEntrada.dataFinTorneo = 10;
		Pulsa("BotonesEntrada", "ONLINE");
		// An extra frame lets the prize request complete before the alert is read.
		Juego.Frames(1);

		Assert.Equal("Congratulations!", Texto("AlertEventos/Panel/Titulo"));
		Assert.StartsWith("You finished in position 3, ahead of 75%", Alerta());
		// 20000 coins are granted and tournament 12 is recorded as paid. The second press below
		// grants nothing more and shows the not-yet-started alert with a blank countdown.
		Assert.Equal(20000, PlayerPrefs.GetInt("Monedas"));
		Assert.Equal(12, PlayerPrefs.GetInt("UltimoTorneoConPremioEntregado"));
		Boton(2);

		Pulsa("BotonesEntrada", "ONLINE");
		Assert.Equal(string.Format(IdiomaManager.IdiomaKey("EmpiezaTorneo"), "--:--:--"), Alerta());
		Assert.Equal(20000, PlayerPrefs.GetInt("Monedas"));
	}

	[Fact]
	public void TorneoCerrado_Top8MuestraElRanking()
	{
		Juego.Nuevo(Juego.Servidor);
		Arranca();
		EsperaJson();
		MenuEntrada.dataFinTorneo = 10;
		Pulsa("BotonesEntrada", "ONLINE");
		// On a closed tournament the alert's second button reads "Top 8" and opens the ranking
		// instead of dismissing.
		Assert.Equal("Top 8", Texto("AlertEventos/Panel/Boton2/Text"));
		Boton(2);
		// The ranking load needs one more frame; afterwards the loading canvas must be hidden
		// again.
		Juego.Frames(1);

		Assert.True(Activo("CanvasRankingTop8"));
		Assert.False(Activo("CanvasLoading"));
		Assert.Equal("Speedy", Texto("CanvasRankingTop8/Panel/PanelPos_1/Name_1/Text"));
		Assert.Equal("Minauber", Texto("CanvasRankingTop8/Panel/PanelPos_1/Car_1/Text"));
		Assert.Equal("1:01.25", Texto("CanvasRankingTop8/Panel/PanelPos_1/Time_1/Text"));
		Assert.Equal("Welrilor Team", Texto("CanvasRankingTop8/Panel/PanelPos_8/Car_8/Text"));
		Assert.Equal(Color.green, Engine.FindAny("CanvasRankingTop8/Panel/PanelPos_2/Name_2/Text").GetComponent<Text>().color);
		Pulsa("CloseRanking8");
		Assert.False(Activo("CanvasRankingTop8"));
	}

	// A server that answers getInfoAndroid3.php only
	static string SoloInfo()
	{
		string servidor = Path.Combine(Path.GetTempPath(), "racegame-server-" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(servidor);
		File.Copy(Path.Combine(Juego.Servidor, "getInfoAndroid3.php"), Path.Combine(servidor, "getInfoAndroid3.php"));
		return servidor;
	}

	[Fact]
	public void ServidorSinRespuesta_PremioYRankingAvisanDelError()
	{
		// Only the info answer exists, so the JSON still loads, but the prize and ranking requests
		// both fail.
		Juego.Nuevo(SoloInfo());
		PlayerPrefs.SetInt("UltimoTorneoJugado", 11);
		Arranca();
		EsperaJson();
		MenuEntrada.dataFinTorneo = 10;
		Pulsa("BotonesEntrada", "ONLINE");
		Juego.Frames(1);
		// The prize path shows the connection alert, hides the loading canvas and leaves coins at
		// 0.
		Assert.Equal(IdiomaManager.IdiomaKey("ImposibleConectarServer"), Alerta());
		Assert.False(Activo("CanvasLoading"));
		Boton(2);

		Pulsa("LlamarACorutinaRanking8");
		Juego.Frames(1);
		Assert.Equal(IdiomaManager.IdiomaKey("ImposibleConectarServer"), Alerta());
		Assert.False(Activo("CanvasRankingTop8"));
		Assert.Equal(0, PlayerPrefs.GetInt("Monedas"));
	}

	[Fact]
	public void Serie_AbreElCapituloYQuitaElCartel()
	{
		Juego.Nuevo(Juego.Servidor);
		Arranca();
		EsperaJson();
		Pulsa("BotonesEntrada", "SERIE");
		// Opening a link is recorded as an "OpenURL: " line in Debug.history, which is what the
		// test checks; the chapter badge is hidden and the link saved.
		Assert.Contains("OpenURL: https://minigames.example/series/1", Debug.history);
		Assert.False(Activo("MenuEntrada/Background/Serie/NEW"));
		Assert.Equal("https://minigames.example/series/1", PlayerPrefs.GetString("ultimoCapituloClicado"));
	}

	[Fact]
	public void HotRace_VentanaConLaCarreraDeLaListaYSalida()
	{
		Juego.Nuevo();
		Arranca();
		// Sixty-one frames let the hot race setup run once before the window is opened.
		Juego.Frames(61);
		Pulsa("HotRace");

		Assert.True(Activo("CanvasHotRace"));
		Assert.Equal("Hot Race Bikers Valley", Texto("CanvasHotRace/VentanaHotRace/TituloHotRace"));
		Assert.Equal("2000$", Texto("CanvasHotRace/VentanaHotRace/Reward"));
		// Either value is accepted, because the two-hour timer may already have ticked down by a
		// second.
		Assert.Matches(@"^(2H : 0M : 0S|1H : 59M : 5\dS)$", Texto("CanvasHotRace/VentanaHotRace/Timer"));
		Assert.Equal(3, GameManager.numCircuitoHotRace);
		// The hot race fixes circuit 3, a four-car grid and difficulty 2 before the race is
		// entered.
		Assert.Equal(new[] { "3", "5", "7", "8" }, GameManager.datosParrilla.Select(p => p.coche));
		Assert.Equal(2, GameManager.Dificultad_General);
		Pulsa("CancelHotRace");
		Assert.False(Activo("CanvasHotRace"));

		Pulsa("HotRace");
		Pulsa("GoHotRace");
		Assert.Equal("SELECCION_COCHES", Application.loadedLevelName);
		Assert.Equal(GameManager.Tipos_Carrera.HotRace, GameManager.Tipo_carrera_actual);
	}

	[Fact]
	public void HotRace_RelojDosHorasDeJuegoYTresDeEspera()
	{
		Juego.Nuevo();
		Arranca();
		// Setting HotRace to 7201 s (2 h + 1 s) before now puts the clock past the two-hour play
		// window; 10801 s (3 h + 1 s) later puts it past the three-hour wait, so the race opens
		// again.
		int ahora = MenuEntrada.MenuEntradaScript.DevuelveTiempo();
		PlayerPrefs.SetInt("HotRace", ahora - 7201);
		Juego.Frames(61);
		Assert.False(GameManager.puedoJugarHotRace);
		Assert.Equal(0, PlayerPrefs.GetInt("PuedoJugarHotRace"));
		Assert.Equal("Next hot race:", Texto("MenuEntrada/Background/HotRaceMAC&ANDROID/Text"));

		Pulsa("HotRace");
		// Outside the play window the press opens the next-race window instead, with a countdown
		// near 3 hours.
		Assert.False(Activo("CanvasHotRace"));
		Assert.True(Activo("CanvasNextHotRace"));
		Juego.Frames(60);
		Assert.Matches(@"^(3H : 0M : 0S|2H : 59M : 5\dS)$", Texto("CanvasNextHotRace/VentanaNextHotRace/Timer"));
		Pulsa("CloseNextHotRace");
		Assert.False(Activo("CanvasNextHotRace"));

		PlayerPrefs.SetInt("HotRace", ahora - 10801);
		Juego.Frames(61);
		Assert.True(GameManager.puedoJugarHotRace);
		Assert.Equal(1, PlayerPrefs.GetInt("PuedoJugarHotRace"));
		// The tournament number is only checked to lie in 0..1.
		Assert.InRange(PlayerPrefs.GetInt("NumTorneoHotRace"), 0, 1);
		Assert.Equal("Time to end:", Texto("MenuEntrada/Background/HotRaceMAC&ANDROID/Text"));
	}

	[Fact]
	public void Configuracion_EsperaLosDatosYLuegoSeAbre()
	{
		Juego.Nuevo();
		Arranca();
		// Configuration first shows the loading canvas and opens only after its data arrives,
		// which 300 frames cover.
		Pulsa("ShowConfiguracion");
		Assert.True(Activo("CanvasLoading"));
		Assert.False(Activo("CanvasConfiguracion"));
		Juego.Frames(300);
		Assert.False(Activo("CanvasLoading"));
		Assert.True(Activo("CanvasConfiguracion"));
		Assert.False(Activo(Menu));
		// buttonBackState is 101 while configuration is open, 100 back on the menu and 500 during
		// the exit question.
		Assert.Equal(101, GameManager.buttonBackState);
	}

	[Fact]
	public void Configuracion_SonidoMusicaGraficosTiendasYAtras()
	{
		Juego.Nuevo();
		Arranca();
		EsperaJson();
		Pulsa("ShowConfiguracion");
		Assert.False(Activo("CanvasMonedas") || Activo("CanvasPatrocinios"));

		// All five buttons are sent before one frame runs. Sound and music turn off, graphics step
		// from the default High to Low (quality 0), and both shops open.
		foreach (string boton in new[] { "Sonido", "Musica", "Graficos", "Tienda", "Patrocinios" })
			Program.Send("CanvasConfiguracion", boton, null);
		Juego.Frames(1);
		Assert.Equal(("OFF", "OFF"), (PlayerPrefs.GetString("Sound"), PlayerPrefs.GetString("Music")));
		Assert.True(AudioManager.AudioM.efectos.mute && AudioManager.AudioM.musica.mute);
		// The sound button has four images and the state shows by which one is enabled; here only
		// the last is.
		Assert.Equal(new[] { false, false, false, true }, Engine.FindAny("CanvasConfiguracion/Sonido").GetComponentsInChildren<Image>().Select(i => i.enabled));
		Assert.Equal(IdiomaManager.IdiomaKey("Graficos") + ": Low", Texto("CanvasConfiguracion/Graficos/Text"));
		Assert.Equal(0, PlayerPrefs.GetInt("Quality"));
		Assert.True(Activo("CanvasMonedas") && Activo("CanvasPatrocinios"));

		// A second music press turns it back on, and Atras returns to the menu.
		Program.Send("CanvasConfiguracion", "Musica", null);
		Program.Send("CanvasConfiguracion", "Atras", null);
		Juego.Frames(1);
		Assert.False(Activo("CanvasConfiguracion"));
		Assert.True(Activo(Menu));
		Assert.Equal(100, GameManager.buttonBackState);
		Assert.Equal("ON", PlayerPrefs.GetString("Music"));
		Assert.False(AudioManager.AudioM.musica.mute);

		Pulsa("ShowCanvasLogroDiario");
		Program.Send("CanvasLogroDiario", "Atras", null);
		Assert.False(Activo("CanvasLogroDiario"));
		Assert.Empty(Errores());
	}

	[Fact]
	public void LogroDiario_Salir_IOSYTextos()
	{
		Juego.Nuevo();
		Arranca();
		Pulsa("ShowCanvasLogroDiario");
		Assert.True(Activo("CanvasLogroDiario"));

		Pulsa("iOSVersionOSXButton");
		Assert.Contains("OpenURL: https://itunes.apple.com/app/id873538439?mt=8", Debug.history);

		StartGame.idi = "es";
		// With the language set to "es", refreshing rewrites the menu texts at once.
		Pulsa("RefrescarTextos");
		Assert.Equal("Campeonatos", Texto("MenuEntrada/Background/Campeonatos/Text"));

		Pulsa("Salir");
		Assert.Equal(500, GameManager.buttonBackState);
		Assert.Equal(IdiomaManager.IdiomaKey("ExitGame"), Alerta());
		Boton(2);
		// Cancelling leaves Engine.quitRequested false; confirming with button 1 sets it.
		Assert.False(Engine.quitRequested);
		Pulsa("Salir");
		Boton(1);
		Assert.True(Engine.quitRequested);
	}

	[Fact]
	public void GooglePlayGames_ConectaYDesconecta()
	{
		Juego.Nuevo();
		Arranca();
		Pulsa("GooglePlayGamesButton");
		// The flag flips immediately, but the user name only changes after about 610 frames.
		Assert.Equal(1, GameManager.estoyActivadoEnGooglePlayGames);
		Juego.Frames(610);
		Assert.Equal("Player", Texto("MenuEntrada/Background/GooglePlay/User"));
		Assert.Equal("Player", PlayerPrefs.GetString("GooglePlayUserName"));

		Pulsa("GooglePlayGamesButton");
		Assert.Equal(0, GameManager.estoyActivadoEnGooglePlayGames);
		Juego.Frames(610);
		Assert.Equal("Google Play Games", Texto("MenuEntrada/Background/GooglePlay/User"));
	}

	[Fact]
	public void RefrescarIdiomaActual_ReescribeLosTextosYSeQuita()
	{
		Juego.Nuevo();
		Arranca();
		// The language is chosen before the JSON loads, so the refresh object rewrites every
		// listed text in Spanish and then removes itself.
		StartGame.idi = "es";
		Assert.False(StartGame.jsonCargadoEnStartGame);
		EsperaJson();

		Assert.Null(GameObject.Find("RefrescarIdiomaActual"));
		Assert.Equal(IdiomaManager.IdiomaKey("Configuracion"), Texto("CanvasConfiguracion/Titulo"));
		Assert.Equal(IdiomaManager.IdiomaKey("Graficos") + ": High", Texto("CanvasConfiguracion/Graficos/Text"));
		Assert.Equal("Campeonatos", Texto("MenuEntrada/Background/Campeonatos/Text"));
		Assert.Equal(IdiomaManager.IdiomaKey("AchievementTitle_1"), GameManager.listaLogros[0].title);
		// The daily achievement must be the same object as its list entry, so the retitled list
		// reaches the daily panel.
		Assert.Same(GameManager.listaLogros[DailyAchievement.indiceLogroDaily], DailyAchievement.logroActual);
		Assert.Equal(DailyAchievement.logroActual.title, Texto("CanvasLogroDiario/Reto/Titulo"));
		Assert.Equal("Normal\n$10,000", Texto("CanvasDificultadTemporada/Ventana/Normal/Text"));
		Assert.Empty(Errores());
	}

	[Fact]
	public void LogrosNativos_SoloConUnaOpcionActiva()
	{
		Juego.Nuevo();
		Arranca();
		Assert.False(Activo("MenuEntrada/Background/LogrosGameCenter"));
		Program.Send("MenuEntrada/Background/Logros", "buscaLogrosNativos", null);
		// With only one native option enabled the achievements UI opens once.
		Assert.Equal(1, Social.achievementsUIShown);

		achievementsGC_GP gp = GameObject.Find("MenuEntrada/Background/Logros").GetComponent<achievementsGC_GP>();
		gp.soyGameCenter = true;
		gp.buscaLogrosNativos();
		// With both options set, only a log line is written; after Google Play is turned off the
		// counter stays at 1.
		Assert.Contains(Debug.history, l => l.Contains("tiene las dos o ninguna"));
		gp.soyGoogleplay = false;
		gp.buscaLogrosNativos();
		Assert.Equal(1, Social.achievementsUIShown);
	}

	[Fact]
	public void BotonesSonidoYMusica_SiguenElEstadoYElPuntero()
	{
		Juego.Nuevo();
		Arranca();
		// The canvas is switched on directly, bypassing the loading wait, so its buttons start.
		Engine.FindAny("CanvasConfiguracion").SetActive(true);
		Juego.Frames(1);
		Image[] sonido = Engine.FindAny("CanvasConfiguracion/Sonido").GetComponentsInChildren<Image>();
		// The four images mark the states: index 1 is the sound-on idle look, index 2 is pressed
		// while off and index 3 is released while off.
		Assert.Equal(new[] { false, true, false, false }, sonido.Select(i => i.enabled));
		Assert.False(Engine.FindAny("CanvasConfiguracion/Sonido").GetComponent<AudioSource>().mute);

		GameManager.Sonido_Status = false;
		Program.Send("CanvasConfiguracion/Sonido", "pressed", null);
		Juego.Frames(1);
		Assert.Equal(new[] { false, false, true, false }, sonido.Select(i => i.enabled));
		Assert.True(Engine.FindAny("CanvasConfiguracion/Sonido").GetComponent<AudioSource>().mute);
		Program.Send("CanvasConfiguracion/Sonido", "notpressed", null);
		Juego.Frames(1);
		Assert.Equal(new[] { false, false, false, true }, sonido.Select(i => i.enabled));
		// The music button keeps its own state and stays on index 1.
		Assert.Equal(new[] { false, true, false, false }, Engine.FindAny("CanvasConfiguracion/Musica").GetComponentsInChildren<Image>().Select(i => i.enabled));
	}

	[Fact]
	public void ControlesMiniBikers_CambianSusImagenes()
	{
		Juego.Nuevo();
		Arranca();
		// Same call as Pulsa but in command-string form; Program.Show prints a one-line summary of
		// the object.
		Program.Run("send MenuEntrada ShowConfiguracion");
		Juego.Frames(300);
		Assert.Equal("CanvasConfiguracion/Controles/Control1: active sprite=MBIcontrol1 enabled", Program.Show("CanvasConfiguracion/Controles/Control1"));
		Assert.Equal("CanvasConfiguracion/Controles/Control4: active sprite=MBIcontrol4 enabled", Program.Show("CanvasConfiguracion/Controles/Control4"));
	}

	[Fact]
	public void SkinCamera_PasosLimitesYTiendaSinDinero()
	{
		Juego.Nuevo();
		GameObject tienda = new GameObject("CanvasMonedas");
		tienda.SetActive(false);
		SkinCamera cam = new GameObject("SkinCamera").AddComponent<SkinCamera>();
		cam.CanvasMonedas = tienda;
		// With 2 skins the camera moves 0.55 per step and is clamped to x in 0..2. Moving it to 5
		// or to -1 is pulled back to 2 or 0 on the next frame, and MoveNext at 2 stays at 2.
		GameManager.numeroSkinsDelCocheSeleccionado = 2;
		Juego.Frames(1);

		cam.SendMessage("MoveNext");
		Assert.Equal(0.55f, cam.transform.position.x, 3);
		cam.SendMessage("MovePrevious");
		Assert.Equal(0f, cam.transform.position.x, 3);
		cam.transform.position = new Vector3(5f, 0f, 0f);
		Juego.Frames(1);
		Assert.Equal(2f, cam.transform.position.x, 3);
		cam.SendMessage("MoveNext");
		Assert.Equal(2f, cam.transform.position.x, 3);
		cam.transform.position = new Vector3(-1f, 0f, 0f);
		Juego.Frames(1);
		Assert.Equal(0f, cam.transform.position.x, 3);

		// Only button 1 of the no-money alert opens the coin shop.
		cam.Aler_ev("Skin_Sin_Dinero", 2);
		Assert.False(tienda.activeSelf);
		cam.Aler_ev("Skin_Sin_Dinero", 1);
		Assert.True(tienda.activeSelf);
	}
}
