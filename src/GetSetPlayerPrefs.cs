/*
 * Awake copies the saved PlayerPrefs values into the static fields of GameManager, TorneoOnline,
 * DailyAchievement and MenuEntrada, and uses a default for any missing key. The two season strings
 * are parsed into GameManager.puntosCorredores and cochesTemporada. The static Set* and Write*
 * methods write values back. Some of them also update the matching GameManager fields, and others
 * only store the value. The two Write* methods build comma-separated strings in the invariant
 * culture.
 */
using UnityEngine;
using System.Globalization;

/// <summary>
/// Va en la escena inicial: al despertar carga de PlayerPrefs el estado guardado en GameManager (y en
/// TorneoOnline, DailyAchievement y MenuEntrada). Sus métodos Set* guardan en PlayerPrefs.
/// </summary>
public class GetSetPlayerPrefs : MonoBehaviour
{
	/// <summary>
	/// Set only as the last step of Awake, once every value has been loaded.
	/// </summary>
	public static bool scriptGetSetPlayerPrefsLoaded;

	void Awake()
	{
		// Datos principales
		GameManager.monedas			= PlayerPrefs.GetInt("Monedas", 0);
		GameManager.estrellas		= PlayerPrefs.GetInt("Estrellas", 0);
		GameManager.patrocinios		= PlayerPrefs.GetInt("Patrocinios", 0);
		// Only a stored 1 counts as a purchase; any other value counts as none.
		GameManager.heCompradoAlgunaInApp = PlayerPrefs.GetInt("No_publi", 0) == 1;

		// "Tutorial" vale 0, 1 o 2 mientras se juegan los tutoriales y 3 cuando se han acabado
		GameManager.tutorialAcabado	= PlayerPrefs.GetInt("Tutorial", 0) >= 3;

		// Ajustes
		GameManager.Sonido_Status		= PlayerPrefs.GetString("Sound", "ON") != "OFF";
		// Any stored text other than "OFF" turns the setting on, including a missing key.
		GameManager.Musica_Status		= PlayerPrefs.GetString("Music", "ON") != "OFF";
		GameManager.camaraGuardada		= PlayerPrefs.GetInt("toggleCamera", 0);
		GameManager.controlGuardado		= PlayerPrefs.GetInt("controltype", 0);
		GameManager.showRaceLine		= PlayerPrefs.GetInt("ShowRaceLine", 1);
		GameManager.transparencyButtons	= PlayerPrefs.GetInt("TransparencyButtons", 0);
		GameManager.invertedButtons		= PlayerPrefs.GetInt("InvertedButtons", 0);
		GameManager.showButtonGas		= PlayerPrefs.GetInt("ShowButtonGas", 0);
		GameManager.controlSensibility	= PlayerPrefs.GetFloat("Sensibility", 1f);

		// Progreso y dificultad adaptativa
		GameManager.nivelDesbloqueoCampeonato	= PlayerPrefs.GetInt("NivelDesbloqueoCampeonato", 0);
		GameManager.Dificultad_General			= PlayerPrefs.GetInt("DificultadGeneral", 0);
		GameManager.victoriasConsecutivas		= PlayerPrefs.GetInt("VictoriasConsecutivas", 0);
		GameManager.derrotasConsecutivas		= PlayerPrefs.GetInt("DerrotasConsecutivas", 0);
		GameManager.numeroDeCursasSinAcabar		= PlayerPrefs.GetInt("CarrerasSinAcabar", 0);

		// Hot race
		GameManager.puedoJugarHotRace	= PlayerPrefs.GetInt("PuedoJugarHotRace", 0) == 1;
		GameManager.numTorneoHotRace	= PlayerPrefs.GetInt("NumTorneoHotRace", 0);

		// Torneo online
		TorneoOnline.ultimoTorneoConPremioEntregado	= PlayerPrefs.GetInt("UltimoTorneoConPremioEntregado", 0);
		MenuEntrada.UltimoTorneoJugado				= PlayerPrefs.GetInt("UltimoTorneoJugado", 0);

		// Reto diario
		DailyAchievement.indiceLogroDaily		= PlayerPrefs.HasKey("indiceLogroDaily") ? PlayerPrefs.GetInt("indiceLogroDaily") : -1;
		DailyAchievement.logroDailyCompletado	= PlayerPrefs.GetInt("logroDailyCompletado", 0) == 1;

		// Temporada
		GameManager.temporadaAcabada	= PlayerPrefs.GetInt("TemporadaAcabada", 0) == 1;
		GameManager.nivelTemporada		= PlayerPrefs.GetInt("NivelTemporada", 0);
		GameManager.diffSeleccionada	= PlayerPrefs.GetInt("TempDiffSeleccionada", 0);
		// A missing key gives an empty string, and both loaders accept it.
		CargaPuntosTemporada(PlayerPrefs.GetString("PuntosTemporada", string.Empty));
		CargaCochesTemporada(PlayerPrefs.GetString("CocheTemporadaClase", string.Empty));

		scriptGetSetPlayerPrefsLoaded = true;
	}

