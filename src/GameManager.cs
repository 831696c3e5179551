/*
 * Holds the game's static state and has no instances: GetSetPlayerPrefs fills most fields from
 * PlayerPrefs at startup, and other classes read and write them directly. The Carga_* methods turn
 * a level into a value on the car's CarControl or carComponent, and any level below 1 is raised to
 * 1 first. Achievement rewards build up in monedasPorLogros and reach monedas only when Resetear
 * runs at the end of a race. AjustarDificultad moves Dificultad_General one step within -2..2
 * using the win and loss streak counters.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Estado estático del juego: tipo de carrera, ajustes, economía, temporada, logros y los cargadores de las
/// estadísticas de cada coche. GetSetPlayerPrefs lo rellena desde PlayerPrefs al arrancar.
/// </summary>
public class GameManager
{
	public enum Tipos_Carrera { Normal, Temporada, Online, HotRace, Reto, Rapida, Tuto1, Tuto2, Tuto3 }

	public static Tipos_Carrera Tipo_carrera_actual = Tipos_Carrera.Normal;

	// Ajustes
	public static bool Sonido_Status	= true;
	public static bool Musica_Status	= true;
	public static float Escala_tiempo	= 1f;
	public static int camaraGuardada;
	public static int controlGuardado;
	public static float controlSensibility = 1f;
	public static int showRaceLine		= 1;
	public static int transparencyButtons;
	public static int invertedButtons;
	public static int showButtonGas;
	public static int buttonBackState;
	public static int estoyActivadoEnGooglePlayGames;

	// Botones de control en carrera
	public static bool estoyPulsandoDerecha;
	public static bool estoyPulsandoIzquierda;
	public static bool estoyPulsandoAcelerador;
	public static bool estoyPulsandoFreno;
	public static bool estoyTocandoVolante;

	// Debug
	public static bool debug_EstoyHaciendoTrazadas;
	public static bool debug_HotRaceDiezSegundos;
	public static bool debug_appleDemo;
	public static int debug_lluviaForzada;
	public static int debug_nocheForzada;
	public static int debug_powerUp;

	// Economía
	public static int monedas;
	public static int patrocinios;
	public static int estrellas;
	public static bool juegoConPatrocinio;
	public static int multiplicadorPatrocinio;
	/// <summary>
	/// Resetear sets this back to 2 for each new race.
	/// </summary>
	public static int Reintentos		= 2;
	public static bool heCompradoAlgunaInApp;
	public static int monedasPorLogros;
	/// <summary>
	/// The daily reward is public and can be changed at runtime; the reward for an ordinary
	/// achievement is the fixed constant below.
	/// </summary>
	public static int recompensaLogro_Diario = 4000;
	private const int recompensaLogro	= 250;

	// Packs de la tienda cuando no hay datos del servidor
	public static int cantidadMiniPackMonedas			= 5000;
	public static int cantidadFavouritePackMonedas		= 15000;
	public static int cantidadLargePackMonedas			= 40000;
	public static int cantidadDeluxePackMonedas			= 100000;
	public static int cantidadPremiumPackMonedas		= 250000;
	public static int cantidadFreePackMonedas			= 500;
	public static int cantidadMiniPackPatrocinios		= 5;
	public static int cantidadFavouritePackPatrocinios	= 15;
	public static int cantidadFreePackPatrocinios		= 1;

	// Carrera actual
	public static int campeonato;
	public static int nivel;
	public static int circuito;
	public static int vueltas			= 3;
	public static int lluvia;
	public static int noche;
	public static int Mi_posicion_Parrilla = 1;
	public static int numCircuitosPorNivel;
	public static List<Parrilla> datosParrilla		= new List<Parrilla>();
	public static List<Dificultad> datosDificultad	= new List<Dificultad>();
	public static Coche Coche_Seleccionado;
	public static List<Coche> TodosCochesDeEsteBinario	= new List<Coche>();
	public static int numeroSkinsDelCocheSeleccionado;
	public static int posicion;
	public static float tiempoCarrera;
	public static int premio1;
	public static int premio2;
	public static int premio3;
	public static bool muestraBotonBoxes;
	public static float tiempoHieloMax	= 2f;
	public static int numeroDeCursasSinAcabar;

	// Dificultad adaptativa (-2 fácil .. 2 difícil)
	public static int Dificultad_General;
	/// <summary>
	/// AjustarDificultad compares these against 2 but never clears them; SetDificultadGeneral
	/// stores them together with the difficulty.
	/// </summary>
	public static int victoriasConsecutivas;
	public static int derrotasConsecutivas;

	// Progreso
	public static bool tutorialAcabado;
	public static int nivelDesbloqueoCampeonato;
	public static int nivelDesbloqueoTorneo;
	public static int numeroEstrellasTotales;
	public static int numeroDeCircuitosTotales = 35;
	public static List<Logro> listaLogros = new List<Logro>();

	// Hot race
	public static bool puedoJugarHotRace;
	public static int numTorneoHotRace;
	public static int numCircuitoHotRace;
	public static int numVueltasHotRace;
	public static int premioHotRace		= 2000;
	public static string decada			= "Actual";

	// Temporada
	public static bool hePulsadoBotonTemporada;
	public static bool temporadaAcabada;
	public static int nivelTemporada;
	public static int puntosTotales;
	public static int monedasAGanar;
	public static int dificultadTempo;
	public static int diffSeleccionada;
	/// <summary>
	/// Indexed by difficulty 0 to 2; DiffTemporadaCanvas reads one entry for each of its texts, so
	/// it needs at least as many entries as that canvas has texts.
	/// </summary>
	public static int[] monedasDificultades		= { 5000, 10000, 20000 };
	public static int[] dificultadesTemporada	= { 0, 1, 2 };
	/// <summary>
	/// Eight slots, one per racer; CargaPuntosTemporada replaces the array with a new eight-slot
	/// one on load.
	/// </summary>
	public static int[] puntosCorredores		= new int[8];
	public static string[] nombresCorredores	= new string[8];
	/// <summary>
	/// Sort() uses CocheTemporadaStats.CompareTo, which puts the most classification points first.
	/// </summary>
	public static List<CocheTemporadaStats> cochesTemporada = new List<CocheTemporadaStats>();
	public static bool hemosDadoARetryOAbandonado;
	public static List<int> cochesQueYaHanLlegadoAMeta = new List<int>();

	// Tiempo en formato "m:ss.cc"
	public static string FormatSeconds(float segundos)
	{
		// Rounds to whole hundredths first. Example: 125.456 s gives 12546, so minutes 12546/6000
		// = 2, seconds 125 % 60 = 5, hundredths 46, which prints "2:05.46"; 59.996 s rounds up to
		// "1:00.00".
		int centesimas = (int)System.Math.Round(segundos * 100f);
		return string.Format("{0}:{1:00}.{2:00}", centesimas / 6000, (centesimas / 100) % 60, centesimas % 100);
	}

	// ---------------------------------------------------------------------------------//
	// Cargadores de las estadísticas de un coche (nivel 1 = el más bajo)
	// ---------------------------------------------------------------------------------//

	private static int NivelValido(int nivel)
	{
		// Levels 0 and below all load as level 1, so level 1 is the weakest a car can get.
		return Mathf.Max(nivel, 1);
	}

	public static void Carga_Potencia(GameObject coche, int nivel)
	{
		// Level 1 gives 4.5 and each level adds 0.5, so level 4 gives 6.0.
		coche.GetComponent<CarControl>().motorPerformancePeak = 4f + 0.5f * NivelValido(nivel);
	}

	public static void Carga_Velocidad_maxima(GameObject coche, int nivel)
	{
		// Level 1 gives 26.5 and each level adds 1.5, so level 10 gives 40.
		coche.GetComponent<CarControl>().maxSpeed = 25f + 1.5f * NivelValido(nivel);
	}

	// Los frenos son el agarre longitudinal de las ruedas
	public static void Carga_Frenos(GameObject coche, int nivel)
	{
		// Level 1 gives 0.75 and each level adds 0.05, so level 6 reaches 1.0. The tyre loader
		// below uses the same formula.
		coche.GetComponent<CarControl>().ForwardWheelFriction.grip = 0.7f + 0.05f * NivelValido(nivel);
	}

	// Los neumáticos son el agarre lateral de las ruedas
	public static void Carga_Neumaticos(GameObject coche, int nivel)
	{
		coche.GetComponent<CarControl>().SidewaysWheelFriction.grip = 0.7f + 0.05f * NivelValido(nivel);
	}

	public static void Carga_NivelTurbo(GameObject coche, int nivel)
	{
		// The power-up loaders store the clamped level as it is, with no scaling.
		coche.GetComponent<carComponent>().Nivel_Turbo = NivelValido(nivel);
	}

	public static void Carga_NivelApisonadora(GameObject coche, int nivel)
	{
		coche.GetComponent<carComponent>().Nivel_Apisonadora = NivelValido(nivel);
	}

	public static void Carga_NivelAceite(GameObject coche, int nivel)
	{
		coche.GetComponent<carComponent>().Nivel_Aceite = NivelValido(nivel);
	}

	public static void Carga_NivelSafety(GameObject coche, int nivel)
	{
		coche.GetComponent<carComponent>().Nivel_Safety = NivelValido(nivel);
	}

	public static void Carga_NivelBoomerang(GameObject coche, int nivel)
	{
		coche.GetComponent<carComponent>().Nivel_Boomerang = NivelValido(nivel);
	}

	public static void Carga_NivelRueda(GameObject coche, int nivel)
	{
		coche.GetComponent<carComponent>().Nivel_Rueda = NivelValido(nivel);
	}

	public static void Carga_NivelHielo(GameObject coche, int nivel)
	{
		coche.GetComponent<carComponent>().Nivel_Hielo = NivelValido(nivel);
	}

	// ---------------------------------------------------------------------------------//
	// Fin de carrera
	// ---------------------------------------------------------------------------------//

	// Deja el estado de carrera listo para la siguiente
	public static void Resetear()
	{
		// The button flags are cleared as well, so a button still held when one race ends does not
		// carry over into the next.
		posicion				= 0;
		tiempoCarrera			= 0f;
		Reintentos				= 2;
		juegoConPatrocinio		= false;
		muestraBotonBoxes		= false;
		estoyPulsandoDerecha	= false;
		estoyPulsandoIzquierda	= false;
		estoyPulsandoAcelerador	= false;
		estoyPulsandoFreno		= false;
		estoyTocandoVolante		= false;

		// La hot race fuerza la dificultad 2: vuelve la dificultad adaptativa guardada
		Dificultad_General = PlayerPrefs.GetInt("DificultadGeneral", 0);

		// Recompensas de logros pagadas después de sumar el premio de la carrera
		if (monedasPorLogros > 0)
		{
			// Nothing happens when no reward is pending; otherwise the whole amount goes into the
			// balance and is written to "Monedas" straight away.
			monedas += monedasPorLogros;
			monedasPorLogros = 0;
			GetSetPlayerPrefs.SetGenericPlayerPref("Monedas", monedas);
		}
	}

	// Dos victorias seguidas suben la dificultad, dos derrotas seguidas la bajan
	public static void AjustarDificultad()
	{
		// Wins are checked first, so if both streaks are 2 or more only the increase happens.
		// Example: at 1 with 3 wins it goes to 2; further calls leave it at 2 because the cap
		// holds.
		if (victoriasConsecutivas >= 2 && Dificultad_General < 2)
		{
			Dificultad_General++;
		}
		else if (derrotasConsecutivas >= 2 && Dificultad_General > -2)
		{
			Dificultad_General--;
		}
	}

	// Paga el siguiente logro completado y sin pagar; devuelve su índice o -1
	public static int muestraYPagaLogro()
	{
		// Only the first unpaid completed achievement is paid on each call, so paying several
		// takes repeated calls until -1 comes back.
		for (int i = 0; i < listaLogros.Count; i++)
		{
			if (listaLogros[i].rewarded == 0 && listaLogros[i].progression >= listaLogros[i].objetivoProgression)
			{
				// The paid flag is set and saved before the coins are added, so the same
				// achievement is never paid twice.
				listaLogros[i].rewarded = 1;
				StartGame.guardaRewardedDelLogro(i, 1);
				monedasPorLogros += recompensaLogro;
				return i;
			}
		}
		return -1;
	}

	// Paga el reto diario completado
	public static void muestraYPagaDiario()
	{
		// Nothing guards this: each call adds another 4000, and it does not change
		// DailyAchievement.logroDailyCompletado.
		monedasPorLogros += recompensaLogro_Diario;
	}

	// Gasta un crédito de patrocinio
	public static void RestoPatrocinio()
	{
		// With no credits left, nothing is spent and nothing is saved.
		if (patrocinios > 0)
		{
			patrocinios--;
			GetSetPlayerPrefs.SetGenericPlayerPref("Patrocinios", patrocinios);
		}
	}
}
