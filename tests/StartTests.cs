/*
 * Checks what scene 0 does at launch. StartGame routes by the Tutorial pref, loads achievements
 * and language, and fills pack sizes, tournament data and ad lists from the server in
 * Juego.Servidor, from the last response saved in PlayerPrefs, or from built-in defaults. Arranca
 * runs 250 frames and requires that no StartGame remains. Paquetes reads the nine InAppManager
 * pack sizes in the same order as PaquetesServidor. Tests that change LANG or the culture restore
 * them in finally.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The start: scene 0 loaded as the host does, StartGame routing and fetching the server's settings.
public class StartTests
{
	// Scene 0, past StartGame's 4 s wait and its server step
	static void Arranca()
	{
		Application.LoadLevel(0);
		Juego.Frames(250);
		// With no StartGame left, routing and the server step have finished before the asserts
		// run.
		Assert.Null(UnityEngine.Object.FindObjectOfType<StartGame>());
	}

	static int[] Paquetes()
	{
		// The order is six coin packs (mini, favourite, large, deluxe, premium, free) then three
		// sponsor packs (mini, favourite, free), matching PaquetesServidor and the GameManager
		// list in the first test.
		return new[] { InAppManager._cantidadMiniPackMonedas, InAppManager._cantidadFavouritePackMonedas, InAppManager._cantidadLargePackMonedas,
			InAppManager._cantidadDeluxePackMonedas, InAppManager._cantidadPremiumPackMonedas, InAppManager._cantidadFreePackMonedas,
			InAppManager._cantidadMiniPackPatrocinios, InAppManager._cantidadFavouritePackPatrocinios, InAppManager._cantidadFreePackPatrocinios };
	}

	static readonly int[] PaquetesServidor = { 5000, 12000, 30000, 70000, 150000, 500, 5, 15, 1 };

	static string Respuesta()
	{
		// The served response file is read directly, both to compare the saved copy and to seed
		// the cache.
		return File.ReadAllText(Path.Combine(Juego.Servidor, "getInfoAndroid3.php"));
	}

	[Fact]
	public void SinConexionNiCache_UsaLosPaquetesYAnunciosPropios()
	{
		Juego.Nuevo();
		Arranca();

		// With no server and no cache, every pack size equals its GameManager default, the default
		// ad lists stay and nothing is saved.
		Assert.Equal(new[] { GameManager.cantidadMiniPackMonedas, GameManager.cantidadFavouritePackMonedas, GameManager.cantidadLargePackMonedas,
			GameManager.cantidadDeluxePackMonedas, GameManager.cantidadPremiumPackMonedas, GameManager.cantidadFreePackMonedas,
			GameManager.cantidadMiniPackPatrocinios, GameManager.cantidadFavouritePackPatrocinios, GameManager.cantidadFreePackPatrocinios }, Paquetes());
		Assert.Equal(15000, InAppManager._cantidadFavouritePackMonedas);
		Assert.Equal(new[] { "chartboost", "admob" }, AdsManager.Adslist);
		Assert.Equal(new[] { "applovin", "adcolony", "vungle", "unityads", "chartboost", "tapjoy" }, AdsManager.VAdslist);
		Assert.False(PlayerPrefs.HasKey("UltimoJsonDescargadoDeInternet"));
	}

	[Fact]
	public void ConServidor_TomaPaquetesYTorneoYGuardaLaRespuesta()
	{
		Juego.Nuevo(Juego.Servidor);
		Arranca();

		Assert.Equal(PaquetesServidor, Paquetes());
		Assert.Equal(12, MenuEntrada.IDTorneoActual);
		Assert.Equal(3600, MenuEntrada.dataInicioTorneo);
		Assert.Equal(new[] { 6, 3, 20000, 1, 50 }, new[] { TorneoOnline.Torneo_circuito, TorneoOnline.Torneo_vueltas, TorneoOnline.Torneo_premio,
			TorneoOnline.Torneo_dificultad, TorneoOnline.Torneo_porcentaje });
		// With the server, the ad list becomes interno, and the whole raw response is saved for
		// later launches.
		Assert.Equal(new[] { "interno" }, AdsManager.Adslist);
		Assert.Equal(Respuesta(), PlayerPrefs.GetString("UltimoJsonDescargadoDeInternet"));
		// 24 weekly reminders, the first one a week before the start (3600 s), plus up to 20 min
		Assert.Equal(24, EtceteraAndroid.scheduledNotifications.Count);
		// A week of 604800 s minus the 3600 s offset is 601200, so the first reminder must fall
		// between 601201 and 602399.
		Assert.InRange(EtceteraAndroid.scheduledNotifications[0].secondsFromNow, 604800 - 3600 + 1, 604800 - 3600 + 1199);
	}

	[Fact]
	public void SinConexionConLaUltimaRespuesta_LaUsa()
	{
		Juego.Nuevo();
		// The saved response is planted before a launch without a server, and its values must be
		// used as if just downloaded.
		PlayerPrefs.SetString("UltimoJsonDescargadoDeInternet", Respuesta());
		Arranca();

		Assert.Equal(PaquetesServidor, Paquetes());
		Assert.Equal(20000, TorneoOnline.Torneo_premio);
		Assert.Equal(3000, GameManager.premioHotRace);
		Assert.Equal(new[] { "interno" }, AdsManager.Adslist);
	}

	[Fact]
	public void ProgresoDeLogrosGuardado_SeRecuperaYSeInforma()
	{
		Juego.Nuevo();
		// Saved progress 37 with its reward flag for achievement 0 and 1 for achievement 1 must be
		// read back into the 38-entry list and reported as 24, 100 and 0.
		PlayerPrefs.SetInt("Logro_0", 37);
		PlayerPrefs.SetInt("LogroRewarded_0", 1);
		PlayerPrefs.SetInt("Logro_1", 1);
		Application.LoadLevel(0);
		Juego.Frames(2);

		Assert.Equal(38, GameManager.listaLogros.Count);
		Assert.Equal(37, GameManager.listaLogros[0].progression);
		Assert.Equal(1, GameManager.listaLogros[0].rewarded);
		Assert.Equal(24, Social.progress["ACHIEVEMENT_ID_MB_00"]);
		Assert.Equal(100, Social.progress["ACHIEVEMENT_ID_MB_01"]);
		Assert.Equal(0, Social.progress["ACHIEVEMENT_ID_MB_02"]);
		// The -1 default would show if Logro_2 were unset, so 0 proves startup writes a value for
		// achievements with no saved progress.
		Assert.Equal(0, PlayerPrefs.GetInt("Logro_2", -1));
	}

	[Fact]
	public void Ruta_TutorialAlEmpezarYEntradaCuandoEstaAcabado()
	{
		// With no Tutorial pref the game goes to the GameManager scene with Tuto1, with 2 it goes
		// to Tuto3, and with 3 it goes to Entrada.
		Juego.Nuevo();
		Application.LoadLevel(0);
		Juego.Frames(3);
		Assert.Equal("GameManager", Application.loadedLevelName);
		Assert.Equal(GameManager.Tipos_Carrera.Tuto1, GameManager.Tipo_carrera_actual);

		Juego.Nuevo();
		PlayerPrefs.SetInt("Tutorial", 2);
		Application.LoadLevel(0);
		Juego.Frames(3);
		Assert.Equal("GameManager", Application.loadedLevelName);
		Assert.Equal(GameManager.Tipos_Carrera.Tuto3, GameManager.Tipo_carrera_actual);

		Juego.Nuevo();
		PlayerPrefs.SetInt("Tutorial", 3);
		Application.LoadLevel(0);
		Juego.Frames(3);
		Assert.Equal("Entrada", Application.loadedLevelName);
	}

	[Fact]
	public void LoadInitScene_CargaLaEscena0UnaSolaVez()
	{
		Juego.Nuevo();
		// A first LoadInitScene loads Init and then GameManager; a second one leaves the scene as
		// it is, and its object is gone after two frames.
		Engine.Build(() => new GameObject("LoadInitScene").AddComponent<LoadInitScene>());
		Juego.Frames(1);
		Assert.Equal("Init", Application.loadedLevelName);
		Juego.Frames(2);
		Assert.Equal("GameManager", Application.loadedLevelName);

		Engine.Build(() => new GameObject("LoadInitScene").AddComponent<LoadInitScene>());
		Juego.Frames(2);
		Assert.Equal("GameManager", Application.loadedLevelName);
		Assert.Null(GameObject.Find("LoadInitScene"));
	}

	[Fact]
	public void PorcentajeDeLogroInformado_TruncadoY100AlLlegar()
	{
		Juego.Nuevo();
		new GameObject("GCManager").AddComponent<GameCenter>();
		GameManager.listaLogros.Add(new Logro(0, 150, false, "", "", 0));
		GameManager.listaLogros.Add(new Logro(0, 1, false, "", "", 0));

		// 149 of 150 is 99.33 and is reported as 99 (truncated), 200 is capped at 100, and
		// reaching 1 of 1 reports 100 and saves Logro_1.
		StartGame.guardaProgresoDelLogro(0, 149);
		Assert.Equal(99, Social.progress["ACHIEVEMENT_ID_MB_00"]);
		StartGame.guardaProgresoDelLogro(0, 200);
		Assert.Equal(100, Social.progress["ACHIEVEMENT_ID_MB_00"]);
		StartGame.guardaProgresoDelLogro(1, 0);
		Assert.Equal(0, Social.progress["ACHIEVEMENT_ID_MB_01"]);
		StartGame.guardaProgresoDelLogro(1, 1);
		Assert.Equal(100, Social.progress["ACHIEVEMENT_ID_MB_01"]);
		Assert.Equal(1, PlayerPrefs.GetInt("Logro_1"));
	}

	[Fact]
	public void CreaIDdelLogro_SegunLaEdicion()
	{
		Juego.Nuevo();
		// MB ids end at 38 and 39 gives an empty string; with MiniBikers false, MD ids run to 43
		// and 44 is empty.
		Assert.Equal("ACHIEVEMENT_ID_MB_07", StartGame.creaIDdelLogro(7));
		Assert.Equal("ACHIEVEMENT_ID_MB_38", StartGame.creaIDdelLogro(38));
		Assert.Equal("", StartGame.creaIDdelLogro(39));
		StartGame.MiniBikers = false;
		Assert.Equal("ACHIEVEMENT_ID_MD_43", StartGame.creaIDdelLogro(43));
		Assert.Equal("", StartGame.creaIDdelLogro(44));
	}

	[Fact]
	public void Idioma_SegunElDelSistema()
	{
		string lang = Environment.GetEnvironmentVariable("LANG");
		try
		{
			// Each case sets LANG and checks StartGame.idi; the Turkish case expects en.
			foreach (var caso in new[] { ("es_ES.UTF-8", "es"), ("de_DE.UTF-8", "gr"), ("tr_TR.UTF-8", "en") })
			{
				Juego.Nuevo();
				Environment.SetEnvironmentVariable("LANG", caso.Item1);
				Application.LoadLevel(0);
				Juego.Frames(2);
				Assert.Equal(caso.Item2, StartGame.idi);
			}
		}
		finally
		{
			Environment.SetEnvironmentVariable("LANG", lang);
		}
	}

	[Fact]
	public void NuevaVersionDeNiveles_SeDescargaEntera_YCuentaAlReiniciar()
	{
		string servidor = Path.Combine(Path.GetTempPath(), "racegame-server-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(servidor);
		foreach (string f in Directory.GetFiles(Juego.Servidor))
			File.Copy(f, Path.Combine(servidor, Path.GetFileName(f)));
		// A copy of the server in its own temp directory has jsonVersion raised from 7 to 8 and a
		// four-level GiraAmericana (circuits 10 to 13, two laps each).
		File.WriteAllText(Path.Combine(servidor, "getInfoAndroid3.php"), Respuesta().Replace("\"jsonVersion\": 7", "\"jsonVersion\": 8"));
		string gira = "[" + string.Join(",", Enumerable.Range(1, 4).Select(n => "{\"nivel\": " + n + ", \"circuito\": " + (9 + n) + ", \"vueltas\": 2}")) + "]";
		File.WriteAllText(Path.Combine(servidor, "GiraAmericana.json"), gira);
		// Juego.Nuevo returns the data directory, which the second run reuses through
		// GAME_DATA_DIR.
		string datos = Juego.Nuevo(servidor);
		Arranca();

		Assert.Equal(8, PlayerPrefs.GetInt("Version_niveles"));
		Assert.Equal(gira, PlayerPrefs.GetString("VERSION_Niveles_JSON_GiraAmericana"));
		Assert.Equal(File.ReadAllText(Path.Combine(servidor, "skins.json")), PlayerPrefs.GetString("VERSION_JSON_Skins"));

		// The second run reads the saved level data at the menu, so the championship star counter
		// shows 0/57.
		Juego.Nuevo(servidor);
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", datos);
		Juego.AlMenu();
		Assert.Equal(gira, StartGame.VERSION_Niveles_JSON_GiraAmericana);
		Assert.Equal("0/57", Juego.Texto("MenuEntrada/Background/Campeonatos/Stars"));
	}

	[Fact]
	public void SistemaEnFrances_ArrancaAlMenuConSusTextos()
	{
		string lang = Environment.GetEnvironmentVariable("LANG");
		CultureInfo cultura = CultureInfo.CurrentCulture;
		try
		{
			Juego.Nuevo(Juego.Servidor);
			Environment.SetEnvironmentVariable("LANG", "fr_FR.UTF-8");
			// 0.99 must still parse under the French culture, whose decimal separator is a comma.
			CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
			Juego.AlMenu();
			Juego.Frames(330);

			Assert.Empty(Juego.Errores());
			Assert.Equal("fr", StartGame.idi);
			Assert.Equal(20000, TorneoOnline.Torneo_premio);
			Assert.Equal(0.99f, InAppManager.mdcoinpack1);
			Assert.Equal(IdiomaManager.IdiomaKey("Torneos"), Juego.Texto("MenuEntrada/Background/Campeonatos/Text"));
			Assert.Equal(IdiomaManager.IdiomaKey("Configuracion"), Juego.Texto("CanvasConfiguracion/Titulo"));
		}
		finally
		{
			Environment.SetEnvironmentVariable("LANG", lang);
			CultureInfo.CurrentCulture = cultura;
		}
	}
}