	// "0,0,0,0,0,0,0,0": los puntos de los 8 corredores
	private static void CargaPuntosTemporada(string linea)
	{
		// A new array clears the previous values. Entries that are missing or cannot be parsed
		// stay 0 because TryParse writes 0 when it fails, and entries past the eighth are ignored.
		// Example: "10,5,x" gives 10,5,0,0,0,0,0,0.
		GameManager.puntosCorredores = new int[8];
		string[] puntos = linea.Split(',');
		for (int i = 0; i < puntos.Length && i < 8; i++)
		{
			int.TryParse(puntos[i], out GameManager.puntosCorredores[i]);
		}
	}

	// Registros separados por '¢', tal como los guarda RaceManager.CerrarRankingTemporada:
	// nombreConductor,posCarrera,posClasificatoria,nombreEquipo,tiempoCarrera,puntosClasificatoria,puntosCarrera,tiempoCarreraFloat
	private static void CargaCochesTemporada(string clase)
	{
		GameManager.cochesTemporada.Clear();
		// An empty string leaves the list empty; without this check Split would give one empty
		// record and d[1] would throw.
		if (clase.Length == 0)
			return;

		foreach (string registro in clase.Split('¢'))
		{
			// Each record needs at least 8 comma-separated fields, or indexing throws; a name or
			// team containing ',' shifts every field after it.
			string[] d = registro.Split(',');
			// The numeric fields start at zero and are filled from the parsed text below.
			// int.Parse and float.Parse throw on bad text, and float.Parse reads with the current
			// culture.
			CocheTemporadaStats c = new CocheTemporadaStats(d[0], 0, 0, d[3], d[4], 0, 0, 0f);
			c.posCarrera			= int.Parse(d[1]);
			c.posClasificatoria		= int.Parse(d[2]);
			c.puntosClasificatoria	= int.Parse(d[5]);
			c.puntosCarrera			= int.Parse(d[6]);
			c.tiempoCarreraFloat	= float.Parse(d[7]);
			GameManager.cochesTemporada.Add(c);
		}
	}

	public static void SetGenericPlayerPref(string key, int valor)
	{
		PlayerPrefs.SetInt(key, valor);
	}

	public static void SetGenericPlayerPrefString(string key, string valor)
	{
		PlayerPrefs.SetString(key, valor);
	}

	// GameManager ya lleva estos valores (RaceManager anima las monedas y estrellas aparte)
	public static void SetDatosPrincipales(int estrellas, int patrocinios, int monedas)
	{
		// These only write the keys and leave GameManager's fields unchanged.
		PlayerPrefs.SetInt("Estrellas", estrellas);
		PlayerPrefs.SetInt("Patrocinios", patrocinios);
		PlayerPrefs.SetInt("Monedas", monedas);
	}

	public static void SetCarrerasSinAcabar(int carreras)
	{
		// Updates the in-memory counter and the stored key together so they stay in step.
		GameManager.numeroDeCursasSinAcabar = carreras;
		PlayerPrefs.SetInt("CarrerasSinAcabar", carreras);
	}

	public static void SetDificultadGeneral(int dificultad, int victorias, int derrotas)
	{
		GameManager.Dificultad_General		= dificultad;
		GameManager.victoriasConsecutivas	= victorias;
		GameManager.derrotasConsecutivas	= derrotas;
		PlayerPrefs.SetInt("DificultadGeneral", dificultad);
		PlayerPrefs.SetInt("VictoriasConsecutivas", victorias);
		PlayerPrefs.SetInt("DerrotasConsecutivas", derrotas);
	}

	// "Campeonato_N": pares estrellas,record por circuito (MenuEntrada.CheckNumberOfStars suma las estrellas)
	public static void WriteStringPlayerPrefs(int numCircuitos, string key, int[] numStars, float[] record)
	{
		// numStars and record need at least numCircuitos entries each. Example: 2 circuits, stars
		// {3,1}, records {62.5,70} gives "3,62.5,1,70".
		string linea = string.Empty;
		for (int i = 0; i < numCircuitos; i++)
		{
			if (i > 0)
				linea += ",";
			// The invariant culture writes '.' as the decimal separator, so a decimal comma cannot
			// add an extra field.
			linea += numStars[i] + "," + record[i].ToString(CultureInfo.InvariantCulture);
		}
		PlayerPrefs.SetString(key, linea);
	}

	// "Temporada": tríos posicion,puntos,vuelta por carrera
	public static void WriteTemporadaPlayerPrefs(int numCircuitos, string key, int[] position, int[] points, float[] lap)
	{
		string linea = string.Empty;
		for (int i = 0; i < numCircuitos; i++)
		{
			if (i > 0)
				linea += ",";
			// Example: positions {1,4}, points {10,5}, laps {31.2,30.9} give "1,10,31.2,4,5,30.9";
			// all three arrays need numCircuitos entries.
			linea += position[i] + "," + points[i] + "," + lap[i].ToString(CultureInfo.InvariantCulture);
		}
		PlayerPrefs.SetString(key, linea);
	}
}
