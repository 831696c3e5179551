/*
 * Boots the game at launch and stays alive across scene loads until its startup network work is
 * finished. Awake picks the build flavour from the MiniBikers flag; Start seeds skin defaults,
 * fills GameManager.listaLogros, syncs stored achievement progress through the guarda and lee
 * helpers, and discards cached level and skin JSON older than the built-in versions. After a four
 * second wait, CargarJson posts the device language to the server and hands the reply to the
 * online or offline parser, which fill static settings in InAppManager, AdsManager, MenuEntrada,
 * GameManager and TorneoOnline and may start download coroutines. Each download raises its own
 * flag, Update turns the flags into Json_cargado, and CargarJson destroys the object only after
 * that, while Update also routes the player to a tutorial race or the Entrada scene.
 */
using static GameCenter;
using SimpleJSON;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class StartGame : MonoBehaviour
{
	// logros /***************************************************************
	public enum logroEnum_MD
	{
		/// <summary>
		/// Each value is the index of its achievement in GameManager.listaLogros when MiniBikers is
		/// false, and the same number is passed to creaIDdelLogro, so the order must match the Add
		/// calls in Start; for example kReto_CualquierLugar = 18 selects the nineteenth entry, the
		/// one built from the _19 text keys.
		/// </summary>
		kReto_CampeonIvanovich					= 000,
		kReto_CampeonAsiatica 					= 001,
		kReto_CampeonEuropea	 				= 002,
		kReto_CampeonAmericana 					= 003,
		kReto_CampeonPrimerosPilotos 			= 004,
		kReto_CampeonMiniDrivers 				= 005,
		kReto_Vacilon							= 006,
		kReto_Dominguero 						= 007,
		kReto_Pacifista	 						= 008,
		kReto_Experimentado 					= 009,
		kReto_CampeonMiniDriverI 				= 010,
		kReto_CampeonMiniDriverII 				= 011,
		kReto_CampeonMiniDriverIII 				= 012,
		kReto_Coleccionista 					= 013,
		kReto_MaestroTuning 					= 014,	
		kReto_MaestroPowerUp	 				= 015,
		kReto_FullEquip	 						= 016,
		kReto_ExcelenteConductor 				= 017,
		kReto_CualquierLugar 					= 018,
		kReto_MonacoSinFreno 					= 019,
		kReto_MaestroTurbo 						= 020,
		kReto_MaestroApisonadora 				= 021,
		kReto_MaestroAceite 					= 022,
		kReto_MaestroBoomerang 					= 023,
		kReto_MaestroSafety	 					= 024,
		kReto_MaestroFreeze 					= 025,
		kReto_MaestroNeumatico					= 026,
		kReto_CampeonAcuatico					= 027,
		kReto_PesimoConductor					= 028,
		kReto_BajoLluvia						= 029,
		kReto_ATodoGas							= 030,
		kReto_UltimoCajon						= 031,
		kReto_MalaPunteria						= 032,
		kReto_Tifosi 							= 033,
		kReto_TresEnRaya 						= 034,
		kReto_CincoEnLinea 						= 035,
		kReto_TemporadaPerfecta 				= 036,
		kReto_IlCapo 							= 037,
		kReto_Gentleman 						= 038,
		kReto_EnRacha 							= 039,
		kReto_PerfeccionAbsoluta 				= 040,
		kReto_Remontada 						= 041,
		kReto_VenganzaHelada 					= 042,
		kReto_MalaFama 							= 043
	}
	
	/// <summary>
	/// Indexes the 38 entries Start adds when MiniBikers is true, values 0 to 37; it has fewer
	/// members than logroEnum_MD because that list skips some shared entries, so the same name can
	/// map to a different number here, e.g. kReto_MaestroTurbo is 19 here and 20 in logroEnum_MD,
	/// yet both reach the entry keyed _21.
	/// </summary>
	public enum logroEnum_MB
	{
		kReto_CampeonIvanovich					= 000,
		kReto_CampeonAsiatica 					= 001,
		kReto_CampeonEuropea	 				= 002,
		kReto_CampeonAmericana 					= 003,
		kReto_CampeonCampeonMundo 				= 004,
		kReto_CampeonMiniBikers 				= 005,
		kReto_Vacilon							= 006,
		kReto_Dominguero 						= 007,
		kReto_Pacifista	 						= 008,
		kReto_Experimentado 					= 009,
		kReto_CampeonMiniBikerI 					= 010,
		kReto_CampeonMiniBikerII 				= 011,
		kReto_CampeonMiniBikerIII 				= 012,
		kReto_Coleccionista 					= 013,
		kReto_MaestroTuning 					= 014,	
		kReto_MaestroPowerUp	 				= 015,
		kReto_FullEquip	 						= 016,
		kReto_ExcelentePiloto 					= 017,
		kReto_CualquierLugar 					= 018,
		kReto_MaestroTurbo 						= 019,
		kReto_MaestroTrueno 					= 020,
		kReto_MaestroMantequilla 				= 021,
		kReto_MaestroGallina 					= 022,
		kReto_MaestroSafety	 					= 023,
		kReto_MaestroAmetralladora 				= 024,
		kReto_MaestroMaza 						= 025,
		kReto_CampeonAcuatico					= 026,
		kReto_PesimoPiloto						= 027,
		kReto_ATodoGas							= 028,
		kReto_UltimoCajon						= 029,
		kReto_MalaPunteria						= 030,
		kReto_Tifosi 							= 031,
		kReto_TresEnRaya 						= 032,
		kReto_CincoEnLinea 						= 033,
		kReto_TemporadaPerfecta 				= 034,
		kReto_EnRacha 							= 035,
		kReto_Remontada 						= 036,
		kReto_GatilloFacil 						= 037
	}
	 /**************************************************************************/

	public static string NombreJuego;	// "MiniBikers" o "MiniDrivers" (asignado en Awake)
	/// <summary>
	/// One completion flag per download coroutine, each set whether its request succeeded or
	/// failed; Update requires Gam, Gas, Geu, Ppi, Tiv, Tmi, Coc and Ski to be true together before
	/// it sets Json_cargado.
	/// </summary>
	private bool Gam, Gas, Geu, Nca, Ppi, Tiv, Tmi, Coc, Ski;
	/// <summary>
	/// Gates the end of CargarJson: it is set directly when the fetch fails or no download is
	/// needed, otherwise by Update once the download flags are all true, and CargarJson destroys
	/// this object as soon as it reads true.
	/// </summary>
	private bool Json_cargado;

	/// <summary>
	/// ImagenShare uses logo when MiniBikers is false and logo_MB when it is true, and both write
	/// the same Logo.png file, so only one of them matters per build.
	/// </summary>
	public Texture2D logo;		// referencia a la imagen para el share (MiniDrivers)
	public Texture2D logo_MB;	// referencia a la imagen para el share (MiniBikers)

	/// <summary>
	/// Latch so Update calls LoadLevel for the Entrada scene only on the first frame the entry
	/// conditions hold; later frames find it true and skip the load.
	/// </summary>
	private bool EmpiezaENtrada;

	/// <summary>
	/// Set to true in Awake and never reset in this class.
	/// </summary>
	public static bool initSceneEstaCargada = false;

	/// <summary>
	/// Static field initialisers such as terrain read it once when the class is first used, so
	/// changing it at runtime does not update them.
	/// </summary>
	public static bool  MiniBikers = true;			// A False para subir a la tienda MiniDrivers

	/// <summary>
	/// Awake replaces this with VERSION_MB when MiniBikers is true. CargarDatosDelJson compares it
	/// as text with the server's inReview value and also parses it as an invariant-culture float
	/// against the server's version, so it must stay a plain decimal such as 7.2.
	/// </summary>
	public static string VERSION = "7.2";		// VERSION de este ejecutable para comprovación al descargar el json que nos dice si debemos mostrar un anuncio interno
	public static string VERSION_MB = "1.9";

	/// <summary>
	/// Evaluated once at class initialisation: Terrain_MB when MiniBikers is true, Terrain
	/// otherwise.
	/// </summary>
	public static string terrain = (MiniBikers==false) ? "Terrain":"Terrain_MB";

	// VERSION_JSON_Niveles_default siempre ha de tener la mayor versión encontrada:
	public static int VERSION_Niveles_JSON_default = 7;		// Esta version debe ser igual o superior a todos los Json de niveles del servidor
	/// <summary>
	/// Start discards the cached level and skin JSON when the stored Version_skins is below this,
	/// and CargarDatosDelJson only treats the server's jsonVersionSkins as new when it is above
	/// this value.
	/// </summary>
	public static int VERSION_JSON_Skins_default = 1;

	/// <summary>
	/// Each of these strings holds the full JSON text of one downloaded file, not a version number:
	/// Start copies them from PlayerPrefs when Version_niveles is present, and the matching
	/// download coroutine replaces one when its request succeeds.
	/// </summary>
	public static string VERSION_Niveles_JSON_GiraAmericana 		= "";
	public static string VERSION_Niveles_JSON_GiraAsiatica  		= "";
	public static string VERSION_Niveles_JSON_GiraEuropea   		= "";
	public static string VERSION_Niveles_JSON_NivelesCampeonatos    = "";
	public static string VERSION_Niveles_JSON_PrimerosPilotos       = "";
	public static string VERSION_Niveles_JSON_TorneoIvanovich       = "";
	public static string VERSION_Niveles_JSON_TorneoMiniDrivers     = "";
	public static string VERSION_Niveles_JSON_Coches				= "";
	/// <summary>
	/// Holds the skins JSON text, loaded and replaced the same way as the level strings above.
	/// </summary>
	public static string VERSION_JSON_Skins							= "";

	public static bool   New_version = false;
	/// <summary>
	/// While true, Update performs no scene change. CargarDatosDelJson clears it before deciding on
	/// an alert and sets it when it shows one, and the offline parser clears it; this class never
	/// clears it after an alert is shown.
	/// </summary>
	public static bool EstoyViendoUnaAlerta = false;
	/// <summary>
	/// Raised at the end of CargarJson's fetch after either parser or the built-in fallback has
	/// run.
	/// </summary>
	public static bool   actualizarDatosIdiomas = false;

	public static bool jsonCargadoEnStartGame 	= false;	// true cuando se ha cargado el json con los videos
	public static float velocidadMD = 1.75f;
	public static float velocidadMB = 1.4f ;

	/// <summary>
	/// CargarJson and CargarDatosDelJson both set each of these two fields to true.
	/// </summary>
	public static bool A_pasado_revision_def_TRUE = true;
	public static bool A_pasado_revision_def_FALSE = false ;

	public static bool dejar_ver_videos = false;
	/// <summary>
	/// Both parsers take it from the url of the first element of the server's anuncios array.
	/// </summary>
	public static string Url_anuncio_interno = "" ;

	/// <summary>
	/// Start replaces the default from Application.systemLanguage, and CargarJson posts it as the
	/// language form field; languages not listed in Start keep en.
	/// </summary>
	public static string idi = "en";             // es : español  ---   en : inglés

	/// <summary>
	/// Start loads it from the LeaderBoardScore int only when that key exists; otherwise it stays
	/// 0.
	/// </summary>
	public static long leaderBoardScore = 0;

	private bool necesitoEsperar = false ;

	/// <summary>
	/// Runs before Start, so NombreJuego and VERSION are ready before CargarJson builds its URL and
	/// compares versions. DontDestroyOnLoad keeps this object and its running coroutines alive when
	/// Update loads another scene; the object is removed only by the Destroy at the end of
	/// CargarJson.
	/// </summary>
	private void Awake()
	{
		Debug.Log ("TEMPORADA PREF: " + PlayerPrefs.GetString ("Temporada"));
		initSceneEstaCargada = true ;

		DontDestroyOnLoad(this.gameObject);

		if (MiniBikers)
		{
			NombreJuego = "MiniBikers"	;			// la asigno así Temporalmente hasta que tenga hecho en el server
		}
		else
		{
			NombreJuego = "MiniDrivers"	;
		}

		// Because VERSION is static, the MiniBikers build reports 1.9 to every version comparison,
		// while the other build keeps 7.2.
		if ( MiniBikers)
		{
			VERSION = VERSION_MB;
		}
	}

	// Use this for initialization
	void Start()
	{
		// Set at every launch, before any network data is read.
		dejar_ver_videos = true;
		// Each skin key is written as Default only when it is absent, so a choice saved on an
		// earlier launch is never overwritten here.
		if (PlayerPrefs.HasKey("Skin_Ivanovich") == false) {PlayerPrefs.SetString("Skin_Ivanovich","Default");}
		if (PlayerPrefs.HasKey("Skin_MiniDriver") == false) {PlayerPrefs.SetString("Skin_MiniDriver","Default");}

		if (PlayerPrefs.HasKey("Skin_Minauber2") == false) {PlayerPrefs.SetString("Skin_Minauber2","Default");}
		if (PlayerPrefs.HasKey("Skin_Minauber1") == false) {PlayerPrefs.SetString("Skin_Minauber1","Default");}

		if (PlayerPrefs.HasKey("Skin_Minotus2") == false) {PlayerPrefs.SetString("Skin_Minotus2","Default");}
		if (PlayerPrefs.HasKey("Skin_Minotus1") == false) {PlayerPrefs.SetString("Skin_Minotus1","Default");}

		if (PlayerPrefs.HasKey("Skin_MiniRosso2") == false) {PlayerPrefs.SetString("Skin_MiniRosso2","Default");}
		if (PlayerPrefs.HasKey("Skin_MiniRosso1") == false) {PlayerPrefs.SetString("Skin_MiniRosso1","Default");}

		if (PlayerPrefs.HasKey("Skin_ForceMini2") == false) {PlayerPrefs.SetString("Skin_ForceMini2","Default");}
		if (PlayerPrefs.HasKey("Skin_ForceMini1") == false) {PlayerPrefs.SetString("Skin_ForceMini1","Default");}

		if (PlayerPrefs.HasKey("Skin_MiniClaren2") == false) {PlayerPrefs.SetString("Skin_MiniClaren2","Default");}
		if (PlayerPrefs.HasKey("Skin_MiniClaren1") == false) {PlayerPrefs.SetString("Skin_MiniClaren1","Default");}

		if (PlayerPrefs.HasKey("Skin_Minirrari2") == false) {PlayerPrefs.SetString("Skin_Minirrari2","Default");}
		if (PlayerPrefs.HasKey("Skin_Minirrari1") == false) {PlayerPrefs.SetString("Skin_Minirrari1","Default");}

		if (PlayerPrefs.HasKey("Skin_Miniams2") == false) {PlayerPrefs.SetString("Skin_Miniams2","Default");}
		if (PlayerPrefs.HasKey("Skin_Miniams1") == false) {PlayerPrefs.SetString("Skin_Miniams1","Default");}

		if (PlayerPrefs.HasKey("Skin_MiniBull2") == false) {PlayerPrefs.SetString("Skin_MiniBull2","Default");}
		if (PlayerPrefs.HasKey("Skin_MiniBull1") == false) {PlayerPrefs.SetString("Skin_MiniBull1","Default");}

		if (PlayerPrefs.HasKey("Skin_Minicedes2") == false) {PlayerPrefs.SetString("Skin_Minicedes2","Default");}
		if (PlayerPrefs.HasKey("Skin_Minicedes1") == false) {PlayerPrefs.SetString("Skin_Minicedes1","Default");}

		if (PlayerPrefs.HasKey("Skin_Minior2") == false) {PlayerPrefs.SetString("Skin_Minior2","Default");}
		if (PlayerPrefs.HasKey("Skin_Minior1") == false) {PlayerPrefs.SetString("Skin_Minior1","Default");}

		// Entries are appended without clearing GameManager.listaLogros, so the logroEnum_MD and
		// logroEnum_MB indices hold only if the list is empty when Start runs. The position of
		// each Add is its index: 44 entries are added for one build and 38 for the other, and
		// every later lookup by enum value depends on this order.
		if (MiniBikers == false)
		{
			// creo los logros de la parte MiniDrivers
			GameManager.listaLogros.Add(new Logro(0, 150, false,	IdiomaManager.IdiomaKey("AchievementTitle_1"),		IdiomaManager.IdiomaKey("AchievementText_1"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, false,		IdiomaManager.IdiomaKey("AchievementTitle_2"),		IdiomaManager.IdiomaKey("AchievementText_2"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, false,		IdiomaManager.IdiomaKey("AchievementTitle_3"),		IdiomaManager.IdiomaKey("AchievementText_3"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, false,		IdiomaManager.IdiomaKey("AchievementTitle_4"),		IdiomaManager.IdiomaKey("AchievementText_4"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, false,		IdiomaManager.IdiomaKey("AchievementTitle_5"),		IdiomaManager.IdiomaKey("AchievementText_5"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, false,		IdiomaManager.IdiomaKey("AchievementTitle_6"),		IdiomaManager.IdiomaKey("AchievementText_6"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_7"),		IdiomaManager.IdiomaKey("AchievementText_7"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, false,		IdiomaManager.IdiomaKey("AchievementTitle_8"),		IdiomaManager.IdiomaKey("AchievementText_8"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_9"),		IdiomaManager.IdiomaKey("AchievementText_9"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 100, false,	IdiomaManager.IdiomaKey("AchievementTitle_10"),		IdiomaManager.IdiomaKey("AchievementText_10"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, false,		IdiomaManager.IdiomaKey("AchievementTitle_11"),		IdiomaManager.IdiomaKey("AchievementText_11"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, false,		IdiomaManager.IdiomaKey("AchievementTitle_12"),		IdiomaManager.IdiomaKey("AchievementText_12"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, false,		IdiomaManager.IdiomaKey("AchievementTitle_13"),		IdiomaManager.IdiomaKey("AchievementText_13"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 20, false,		IdiomaManager.IdiomaKey("AchievementTitle_14"),		IdiomaManager.IdiomaKey("AchievementText_14"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, false,		IdiomaManager.IdiomaKey("AchievementTitle_15"),		IdiomaManager.IdiomaKey("AchievementText_15"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, false,		IdiomaManager.IdiomaKey("AchievementTitle_16"),		IdiomaManager.IdiomaKey("AchievementText_16"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, false,		IdiomaManager.IdiomaKey("AchievementTitle_17"),		IdiomaManager.IdiomaKey("AchievementText_17"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_18"),		IdiomaManager.IdiomaKey("AchievementText_18"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 20, false,		IdiomaManager.IdiomaKey("AchievementTitle_19"),		IdiomaManager.IdiomaKey("AchievementText_19"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_20"),		IdiomaManager.IdiomaKey("AchievementText_20"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 50, false,		IdiomaManager.IdiomaKey("AchievementTitle_21"),		IdiomaManager.IdiomaKey("AchievementText_21"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 50, false,		IdiomaManager.IdiomaKey("AchievementTitle_22"),		IdiomaManager.IdiomaKey("AchievementText_22"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 50, false,		IdiomaManager.IdiomaKey("AchievementTitle_23"),		IdiomaManager.IdiomaKey("AchievementText_23"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 50, false,		IdiomaManager.IdiomaKey("AchievementTitle_24"),		IdiomaManager.IdiomaKey("AchievementText_24"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 50, false,		IdiomaManager.IdiomaKey("AchievementTitle_25"),		IdiomaManager.IdiomaKey("AchievementText_25"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 50, false,		IdiomaManager.IdiomaKey("AchievementTitle_26"),		IdiomaManager.IdiomaKey("AchievementText_26"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 50, false,		IdiomaManager.IdiomaKey("AchievementTitle_27"),		IdiomaManager.IdiomaKey("AchievementText_27"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_28"),		IdiomaManager.IdiomaKey("AchievementText_28"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_29"),		IdiomaManager.IdiomaKey("AchievementText_29"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_30"),		IdiomaManager.IdiomaKey("AchievementText_30"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_31"),		IdiomaManager.IdiomaKey("AchievementText_31"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_32"),		IdiomaManager.IdiomaKey("AchievementText_32"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_33"),		IdiomaManager.IdiomaKey("AchievementText_33"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_34"),		IdiomaManager.IdiomaKey("AchievementText_34"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_35"),		IdiomaManager.IdiomaKey("AchievementText_35"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_36"),		IdiomaManager.IdiomaKey("AchievementText_36"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, false,		IdiomaManager.IdiomaKey("AchievementTitle_37"),		IdiomaManager.IdiomaKey("AchievementText_37"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, false,		IdiomaManager.IdiomaKey("AchievementTitle_38"),		IdiomaManager.IdiomaKey("AchievementText_38"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, false,		IdiomaManager.IdiomaKey("AchievementTitle_39"),		IdiomaManager.IdiomaKey("AchievementText_39"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_40"),		IdiomaManager.IdiomaKey("AchievementText_40"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_41"),		IdiomaManager.IdiomaKey("AchievementText_41"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_42"),		IdiomaManager.IdiomaKey("AchievementText_42"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_43"),		IdiomaManager.IdiomaKey("AchievementText_43"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_44"),		IdiomaManager.IdiomaKey("AchievementText_44"), 0)	);
		}
		else
		{
			// creo los logros de la parte MiniBikers
			GameManager.listaLogros.Add(new Logro(0, 150, false,	IdiomaManager.IdiomaKey("AchievementTitle_1"),		IdiomaManager.IdiomaKey("AchievementText_1"), 0)	);
			// Keys with the _MB suffix replace the shared text where this build differs, and the
			// shared entries 20, 30, 38, 39, 41 and 44 are not added, which is why logroEnum_MB
			// numbers drift from logroEnum_MD after index 18.
			GameManager.listaLogros.Add(new Logro(0, 1, false,		IdiomaManager.IdiomaKey("AchievementTitle_2"),		IdiomaManager.IdiomaKey("AchievementText_2"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, false,		IdiomaManager.IdiomaKey("AchievementTitle_3"),		IdiomaManager.IdiomaKey("AchievementText_3"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, false,		IdiomaManager.IdiomaKey("AchievementTitle_4"),		IdiomaManager.IdiomaKey("AchievementText_4"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, false,		IdiomaManager.IdiomaKey("AchievementTitle_5"),		IdiomaManager.IdiomaKey("AchievementText_5"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, false,		IdiomaManager.IdiomaKey("AchievementTitle_6_MB"),	IdiomaManager.IdiomaKey("AchievementText_6_MB"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_7"),		IdiomaManager.IdiomaKey("AchievementText_7"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, false,		IdiomaManager.IdiomaKey("AchievementTitle_8"),		IdiomaManager.IdiomaKey("AchievementText_8"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_9"),		IdiomaManager.IdiomaKey("AchievementText_9"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 100, false,	IdiomaManager.IdiomaKey("AchievementTitle_10"),		IdiomaManager.IdiomaKey("AchievementText_10"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, false,		IdiomaManager.IdiomaKey("AchievementTitle_11_MB"),	IdiomaManager.IdiomaKey("AchievementText_11_MB"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, false,		IdiomaManager.IdiomaKey("AchievementTitle_12_MB"),	IdiomaManager.IdiomaKey("AchievementText_12_MB"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, false,		IdiomaManager.IdiomaKey("AchievementTitle_13_MB"),	IdiomaManager.IdiomaKey("AchievementText_13_MB"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 20, false,		IdiomaManager.IdiomaKey("AchievementTitle_14_MB"),	IdiomaManager.IdiomaKey("AchievementText_14_MB"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, false,		IdiomaManager.IdiomaKey("AchievementTitle_15_MB"), IdiomaManager.IdiomaKey("AchievementText_15_MB"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, false,		IdiomaManager.IdiomaKey("AchievementTitle_16_MB"), IdiomaManager.IdiomaKey("AchievementText_16_MB"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, false,		IdiomaManager.IdiomaKey("AchievementTitle_17_MB"), IdiomaManager.IdiomaKey("AchievementText_17_MB"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_18_MB"), IdiomaManager.IdiomaKey("AchievementText_18_MB"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 20, false,		IdiomaManager.IdiomaKey("AchievementTitle_19"),	IdiomaManager.IdiomaKey("AchievementText_19"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 50, false,		IdiomaManager.IdiomaKey("AchievementTitle_21"),		IdiomaManager.IdiomaKey("AchievementText_21"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 50, false,		IdiomaManager.IdiomaKey("AchievementTitle_22_MB"),	IdiomaManager.IdiomaKey("AchievementText_22_MB"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 50, false,		IdiomaManager.IdiomaKey("AchievementTitle_23_MB"),	IdiomaManager.IdiomaKey("AchievementText_23_MB"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 50, false,		IdiomaManager.IdiomaKey("AchievementTitle_24_MB"),	IdiomaManager.IdiomaKey("AchievementText_24_MB"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 50, false,		IdiomaManager.IdiomaKey("AchievementTitle_25"),		IdiomaManager.IdiomaKey("AchievementText_25"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 50, false,		IdiomaManager.IdiomaKey("AchievementTitle_26_MB"),	IdiomaManager.IdiomaKey("AchievementText_26_MB"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 50, false,		IdiomaManager.IdiomaKey("AchievementTitle_27_MB"),	IdiomaManager.IdiomaKey("AchievementText_27_MB"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_28"),		IdiomaManager.IdiomaKey("AchievementText_28"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_29_MB"), IdiomaManager.IdiomaKey("AchievementText_29_MB"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_31"),		IdiomaManager.IdiomaKey("AchievementText_31"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_32"),		IdiomaManager.IdiomaKey("AchievementText_32"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_33"),		IdiomaManager.IdiomaKey("AchievementText_33"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_34"),		IdiomaManager.IdiomaKey("AchievementText_34"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_35_MB"),	IdiomaManager.IdiomaKey("AchievementText_35_MB"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_36_MB"),	IdiomaManager.IdiomaKey("AchievementText_36_MB"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, false,		IdiomaManager.IdiomaKey("AchievementTitle_37"),		IdiomaManager.IdiomaKey("AchievementText_37"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_40"),		IdiomaManager.IdiomaKey("AchievementText_40"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_42"),		IdiomaManager.IdiomaKey("AchievementText_42"), 0)	);
			GameManager.listaLogros.Add(new Logro(0, 1, true,		IdiomaManager.IdiomaKey("AchievementTitle_43_MB"),	IdiomaManager.IdiomaKey("AchievementText_43_MB"), 0)	);

		}
		// Expected to log 44 when MiniBikers is false and 38 when it is true.
		Debug.Log ("GameManager.listaLogros.Count: " + GameManager.listaLogros.Count);
		// obtengo el indice del logro del dia
		if (DailyAchievement.indiceLogroDaily == -1)
		{
			// When indiceLogroDaily is still -1, a new index is requested and persisted under the
			// indiceLogroDaily key so later reads find it.
			DailyAchievement.indiceLogroDaily = DailyAchievement.dameSiguienteRetoDiarioDisponible();
			PlayerPrefs.SetInt("indiceLogroDaily", DailyAchievement.indiceLogroDaily);
		}

		// inicializo los datos de los logros
		inicializarLogros();

		// calculo los circuitos que tenemos completados
		if (MiniBikers == false)
		{
			// The target of the circuits achievement is replaced by the total circuit count after
			// inicializarLogros has already reported that entry against its listed target, so the
			// guardaProgresoDelLogro call below is the first report that uses this count.
			GameManager.listaLogros[(int)logroEnum_MD.kReto_CualquierLugar].objetivoProgression = GameManager.numeroDeCircuitosTotales;
		}
		else
		{
			GameManager.listaLogros[(int)logroEnum_MB.kReto_CualquierLugar].objetivoProgression = GameManager.numeroDeCircuitosTotales;
		}

		// Counts completed circuits from the Circuito_i keys, where 1 means completed. Missing
		// keys are created as 0, so the loop also back-fills first-launch data; with 5 circuits
		// and keys 0 and 3 set to 1, the count is 2.
		int numeroDeCircuitosCompletadosTotales = 0;

		for (int i = 0; i < GameManager.numeroDeCircuitosTotales; i++)
		{
			// si no hay circuito creo el circuito como no completado
			if (!PlayerPrefs.HasKey("Circuito_" + i.ToString()))
			{
				PlayerPrefs.SetInt("Circuito_" + i.ToString(), 0);
			}
			else
			{
				if (PlayerPrefs.GetInt("Circuito_" + i.ToString()) == 1)
				{
					numeroDeCircuitosCompletadosTotales++;
				}
			}
		}

		// una ves contados los circuitos guardo el progreso del logro
		if (MiniBikers == false)
		{
			// Storing the count through guardaProgresoDelLogro both persists it and reports it;
			// with 2 of 40 circuits completed it reports (int)(200f / 40) = 5 percent.
			guardaProgresoDelLogro((int)logroEnum_MD.kReto_CualquierLugar, numeroDeCircuitosCompletadosTotales);
		}
		else
		{
			guardaProgresoDelLogro((int)logroEnum_MB.kReto_CualquierLugar, numeroDeCircuitosCompletadosTotales);
		}

		// mostramos logros, averiguamos tamaño del content:
		AchievementListAutoSize.numLogros = GameManager.listaLogros.Count;

		// Keeps the screen awake for the whole session, not only during startup.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Runs on the main thread before the fetch is scheduled; an exception from the file write
		// would end Start before esperaParaCargar is started.
		ImagenShare();
		if (PlayerPrefs.HasKey("LeaderBoardScore"))
		{
			leaderBoardScore = PlayerPrefs.GetInt("LeaderBoardScore", 0);
		}

		// SI LA VERSION EN EL PLAYERPREFS ES INFERIOR A L'ACTUAL BORRAR PlayerPrefs DEL JSON NIVELES
		bool borradoNecesario = false;

		// If the stored levels or skins version is below its built-in default, the cached level and skin
		// JSON is discarded, so the built-in data is used and the server versions are fetched
		// again.
		if (PlayerPrefs.HasKey ("Version_niveles")) 		// si tengo el string PlayerPrefs tengo que tengo el contenido de VERSION_Niveles_JSON
		{
			int versionEnJuego = PlayerPrefs.GetInt("Version_niveles");
			// Example: a stored Version_niveles of 6 against a default of 7 marks the cache stale;
			// a stored 7 or 8 keeps it.
			if (versionEnJuego < VERSION_Niveles_JSON_default) {borradoNecesario = true; }
		}

		if (PlayerPrefs.HasKey ("Version_skins")) 		// si tengo el string PlayerPrefs tengo que tengo el contenido de VERSION_Niveles_JSON
		{
			int versionEnJuego = PlayerPrefs.GetInt("Version_skins");
			// One flag covers both checks, so a stale skins version alone also wipes every level
			// cache.
			if (versionEnJuego < VERSION_JSON_Skins_default) {borradoNecesario = true; }
		}

		if (borradoNecesario == true)
		{
			Debug.Log ("debo Borrar playerprefs json niveles");

			// Removing Version_niveles has two effects: the copy from PlayerPrefs further down is
			// skipped, and CargarDatosDelJson reads lastversion as 0, so any server jsonVersion
			// above the built-in default triggers a fresh download.
			PlayerPrefs.DeleteKey			("Version_niveles"					);
			PlayerPrefs.DeleteKey			("VERSION_Niveles_JSON_GiraAmericana");
			PlayerPrefs.DeleteKey			("VERSION_Niveles_JSON_GiraAsiatica");
			PlayerPrefs.DeleteKey			("VERSION_Niveles_JSON_GiraEuropea"		);
			PlayerPrefs.DeleteKey			("VERSION_Niveles_JSON_PrimerosPilotos"	);
			PlayerPrefs.DeleteKey			("VERSION_Niveles_JSON_TorneoIvanovich"	);
			PlayerPrefs.DeleteKey			("VERSION_Niveles_JSON_TorneoMiniDrivers");
			PlayerPrefs.DeleteKey			("VERSION_Niveles_JSON_Coches"			);
			PlayerPrefs.DeleteKey			("VERSION_JSON_Skins"					);
		}

		// obtengo lenguaje del dispositivo
		String s;
		// The name of the systemLanguage enum value is compared as text, and the resulting code is
		// what CargarJson posts; for example German maps to gr and Japanese to jp.
		s = Application.systemLanguage.ToString();

		if (s == "Spanish")
			idi= "es"; 	
		else if(s == "English")
			idi= "en";	
		else if(s == "Portuguese")
			idi= "pt";
		else if(s == "French")
			idi= "fr";
		else if(s == "German")
			idi= "gr";
		else if(s == "Japanese")
			idi= "jp"; 
		else			// Turco, Rusom Indonesio,etc
			idi= "en";		// inglés por die facto
	

		// The cached JSON texts are copied into the static strings only when Version_niveles
		// survived the staleness check; after a wipe the strings keep their initial values until a
		// download fills them.
		if (PlayerPrefs.HasKey ("Version_niveles")) 		// si tengo el string PlayerPrefs tengo que tengo el contenido de VERSION_Niveles_JSON
		{
			Debug.Log ("<<<<<<<<<<<<<------------------------ Tengo Estoreados ");

			VERSION_Niveles_JSON_GiraAmericana 		= PlayerPrefs.GetString("VERSION_Niveles_JSON_GiraAmericana");
			VERSION_Niveles_JSON_GiraAsiatica 		= PlayerPrefs.GetString("VERSION_Niveles_JSON_GiraAsiatica");
			VERSION_Niveles_JSON_GiraEuropea   		= PlayerPrefs.GetString("VERSION_Niveles_JSON_GiraEuropea");
			VERSION_Niveles_JSON_PrimerosPilotos    = PlayerPrefs.GetString("VERSION_Niveles_JSON_PrimerosPilotos");
			VERSION_Niveles_JSON_TorneoIvanovich    = PlayerPrefs.GetString("VERSION_Niveles_JSON_TorneoIvanovich");
			VERSION_Niveles_JSON_TorneoMiniDrivers  = PlayerPrefs.GetString("VERSION_Niveles_JSON_TorneoMiniDrivers");
			VERSION_Niveles_JSON_Coches 			= PlayerPrefs.GetString("VERSION_Niveles_JSON_Coches");
			VERSION_JSON_Skins 						= PlayerPrefs.GetString("VERSION_JSON_Skins");
		}

		// Start returns at once; the fetch begins only after esperaParaCargar's wait.
		StartCoroutine(esperaParaCargar());
	}

	/// <summary>
	/// Loads each entry's progression and rewarded value from PlayerPrefs, reports its completion,
	/// and writes default keys for entries that have none. A reached target reports 100; a target
	/// above 1 reports the truncated percentage, e.g. 37 of 150 gives 3700f / 150 = 24.67, reported
	/// as 24; a target of 1 reports 0 until it is reached.
	/// </summary>
	public static void inicializarLogros()
	{		
		for (int i = 0; i < GameManager.listaLogros.Count; i++)
		{
			GameManager.listaLogros[i].progression = leeProgresoDelLogro(i);
			GameManager.listaLogros[i].rewarded = leeRewardedDelLogro(i);
			if (GameManager.listaLogros[i].progression >= GameManager.listaLogros[i].objetivoProgression)	
			{
				GameCenterScript.Report_Achievement_GooglePlay(creaIDdelLogro(i), 100);
			}
			else
			{			
				if (GameManager.listaLogros[i].objetivoProgression > 1)
				{
					// Re-reads progress from PlayerPrefs instead of using the value just assigned;
					// both come from the same Logo_i key, so they agree.
					int progress = leeProgresoDelLogro(i);
					// The multiplication by 100 is done in int before conversion to float, so it
					// would wrap only for progress beyond about 21 million.
					float porcent = progress * 100;
					float porcentajeCompletado = porcent / GameManager.listaLogros[i].objetivoProgression;
					int porcentajeReportado = (int) porcentajeCompletado;
					GameCenterScript.Report_Achievement_GooglePlay(creaIDdelLogro(i), porcentajeReportado);
				}
				else
				{
					GameCenterScript.Report_Achievement_GooglePlay(creaIDdelLogro(i), 0);
				}

			}

			// Keys are written only when missing, so a first launch creates Logro_i and
			// LogroRewarded_i as 0 and existing values stay untouched; the guardaProgresoDelLogro
			// call also reports the entry a second time.
			if (!PlayerPrefs.HasKey("Logro_" + i.ToString()))
			{
				guardaProgresoDelLogro(i, GameManager.listaLogros[i].progression);
			}
			if (!PlayerPrefs.HasKey("LogroRewarded_" + i.ToString()))
			{
				guardaRewardedDelLogro(i, GameManager.listaLogros[i].rewarded);
			}
		}
	}

	/// <summary>
	/// Sets the stored value rather than adding to it, so callers pass the new total. It writes
	/// PlayerPrefs, updates the in-memory entry, then reports with the same percentage rule as
	/// inicializarLogros. numLogro must be a valid index into GameManager.listaLogros.
	/// </summary>
	public static void guardaProgresoDelLogro(int numLogro, int progresoLogro)
	{
		string ID = "Logro_" + numLogro.ToString();
		PlayerPrefs.SetInt(ID, progresoLogro);
		GameManager.listaLogros[numLogro].progression = progresoLogro;
		if (GameManager.listaLogros[numLogro].progression >= GameManager.listaLogros[numLogro].objetivoProgression)
		{
			GameCenterScript.Report_Achievement_GooglePlay(creaIDdelLogro(numLogro), 100 );
		}
		else
		{
			if (GameManager.listaLogros[numLogro].objetivoProgression > 1)
			{
				int progress = leeProgresoDelLogro(numLogro);
				float porcent = progress * 100;
				float porcentajeCompletado = porcent / GameManager.listaLogros[numLogro].objetivoProgression;
				int porcentajeReportado = (int) porcentajeCompletado;
				GameCenterScript.Report_Achievement_GooglePlay(creaIDdelLogro(numLogro), porcentajeReportado);
			}
			else
			{
				GameCenterScript.Report_Achievement_GooglePlay(creaIDdelLogro(numLogro), 0 );
			}			
		}
	}

	/// <summary>
	/// Returns 0 for an index that was never saved, which inicializarLogros relies on for first
	/// launches.
	/// </summary>
	public static int leeProgresoDelLogro(int numLogro)
	{
		string ID = "Logro_" + numLogro.ToString();
		if (PlayerPrefs.HasKey(ID))
		{
			return PlayerPrefs.GetInt(ID);
		}
		else
		{
			return 0;
		}
	}

	/// <summary>
	/// Stores the rewarded state as an int under LogroRewarded_i; in this class it only writes back
	/// what leeRewardedDelLogro returned.
	/// </summary>
	public static void guardaRewardedDelLogro(int numLogro, int logroRewarded)
	{
		string ID = "LogroRewarded_" + numLogro.ToString();
		PlayerPrefs.SetInt(ID, logroRewarded);
	}

	/// <summary>
	/// Returns 0 when the key is missing, the same convention as leeProgresoDelLogro.
	/// </summary>
	public static int leeRewardedDelLogro(int numLogro)
	{
		string ID = "LogroRewarded_" + numLogro.ToString();
		if (PlayerPrefs.HasKey(ID))
		{
			return PlayerPrefs.GetInt(ID);
		}
		else
		{
			return 0;
		}
	}

	/// <summary>
	/// Maps a list index to the achievement ID string for the current build, e.g. 7 with MiniBikers
	/// true gives ACHIEVEMENT_ID_MB_07; an index outside the listed cases returns an empty string.
	/// </summary>
	public static string creaIDdelLogro(int logroIDinterna)
	{
		if (!MiniBikers)
		{
			switch (logroIDinterna) 
			{
			case 00: return "ACHIEVEMENT_ID_MD_00";
			case 01: return "ACHIEVEMENT_ID_MD_01";
			case 02: return "ACHIEVEMENT_ID_MD_02";
			case 03: return "ACHIEVEMENT_ID_MD_03";
			case 04: return "ACHIEVEMENT_ID_MD_04";
			case 05: return "ACHIEVEMENT_ID_MD_05";
			case 06: return "ACHIEVEMENT_ID_MD_06";
			case 07: return "ACHIEVEMENT_ID_MD_07";
			case 08: return "ACHIEVEMENT_ID_MD_08";
			case 09: return "ACHIEVEMENT_ID_MD_09";
			case 10: return "ACHIEVEMENT_ID_MD_10";
			case 11: return "ACHIEVEMENT_ID_MD_11";
			case 12: return "ACHIEVEMENT_ID_MD_12";
			case 13: return "ACHIEVEMENT_ID_MD_13";
			case 14: return "ACHIEVEMENT_ID_MD_14";
			case 15: return "ACHIEVEMENT_ID_MD_15";
			case 16: return "ACHIEVEMENT_ID_MD_16";
			case 17: return "ACHIEVEMENT_ID_MD_17";
			case 18: return "ACHIEVEMENT_ID_MD_18";
			case 19: return "ACHIEVEMENT_ID_MD_19";
			case 20: return "ACHIEVEMENT_ID_MD_20";
			case 21: return "ACHIEVEMENT_ID_MD_21";
			case 22: return "ACHIEVEMENT_ID_MD_22";
			case 23: return "ACHIEVEMENT_ID_MD_23";
			case 24: return "ACHIEVEMENT_ID_MD_24";
			case 25: return "ACHIEVEMENT_ID_MD_25";
			case 26: return "ACHIEVEMENT_ID_MD_26";
			case 27: return "ACHIEVEMENT_ID_MD_27";
			case 28: return "ACHIEVEMENT_ID_MD_28";
			case 29: return "ACHIEVEMENT_ID_MD_29";
			case 30: return "ACHIEVEMENT_ID_MD_30";
			case 31: return "ACHIEVEMENT_ID_MD_31";
			case 32: return "ACHIEVEMENT_ID_MD_32";
			case 33: return "ACHIEVEMENT_ID_MD_33";
			case 34: return "ACHIEVEMENT_ID_MD_34";
			case 35: return "ACHIEVEMENT_ID_MD_35";
			case 36: return "ACHIEVEMENT_ID_MD_36";
			case 37: return "ACHIEVEMENT_ID_MD_37";
			case 38: return "ACHIEVEMENT_ID_MD_38";
			case 39: return "ACHIEVEMENT_ID_MD_39";
			case 40: return "ACHIEVEMENT_ID_MD_40";
			case 41: return "ACHIEVEMENT_ID_MD_41";
			case 42: return "ACHIEVEMENT_ID_MD_42";
			case 43: return "ACHIEVEMENT_ID_MD_43";
			default: return "";
			}
		}
		else
		{
			switch (logroIDinterna) 
			{
			case 00: return "ACHIEVEMENT_ID_MB_00";
			case 01: return "ACHIEVEMENT_ID_MB_01";
			case 02: return "ACHIEVEMENT_ID_MB_02";
			case 03: return "ACHIEVEMENT_ID_MB_03";
			case 04: return "ACHIEVEMENT_ID_MB_04";
			case 05: return "ACHIEVEMENT_ID_MB_05";
			case 06: return "ACHIEVEMENT_ID_MB_06";
			case 07: return "ACHIEVEMENT_ID_MB_07";
			case 08: return "ACHIEVEMENT_ID_MB_08";
			case 09: return "ACHIEVEMENT_ID_MB_09";
			case 10: return "ACHIEVEMENT_ID_MB_10";
			case 11: return "ACHIEVEMENT_ID_MB_11";
			case 12: return "ACHIEVEMENT_ID_MB_12";
			case 13: return "ACHIEVEMENT_ID_MB_13";
			case 14: return "ACHIEVEMENT_ID_MB_14";
			case 15: return "ACHIEVEMENT_ID_MB_15";
			case 16: return "ACHIEVEMENT_ID_MB_16";
			case 17: return "ACHIEVEMENT_ID_MB_17";
			case 18: return "ACHIEVEMENT_ID_MB_18";
			case 19: return "ACHIEVEMENT_ID_MB_19";
			case 20: return "ACHIEVEMENT_ID_MB_20";
			case 21: return "ACHIEVEMENT_ID_MB_21";
			case 22: return "ACHIEVEMENT_ID_MB_22";
			case 23: return "ACHIEVEMENT_ID_MB_23";
			case 24: return "ACHIEVEMENT_ID_MB_24";
			case 25: return "ACHIEVEMENT_ID_MB_25";
			case 26: return "ACHIEVEMENT_ID_MB_26";
			case 27: return "ACHIEVEMENT_ID_MB_27";
			case 28: return "ACHIEVEMENT_ID_MB_28";
			case 29: return "ACHIEVEMENT_ID_MB_29";
			case 30: return "ACHIEVEMENT_ID_MB_30";
			case 31: return "ACHIEVEMENT_ID_MB_31";
			case 32: return "ACHIEVEMENT_ID_MB_32";
			case 33: return "ACHIEVEMENT_ID_MB_33";
			case 34: return "ACHIEVEMENT_ID_MB_34";
			case 35: return "ACHIEVEMENT_ID_MB_35";
			case 36: return "ACHIEVEMENT_ID_MB_36";
			case 37: return "ACHIEVEMENT_ID_MB_37";
			case 38: return "ACHIEVEMENT_ID_MB_38";
			default: return "";
			}
		}
	}
		
	/// <summary>
	/// Overwrites Logo.png in Application.persistentDataPath on every launch with the logo of the
	/// current build. EncodeToPNG needs a readable texture, and File.WriteAllBytes throws on I/O
	/// errors.
	/// </summary>
	void ImagenShare()
	{
		string imagePath = Path.Combine(Application.persistentDataPath,"Logo.png");
		if (MiniBikers)
		{
			File.WriteAllBytes(imagePath, logo_MB.EncodeToPNG());
		}
		else
		{   
			File.WriteAllBytes(imagePath, logo.EncodeToPNG());
		}	
	}

	/// <summary>
	/// Cancels earlier local notifications and schedules new ones. tm is the first offset: 24
	/// tournament notices get IDs 1000 to 1023 and tm grows by 604800 per step, so tm = 3600 gives
	/// 3600, 608400, 1213200 and so on. With MiniBikers false it also schedules a video notice for
	/// each fixed race date that still lies ahead.
	/// </summary>
	private void Envia_Notificaciones(long tm)
	{
		string textoVideoNuevo;
		if (MiniBikers == false)
		{
			textoVideoNuevo = "There s a new MiniDrivers video available: ";
		}
		else
		{
			textoVideoNuevo = "There s a new MiniBikers video available: ";
		}

		// ParseExact with format g and the invariant culture expects month/day/year followed by
		// hour:minute, so every date string below must keep that shape or ParseExact throws.
		CultureInfo provider = CultureInfo.InvariantCulture;
		String format = "g";
		DateTime today = DateTime.Now; 

		List<string> TorneoCarreraCountDown = new List<string>();
		List<string> CircuitosCarreras = new List<string>();

		// today is captured once, so every span below is measured from the same instant. The
		// parsed dates carry no time zone, so each span assumes device-local time; a span is
		// negative while its date is still ahead.
		Func<DateTime, TimeSpan> now = dt => today -dt;
		
		string XIIInvierno2016Final = "03/25/2016 21:00";
		string I2016RoadAustralia = "04/08/2016 21:00";
		string II2016BahreinInternational = "04/22/2016 21:00";
		string III2016ChinaTemporada = "05/06/2016 21:00";
		string IV2016RussiaBreakersMechanic = "05/20/2016 21:00";
		string V2016SpainWheel = "06/03/2016 21:00";
		string VI2016MonacoMini = "06/17/2016 21:00";
		string VI12016CanadaSpeedCircuito = "06/24/2016 21:00";
		string VII2016BakuMinibol = "07/08/2016 21:00";
		string VIII2016AustriaMeisterschaft = "07/15/2016 21:00";
		string IX2016UKShiftburg = "07/29/2016 21:00";
		string X2016HungaryAutodromo = "08/05/2016 21:00";
		string XI2016BelgiumEmpire = "09/02/2016 21:00";
		string XII2016ItalyTeam = "09/09/2016 21:00";
		string XIII2016SingaporeStreet = "09/23/2016 21:00";
		string XIV2016MalaysiaTuning = "10/07/2016 21:00";
		string XV2016JapanGreatWheel = "10/14/2016 21:00";
		string XVI2016USAAutoClub = "10/28/2016 21:00";
		string XVII2016MexicoPanAmericana = "11/04/2016 21:00";
		string XVIII2016BrazilExpress = "11/18/2016 21:00";
		string XIX2016AbuDhabiShow = "12/02/2016 21:00";
		
		CircuitosCarreras.Add("Australia");			// col 0
		CircuitosCarreras.Add("Bahrein");			// col 1
		CircuitosCarreras.Add("China");				// col 2
		CircuitosCarreras.Add("Russia");			// col 3
		CircuitosCarreras.Add("Spain");				// col 4
		CircuitosCarreras.Add("Monaco");			// col 5
		CircuitosCarreras.Add("Canada");			// col 6
		CircuitosCarreras.Add("Baku");				// col 7
		CircuitosCarreras.Add("Austria");			// col 8
		CircuitosCarreras.Add("UK");				// col 9
		CircuitosCarreras.Add("Hungary");			// col 10
		CircuitosCarreras.Add("Germany");			// col 11
		CircuitosCarreras.Add("Belgium");			// col 12
		CircuitosCarreras.Add("Italy");				// col 13
		CircuitosCarreras.Add("Singapore");			// col 14
		CircuitosCarreras.Add("Malaysia");			// col 15
		CircuitosCarreras.Add("Japan");				// col 16
		CircuitosCarreras.Add("US");				// col 17
		CircuitosCarreras.Add("Mexico");			// col 18
		CircuitosCarreras.Add("Brazil");			// col 19
		CircuitosCarreras.Add("AbuDhabi");			// col 20

		// obtengo la tabla con el tiempo
		TorneoCarreraCountDown.Add(XIIInvierno2016Final);			// col 0
		TorneoCarreraCountDown.Add(I2016RoadAustralia);				// col 1
		TorneoCarreraCountDown.Add(II2016BahreinInternational);		// col 2
		TorneoCarreraCountDown.Add(III2016ChinaTemporada);			// col 3
		TorneoCarreraCountDown.Add(IV2016RussiaBreakersMechanic);	// col 4
		TorneoCarreraCountDown.Add(V2016SpainWheel);				// col 5
		TorneoCarreraCountDown.Add(VI2016MonacoMini);				// col 6
		TorneoCarreraCountDown.Add(VI12016CanadaSpeedCircuito);		// col 7
		TorneoCarreraCountDown.Add(VII2016BakuMinibol);				// col 8
		TorneoCarreraCountDown.Add(VIII2016AustriaMeisterschaft);	// col 9
		TorneoCarreraCountDown.Add(IX2016UKShiftburg);				// col 10
		TorneoCarreraCountDown.Add(X2016HungaryAutodromo);			// col 11
		TorneoCarreraCountDown.Add(XI2016BelgiumEmpire);			// col 12
		TorneoCarreraCountDown.Add(XII2016ItalyTeam);				// col 13
		TorneoCarreraCountDown.Add(XIII2016SingaporeStreet);		// col 14
		TorneoCarreraCountDown.Add(XIV2016MalaysiaTuning);			// col 15
		TorneoCarreraCountDown.Add(XV2016JapanGreatWheel);			// col 16
		TorneoCarreraCountDown.Add(XVI2016USAAutoClub);				// col 17
		TorneoCarreraCountDown.Add(XVII2016MexicoPanAmericana);		// col 18
		TorneoCarreraCountDown.Add(XVIII2016BrazilExpress);			// col 19
		TorneoCarreraCountDown.Add(XIX2016AbuDhabiShow);			// col 20

		// averiguo el tiempo transcurrido desde cada carrera (negativo si aún no ha llegado)
		TimeSpan tsMalaysia1 = now(DateTime.ParseExact(XIV2016MalaysiaTuning ,format , provider));
		TimeSpan tsAustralia = now(DateTime.ParseExact(I2016RoadAustralia  ,format , provider));
		TimeSpan tsBahrein = now(DateTime.ParseExact(II2016BahreinInternational  ,format , provider));
		TimeSpan tsChina = now(DateTime.ParseExact(III2016ChinaTemporada  ,format , provider));
		TimeSpan tsRussia = now(DateTime.ParseExact(IV2016RussiaBreakersMechanic  ,format , provider));
		TimeSpan tsSpain = now(DateTime.ParseExact(V2016SpainWheel  ,format , provider));
		TimeSpan tsMonaco = now(DateTime.ParseExact(VI2016MonacoMini  ,format , provider));
		TimeSpan tsMalaysia2 = now(DateTime.ParseExact(XIV2016MalaysiaTuning ,format , provider));
		TimeSpan tsBaku = now(DateTime.ParseExact(VII2016BakuMinibol  ,format , provider));
		TimeSpan tsAustria = now(DateTime.ParseExact(VIII2016AustriaMeisterschaft  ,format , provider));
		TimeSpan tsUK = now(DateTime.ParseExact(IX2016UKShiftburg  ,format , provider));
		TimeSpan tsMalaysia3 = now(DateTime.ParseExact(XIV2016MalaysiaTuning  ,format , provider));
		TimeSpan tsBelgium = now(DateTime.ParseExact(XI2016BelgiumEmpire  ,format , provider));
		TimeSpan tsItaly = now(DateTime.ParseExact(XII2016ItalyTeam  ,format , provider));
		TimeSpan tsSingapore = now(DateTime.ParseExact(XIII2016SingaporeStreet  ,format , provider));
		TimeSpan tsMalaysia = now(DateTime.ParseExact(XIV2016MalaysiaTuning  ,format , provider));
		TimeSpan tsJapan = now(DateTime.ParseExact(XV2016JapanGreatWheel  ,format , provider));
		TimeSpan tsUSA = now(DateTime.ParseExact(XVI2016USAAutoClub ,format , provider));
		TimeSpan tsMexico = now(DateTime.ParseExact(XVII2016MexicoPanAmericana  ,format , provider));
		TimeSpan tsBrazil = now(DateTime.ParseExact(XVIII2016BrazilExpress  ,format , provider));
		TimeSpan tsAbuDhabi = now(DateTime.ParseExact(XIX2016AbuDhabiShow  ,format , provider));

		List<TimeSpan> TorneoCarreraCountDown2 = new List<TimeSpan>();

		TorneoCarreraCountDown2.Add(tsMalaysia1);		// col 0
		TorneoCarreraCountDown2.Add(tsAustralia);		// col 1
		TorneoCarreraCountDown2.Add(tsBahrein);			// col 2
		TorneoCarreraCountDown2.Add(tsChina);			// col 3
		TorneoCarreraCountDown2.Add(tsRussia);			// col 4
		TorneoCarreraCountDown2.Add(tsSpain);			// col 5
		TorneoCarreraCountDown2.Add(tsMonaco);			// col 6
		TorneoCarreraCountDown2.Add(tsMalaysia2);		// col 7
		TorneoCarreraCountDown2.Add(tsBaku);			// col 8
		TorneoCarreraCountDown2.Add(tsAustria);			// col 9
		TorneoCarreraCountDown2.Add(tsUK);				// col 10
		TorneoCarreraCountDown2.Add(tsMalaysia3);		// col 11
		TorneoCarreraCountDown2.Add(tsBelgium);			// col 12
		TorneoCarreraCountDown2.Add(tsItaly);			// col 13
		TorneoCarreraCountDown2.Add(tsSingapore);		// col 14
		TorneoCarreraCountDown2.Add(tsMalaysia);		// col 15
		TorneoCarreraCountDown2.Add(tsJapan);			// col 16
		TorneoCarreraCountDown2.Add(tsUSA);				// col 17
		TorneoCarreraCountDown2.Add(tsMexico);			// col 18
		TorneoCarreraCountDown2.Add(tsBrazil);			// col 19
		TorneoCarreraCountDown2.Add(tsAbuDhabi);		// col 20
		
		// IDs 1000 to 1023 and 2000 to 2017 are cancelled first, so a new launch replaces the
		// earlier schedule instead of adding to it.
		if (MiniBikers == false)
		{
			// Borro las notificaciones anteriores
			for (int i = 0 ; i < 24 ; i++)
			{
				EtceteraAndroid.cancelNotification(1000+i);
			}
			for (int i = 0 ; i < 18 ; i++)
			{
				EtceteraAndroid.cancelNotification(2000+i) ;
			}

			// lanzo estas notificaciones cuando arranco la aplicación.
			for (int i = 0 ; i < 24 ; i++)
			{
				// The same localised Torneo_has_started text is passed for both text arguments,
				// and all 24 notices share the Torneo-ON tag while each keeps its own ID.
				EtceteraAndroid.scheduleNotification(tm, "MiniDrivers",	IdiomaManager.IdiomaKey("Torneo_has_started"), IdiomaManager.IdiomaKey("Torneo_has_started"), "Torneo-ON", 1000 + i );
				tm += 604800;	// sumo 7 dias desde el torneo en cada iteración		
			}

			// notificaciones de las carreras que aún no han llegado
			if (tsMalaysia1.TotalSeconds < 0)
			{
				EtceteraAndroid.scheduleNotification((long)tsMalaysia.TotalSeconds * -1, "MiniDrivers", textoVideoNuevo + "Malaysia", textoVideoNuevo + "Malaysia", "Serie", 2000);
			}
			if (tsAustralia.TotalSeconds < 0)
			{
				EtceteraAndroid.scheduleNotification((long)tsAustralia.TotalSeconds * -1, "MiniDrivers", textoVideoNuevo + "Bahrein", textoVideoNuevo + "Bahrein", "Serie", 2002);
			}
			if (tsBahrein.TotalSeconds < 0)
			{
				EtceteraAndroid.scheduleNotification((long)tsBahrein.TotalSeconds * -1, "MiniDrivers", textoVideoNuevo + "China", textoVideoNuevo + "China", "Serie", 2001);
			}
			if (tsChina.TotalSeconds < 0)
			{
				EtceteraAndroid.scheduleNotification((long)tsChina.TotalSeconds * -1, "MiniDrivers", textoVideoNuevo + "Russia", textoVideoNuevo + "Russia", "Serie", 2013);
			}
			if (tsRussia.TotalSeconds < 0)
			{
				EtceteraAndroid.scheduleNotification((long)tsRussia.TotalSeconds * -1, "MiniDrivers", textoVideoNuevo + "Spain", textoVideoNuevo + "Spain", "Serie", 2003);
			}
			if (tsSpain.TotalSeconds < 0)
			{
				EtceteraAndroid.scheduleNotification((long)tsSpain.TotalSeconds * -1, "MiniDrivers", textoVideoNuevo + "Monaco", textoVideoNuevo + "Monaco", "Serie", 2004);
			}
			if (tsMonaco.TotalSeconds < 0)
			{
				EtceteraAndroid.scheduleNotification((long)tsMonaco.TotalSeconds * -1, "MiniDrivers", textoVideoNuevo + "Canada", textoVideoNuevo + "Canada", "Serie", 2005);
			}
			if (tsMalaysia2.TotalSeconds < 0)
			{
				EtceteraAndroid.scheduleNotification((long)tsMalaysia.TotalSeconds * -1, "MiniDrivers", textoVideoNuevo + "Malaysia", textoVideoNuevo + "Malaysia", "Serie", 2000);
			}
			if (tsBaku.TotalSeconds < 0)
			{
				EtceteraAndroid.scheduleNotification((long)tsBaku.TotalSeconds * -1, "MiniDrivers", textoVideoNuevo + "Austria", textoVideoNuevo + "Austria", "Serie", 2006);
			}
			if (tsAustria.TotalSeconds < 0)
			{
				EtceteraAndroid.scheduleNotification((long)tsAustria.TotalSeconds * -1, "MiniDrivers", textoVideoNuevo + "UK", textoVideoNuevo + "UK", "Serie", 2007);
			}
			if (tsUK.TotalSeconds < 0)
			{
				EtceteraAndroid.scheduleNotification((long)tsUK.TotalSeconds * -1, "MiniDrivers", textoVideoNuevo + "Hungary", textoVideoNuevo + "Hungary", "Serie", 2008);
			}
			if (tsMalaysia3.TotalSeconds < 0)
			{
				EtceteraAndroid.scheduleNotification((long)tsMalaysia.TotalSeconds * -1, "MiniDrivers", textoVideoNuevo + "Malaysia", textoVideoNuevo + "Malaysia", "Serie", 2000);
			}
			if (tsBelgium.TotalSeconds < 0)
			{
				EtceteraAndroid.scheduleNotification((long)tsBelgium.TotalSeconds * -1, "MiniDrivers", textoVideoNuevo + "Belgium", textoVideoNuevo + "Belgium", "Serie", 2009);
			}
			if (tsItaly.TotalSeconds < 0)
			{
				EtceteraAndroid.scheduleNotification((long)tsItaly.TotalSeconds * -1, "MiniDrivers", textoVideoNuevo + "Italy", textoVideoNuevo + "Italy", "Serie", 2010);
			}
			if (tsSingapore.TotalSeconds < 0)
			{
				EtceteraAndroid.scheduleNotification((long)tsSingapore.TotalSeconds * -1, "MiniDrivers", textoVideoNuevo + "Singapore", textoVideoNuevo + "Singapore", "Serie", 2011);
			}
			if (tsMalaysia.TotalSeconds < 0)
			{
				EtceteraAndroid.scheduleNotification((long)tsMalaysia.TotalSeconds * -1, "MiniDrivers", textoVideoNuevo + "Malaysia", textoVideoNuevo + "Malaysia", "Serie", 2000);
			}
			if (tsJapan.TotalSeconds < 0)
			{
				EtceteraAndroid.scheduleNotification((long)tsJapan.TotalSeconds * -1, "MiniDrivers", textoVideoNuevo + "Japan", textoVideoNuevo + "Japan", "Serie", 2012);
			}
			if (tsUSA.TotalSeconds < 0)
			{
				EtceteraAndroid.scheduleNotification((long)tsUSA.TotalSeconds * -1, "MiniDrivers", textoVideoNuevo + "US", textoVideoNuevo + "US", "Serie", 2014);
			}
			if (tsMexico.TotalSeconds < 0)
			{
				EtceteraAndroid.scheduleNotification((long)tsMexico.TotalSeconds * -1, "MiniDrivers", textoVideoNuevo + "Mexico", textoVideoNuevo + "Mexico", "Serie", 2015);
			}
			if (tsBrazil.TotalSeconds < 0)
			{
				EtceteraAndroid.scheduleNotification((long)tsBrazil.TotalSeconds * -1, "MiniDrivers", textoVideoNuevo + "Brazil", textoVideoNuevo + "Brazil", "Serie", 2016);
			}
			if (tsAbuDhabi.TotalSeconds < 0)
			{
				EtceteraAndroid.scheduleNotification((long)tsAbuDhabi.TotalSeconds * -1, "MiniDrivers", textoVideoNuevo + "AbuDhabi", textoVideoNuevo + "AbuDhabi", "Serie", 2017);
			}
		}
		else
		{
			// This branch cancels the same ID ranges but schedules only the 24 weekly tournament
			// notices, using the _MB text key; no video notices are scheduled.
			for (int i = 0 ; i < 24 ; i++)
			{
				EtceteraAndroid.cancelNotification(1000+i);
			}
			for (int i = 0 ; i < 18 ; i++)
			{
				EtceteraAndroid.cancelNotification(2000+i) ;
			}

			// lanzo estas notificaciones cuando arranco la aplicación.
			for (int i = 0 ; i < 24 ; i++)
			{
				EtceteraAndroid.scheduleNotification(tm, "MiniBikers",	IdiomaManager.IdiomaKey("Torneo_has_started_MB"), IdiomaManager.IdiomaKey("Torneo_has_started_MB"), "Torneo-ON", 1000 + i );
				tm += 604800;	// sumo 7 dias desde el torneo en cada iteración		
			}

		}
		Debug.Log ("Fin Notificaciones");
	}

	/// <summary>
	/// Fetches the server configuration and keeps this object alive until the follow-up downloads
	/// finish. If the request fails, the last successful reply saved in PlayerPrefs is parsed
	/// offline; if none was ever saved, built-in ad lists and GameManager's pack amounts are used.
	/// On success the reply is cached and parsed online. The URL includes NombreJuego, so Awake
	/// must have run first.
	/// </summary>
	private IEnumerator CargarJson()
	{
		A_pasado_revision_def_FALSE = true;
		A_pasado_revision_def_TRUE = true;
		string url = "https://minigames.example/" + NombreJuego + "/getInfoAndroid3.php" ;
		Debug.Log("url: " + url);

		WWWForm form = new WWWForm();
		form.AddField("language", idi);

		// Passing a WWWForm makes this a POST; yielding the WWW suspends the coroutine until the
		// request completes.
		WWW www = new WWW(url,form);
		yield return www;

		if(www.error != null)
		{
			Debug.Log("www.error: " + www.error);
			if(PlayerPrefs.HasKey("UltimoJsonDescargadoDeInternet") == true)
			{
				string UltimoJsonDescargado = PlayerPrefs.GetString("UltimoJsonDescargadoDeInternet");

				CargarDatosDelJsonSinConexion(UltimoJsonDescargado);
			}
			else
			{
				Debug.Log("Error jeison " + www.error);

				// With no saved reply, the ad and video provider lists are filled in a fixed
				// built-in order.
				AdsManager.Adslist.Add("chartboost");
				AdsManager.Adslist.Add("admob");
				AdsManager.VAdslist.Add("applovin");
				AdsManager.VAdslist.Add("adcolony");
				AdsManager.VAdslist.Add("vungle");
				AdsManager.VAdslist.Add("unityads");
				AdsManager.VAdslist.Add("chartboost");
				AdsManager.VAdslist.Add("tapjoy");
				// quiero que los packs de monedas siempre me den las monedas. En caso de no poder obtener el Json no me oculte esta 
				// posibilidad
				InAppManager._cantidadMiniPackMonedas       = GameManager.cantidadMiniPackMonedas;
				InAppManager._cantidadFavouritePackMonedas  = GameManager.cantidadFavouritePackMonedas;
				InAppManager._cantidadLargePackMonedas      = GameManager.cantidadLargePackMonedas;
				InAppManager._cantidadDeluxePackMonedas     = GameManager.cantidadDeluxePackMonedas;
				InAppManager._cantidadPremiumPackMonedas    = GameManager.cantidadPremiumPackMonedas;
				InAppManager._cantidadFreePackMonedas       = GameManager.cantidadFreePackMonedas;

				InAppManager._cantidadMiniPackPatrocinios      	   = GameManager.cantidadMiniPackPatrocinios;
				InAppManager._cantidadFavouritePackPatrocinios     = GameManager.cantidadFavouritePackPatrocinios;
				InAppManager._cantidadFreePackPatrocinios      	   = GameManager.cantidadFreePackPatrocinios;
			}
			// Raised here because the offline paths never start the level and skin downloads that
			// Update would otherwise wait for.
			Json_cargado = true;
		}
		else
		{
			Debug.Log(www.text);

			// guardo el json en PlayerPrefs para cuando no hay conexión.
			PlayerPrefs.SetString("UltimoJsonDescargadoDeInternet", www.text);

			// The raw reply was saved before parsing, so a reply that fails to parse is still what
			// the offline path will read on a later failed fetch.
			CargarDatosDelJson(www.text);
		}

		// Raised after every branch, including the built-in fallback, so it is true even when
		// nothing was downloaded.
		actualizarDatosIdiomas = true;

		Debug.Log ("Fin CargarJson");
		// The object was kept alive across scenes with DontDestroyOnLoad. It is destroyed only
		// here, once the fetch and the level and skin downloads are done, and Update stops driving
		// scene loads from then on.
		while (Json_cargado == false) yield return null;
		Destroy(gameObject);
	}

	/// <summary>
	/// Waits four seconds of scaled game time before starting CargarJson, so with Time.timeScale at
	/// 0 the fetch would not begin.
	/// </summary>
	private IEnumerator esperaParaCargar()
	{
		yield return new WaitForSeconds(4);
		StartCoroutine(CargarJson());
	}

	/// <summary>
	/// Applies a cached reply with the same shared fields as the online parser but without its
	/// alerts, version checks, downloads or notifications.
	/// </summary>
	private void CargarDatosDelJsonSinConexion(string jsontext)
	{
		JSONNode data = JSON.Parse(jsontext);

		InAppManager._cantidadMiniPackMonedas   	= data["coinspack1"].AsInt;
		InAppManager._cantidadFavouritePackMonedas  = data["coinspack2"].AsInt;
		InAppManager._cantidadLargePackMonedas   	= data["coinspack3"].AsInt;
		InAppManager._cantidadDeluxePackMonedas  	= data["coinspack4"].AsInt;
		InAppManager._cantidadPremiumPackMonedas  	= data["coinspack5"].AsInt;
		InAppManager._cantidadFreePackMonedas  		= data["coinsporvideo"].AsInt;

		InAppManager._cantidadMiniPackPatrocinios       = data["coinsponsor1"].AsInt;
		InAppManager._cantidadFavouritePackPatrocinios  = data["coinsponsor2"].AsInt;
		InAppManager._cantidadFreePackPatrocinios       = data["patrociniosporvideo"].AsInt;

		AdsManager.porcentajeAnuncios = data["porcentajeAnuncios"].AsInt;

		MenuEntrada.captitulo = data["capitulo"].Value;
		MenuEntrada.captituloURL = data["capituloURL"].Value ;

		MenuEntrada.dataInicioTorneo = data["torneo_inicio"].AsInt ;
		MenuEntrada.dataFinTorneo = data["torneo_fin"].AsInt ;
		MenuEntrada.IDTorneoActual = data["torneo_id"].AsInt ;

		// dificultades Torneo
		GameManager.dificultadesTemporada[0] = data["temporada_dif1"].AsInt;
		GameManager.dificultadesTemporada[1] = data["temporada_dif2"].AsInt;
		GameManager.dificultadesTemporada[2] = data["temporada_dif3"].AsInt;

		GameManager.monedasDificultades[0] = data["temporada_premio1"].AsInt;
		GameManager.monedasDificultades[1] = data["temporada_premio2"].AsInt;
		GameManager.monedasDificultades[2] = data["temporada_premio3"].AsInt;

		GameManager.premioHotRace = data["premioHotRace"].AsInt;

		Debug.Log("Torneo actual ID: "+MenuEntrada.IDTorneoActual);

		// Splits on the comma character, and every piece is appended in order, so a,b,c adds three
		// entries. The AdsManager lists are appended to, never cleared, so a second parse in one
		// session would repeat providers.
		string[] ads = data["sistemaAnuncios"].Value.ToString().Split(","[0]);

		for(int i = 0; i<ads.Length ; i++)
		{
			AdsManager.Adslist.Add(ads[i]);
		}

		// The sistemaVideos2 list is read first and replaced by sistemaVideos when MiniBikers is
		// true, the same choice CargarDatosDelJson makes with an explicit branch.
		string[] vads = data["sistemaVideos2"].Value.ToString().Split(","[0]);
		if (MiniBikers == true)
		{
			vads = data["sistemaVideos"].Value.ToString().Split(","[0]);
		}
		
		for(int i = 0; i<vads.Length ; i++)
		{
			AdsManager.VAdslist.Add(vads[i]);
		}
		
		// Cleared because this path never shows an alert, which lets Update move on to scene
		// loading.
		EstoyViendoUnaAlerta = false;
		
		// Only the first element of anuncios is read, and its url is kept even though this path
		// shows no alert.
		Url_anuncio_interno = data["anuncios"][0]["url"].Value.ToString();

		TorneoOnline.Torneo_circuito   = data["torneo_circuito"].AsInt;
		TorneoOnline.Torneo_vueltas    = data["torneo_vueltas"].AsInt;
		TorneoOnline.Torneo_premio     = data["torneo_premio"].AsInt;
		TorneoOnline.torneo_lluvia     = data["torneo_lluvia"].AsInt;
		TorneoOnline.torneo_noche      = data["torneo_noche"].AsInt;
		TorneoOnline.Torneo_dificultad = data["torneo_dificultad"].AsInt;
		TorneoOnline.Torneo_porcentaje = data["torneo_porcentaje"].AsInt;

	}

	/// <summary>
	/// Parses a fresh reply in a fixed order: shared settings and ad lists, then the choice of at
	/// most one alert, the level and skin version check, notifications and tournament settings.
	/// Json_cargado is either set here or left to Update after the downloads this method starts.
	/// </summary>
	private void CargarDatosDelJson(string jsontext)
	{

		JSONNode data = JSON.Parse(jsontext);

		Debug.Log (" Json de Internet descargado" );

		// The online parser sets the same fields as the offline one. It also handles the alerts,
		// level and skin downloads, and notifications.
		InAppManager._cantidadMiniPackMonedas   	= data["coinspack1"].AsInt;
		InAppManager._cantidadFavouritePackMonedas  = data["coinspack2"].AsInt;
		InAppManager._cantidadLargePackMonedas   	= data["coinspack3"].AsInt;
		InAppManager._cantidadDeluxePackMonedas  	= data["coinspack4"].AsInt;
		InAppManager._cantidadPremiumPackMonedas  	= data["coinspack5"].AsInt;
		InAppManager._cantidadFreePackMonedas  		= data["coinsporvideo"].AsInt;

		InAppManager._cantidadMiniPackPatrocinios      	= data["coinsponsor1"].AsInt;
		InAppManager._cantidadFavouritePackPatrocinios  = data["coinsponsor2"].AsInt;
		InAppManager._cantidadFreePackPatrocinios      	= data["patrociniosporvideo"].AsInt;

		AdsManager.porcentajeAnuncios = data["porcentajeAnuncios"].AsInt;

		MenuEntrada.captitulo = data["capitulo"].Value;
		MenuEntrada.captituloURL = data["capituloURL"].Value ;

		MenuEntrada.dataInicioTorneo = data["torneo_inicio"].AsInt;
		MenuEntrada.dataFinTorneo = data["torneo_fin"].AsInt;
		MenuEntrada.IDTorneoActual = data["torneo_id"].AsInt;

		GameManager.dificultadesTemporada[0] = data["temporada_dif1"].AsInt;
		GameManager.dificultadesTemporada[1] = data["temporada_dif2"].AsInt;
		GameManager.dificultadesTemporada[2] = data["temporada_dif3"].AsInt;

		GameManager.monedasDificultades[0]= data["temporada_premio1"].AsInt;
		GameManager.monedasDificultades[1]= data["temporada_premio2"].AsInt;
		GameManager.monedasDificultades[2]= data["temporada_premio3"].AsInt;

		GameManager.premioHotRace = data["premioHotRace"].AsInt;

		string[] ads = data["sistemaAnuncios"].Value.ToString().Split(","[0]);

		for(int i = 0; i<ads.Length ; i++)
		{
			AdsManager.Adslist.Add(ads[i]);
		}

		if (MiniBikers == true)
		{
			string[] vads = data["sistemaVideos"].Value.ToString().Split(","[0]);
			for(int i = 0; i<vads.Length ; i++)
			{
				AdsManager.VAdslist.Add(vads[i]);
			}
		}
		else
		{	string[] vads = data["sistemaVideos2"].Value.ToString().Split(","[0]);
			for(int i = 0; i<vads.Length ; i++)
			{
				AdsManager.VAdslist.Add(vads[i]);
			}
		}
		
		string inreview = string.Empty;
		// inReview is compared with VERSION as text below, so 7.2 and 7.20 count as different.
		inreview = data["inReview"].Value.ToString();

		A_pasado_revision_def_FALSE = true ;
		A_pasado_revision_def_TRUE = true;	

		
		bool ShowInterno = false ;
		EstoyViendoUnaAlerta = false;
		
		string ID_Anuncio = data["anuncios"][0]["id_anuncio"].Value.ToString();
		string TextAnuncio = data["anuncios"][0]["texto"].Value.ToString();
		Url_anuncio_interno = data["anuncios"][0]["url"].Value.ToString();

		// The internal ad is offered only when inReview differs from VERSION and, if an ad was
		// offered before, its id_anuncio differs from the stored Interno id. Example with VERSION
		// 7.2 and inReview 7.1: stored id 5 and new id 6 shows it; same id 5 does not; with
		// inReview 7.2 it is never shown.
		if (PlayerPrefs.HasKey("Interno"))
		{
			string ID_Anuncio_anterior = PlayerPrefs.GetString("Interno");
			if ( ID_Anuncio != ID_Anuncio_anterior && inreview != VERSION)
			{
				ShowInterno = true;
			}

		}  else if (inreview != VERSION  )
		{
			ShowInterno = true;
		}
		
		// An unfinished tutorial or empty ad text vetoes the ad regardless of the checks above.
		if (GameManager.tutorialAcabado == false)
		{
			ShowInterno = false;
		}

		if (TextAnuncio.Length == 0)
		{
			ShowInterno = false;
		}
		
		if (ShowInterno == true)
		{
			// The shown id is stored in Interno so the same ad is not offered on the next launch;
			// when the ad is shown, the update notice below is not considered in this launch.
			EstoyViendoUnaAlerta = true;
			AlertEventos.Alerta("MiniDrivers",TextAnuncio,false,"Aceptar","Cancelar","Ads_Interno"); 
			PlayerPrefs.SetString("Interno",ID_Anuncio);
		}
		else
		{
			string actal_ver = string.Empty;
			actal_ver = data["version"].Value.ToString();
			/*versiones
			if versión es superior muestra un anuncio interno con mensaje.
			ejemplo: Versión 1.0.0
			          Versión 1.0.1
			si descargo la version 1.0.0 y en el json pone 1.0.1 me aparece el anuncio de que esta disponible otra versión*/

			float versionServidor;
			// The server version is parsed with the invariant culture so a device locale with
			// comma decimals does not change it. Example: server 7.3 against VERSION 7.2 raises
			// the update alert; 7.10 parses as 7.1 and does not; unparsable text raises nothing.
			if( float.TryParse(actal_ver, NumberStyles.Float, CultureInfo.InvariantCulture, out versionServidor) && versionServidor > float.Parse(VERSION, CultureInfo.InvariantCulture))
			{
				EstoyViendoUnaAlerta = true;
				if (MiniBikers == false)
				{
					AlertEventos.Alerta("Version_nueva", IdiomaManager.IdiomaKey("Version_nueva_Desc") ,false,"Descargar","Cancelar","VersionNueva");
				}
				else
				{
					AlertEventos.Alerta("Version_nueva", IdiomaManager.IdiomaKey("Version_nueva_Desc_MB") ,false,"Descargar","Cancelar","VersionNueva");	
				}

			}
		}

		// Downloads start when the server's level version exceeds both the built-in default and
		// the stored one, or the same holds for skins. Example: default 7, stored 7, server 8
		// starts downloads; server 7 does not. Either condition starts both the level and the skin
		// downloads.
		int NewVersion = data["jsonVersion"].AsInt;
		int NewVersionSkins = data["jsonVersionSkins"].AsInt;
		
		int lastversion = 0 ;
		if (PlayerPrefs.HasKey ("Version_niveles"))					// versión en memoria de los json que estan en local
		{
			lastversion = PlayerPrefs.GetInt ("Version_niveles");
		}

		int lastversionSkins = 0 ;
		if (PlayerPrefs.HasKey ("Version_skins"))					// versión en memoria de los json que estan en local
		{
			lastversionSkins = PlayerPrefs.GetInt ("Version_skins");
		}
		
		if((VERSION_Niveles_JSON_default < NewVersion && lastversion < NewVersion)
		   || (VERSION_JSON_Skins_default < NewVersionSkins && lastversionSkins < NewVersionSkins) )
		{
			CargarJsonNiveles(NewVersion);
			CargarJsonSkins(NewVersionSkins);
			Debug.Log("Nueva version niveles");
		}	
		else
		{	
			// No download was started, so nothing else would ever set Json_cargado.
			Json_cargado = true;

		}

		// A positive torneo_inicio has one week subtracted, then its absolute value plus 1 to 1199
		// random seconds becomes the first offset; for example 700000 gives 95200 plus the random
		// part, and -500 gives 500 plus the random part.
		int tm = data["torneo_inicio"].AsInt;
		if (tm > 0 ) tm = tm - 604800;
		tm = Mathf.Abs(tm) + UnityEngine.Random.Range (1,1200);
		
		// Notifications are rescheduled only after an online fetch; the offline path never calls
		// Envia_Notificaciones.
		Envia_Notificaciones(tm);

		TorneoOnline.Torneo_circuito   = data["torneo_circuito"].AsInt;
		TorneoOnline.Torneo_vueltas    = data["torneo_vueltas"].AsInt;
		TorneoOnline.Torneo_premio     = data["torneo_premio"].AsInt;
		TorneoOnline.torneo_lluvia     = data["torneo_lluvia"].AsInt;
		TorneoOnline.torneo_noche      = data["torneo_noche"].AsInt;
		TorneoOnline.Torneo_dificultad = data["torneo_dificultad"].AsInt;
		TorneoOnline.Torneo_porcentaje = data["torneo_porcentaje"].AsInt;
	}

	/// <summary>
	/// Starts seven level downloads that run in parallel and records Version_niveles right away,
	/// before any of them finishes; each failed download keeps whatever text was cached before.
	/// </summary>
	private void CargarJsonNiveles(int NewVersion)
	{
		StartCoroutine(CargarJsonNivel_Gira_Americana());
		StartCoroutine(CargarJsonNivel_GiraAsiatica());
		StartCoroutine(CargarJsonNivel_GiraEuropea());
		StartCoroutine(CargarJsonNivel_PrimerosPilotos());
		StartCoroutine(CargarJsonNivel_TorneoIvanovich());
		StartCoroutine(CargarJsonNivel_TorneoMiniDrivers());
		StartCoroutine(CargarJsonNivel_Coches());
		PlayerPrefs.SetInt("Version_niveles",NewVersion);
	}

	/// <summary>
	/// Like the level downloads, Version_skins is recorded as soon as the coroutine starts.
	/// </summary>
	private void CargarJsonSkins(int NewVersion)
	{
		StartCoroutine(CargarJsonSkinsCoroutine());
		PlayerPrefs.SetInt("Version_skins",NewVersion);
	}

	/// <summary>
	/// Every download coroutine follows this pattern: fetch one file under json3 for NombreJuego;
	/// on success cache the text in PlayerPrefs under the key named after its static string and
	/// assign that string; on error only log; then raise its flag in both cases, so Update is never
	/// left waiting on a failed request.
	/// </summary>
	private IEnumerator CargarJsonNivel_Gira_Americana()
	{
		string url = "https://minigames.example/" + NombreJuego + "/json3/GiraAmericana.json" ;
		
		WWW www = new WWW(url);
		yield return www;
		
		if(www.error != null)
		{
			Debug.Log("<<<<<<<<<<<<<------------------------ error CargarJsonNivel_Gira_Americana ");
		}
		else
		{
			PlayerPrefs.SetString("VERSION_Niveles_JSON_GiraAmericana", www.text)	;
			VERSION_Niveles_JSON_GiraAmericana = www.text;
		}
		Gam = true;
	}
	
	/// <summary>
	/// Same pattern for GiraAsiatica.json, raising Gas.
	/// </summary>
	private IEnumerator CargarJsonNivel_GiraAsiatica()
	{
		
		string url = "https://minigames.example/" + NombreJuego + "/json3/GiraAsiatica.json" ;
		
		WWW www = new WWW(url);
		yield return www;
		
		if(www.error != null)
		{
			Debug.Log("<<<<<<<<<<<<<------------------------ error CargarJsonNivel_GiraAsiatica ");
		}
		else
		{
			PlayerPrefs.SetString("VERSION_Niveles_JSON_GiraAsiatica", www.text)	;
			VERSION_Niveles_JSON_GiraAsiatica = www.text;
		}
		Gas = true;
	}
	
	/// <summary>
	/// Same pattern for GiraEuropea.json, raising Geu.
	/// </summary>
	private IEnumerator CargarJsonNivel_GiraEuropea()
	{	
		string url = "https://minigames.example/" + NombreJuego + "/json3/GiraEuropea.json" ;
		
		WWW www = new WWW(url);
		yield return www;
		
		if(www.error != null)
		{
			Debug.Log("<<<<<<<<<<<<<------------------------ error CargarJsonNivel_GiraEuropea ");
		}
		else
		{
			PlayerPrefs.SetString("VERSION_Niveles_JSON_GiraEuropea", www.text)	;
			VERSION_Niveles_JSON_GiraEuropea = www.text;
		}
		Geu = true;
	}
	
	/// <summary>
	/// Same pattern for NivelesCampeonatos.json, caching under
	/// VERSION_Niveles_JSON_NivelesCampeonatos and raising Nca.
	/// </summary>
	private IEnumerator CargarJsonNivel_NivelesCampeonatos()
	{	
		string url = "https://minigames.example/" + NombreJuego + "/json3/NivelesCampeonatos.json" ;
		
		WWW www = new WWW(url);
		yield return www;
		
		if(www.error != null)
		{
			Debug.Log("<<<<<<<<<<<<<------------------------ error CargarJsonNivel_NivelesCampeonatos ");
		}
		else
		{
			PlayerPrefs.SetString("VERSION_Niveles_JSON_NivelesCampeonatos", www.text)	;
			VERSION_Niveles_JSON_NivelesCampeonatos = www.text	; 		
		}
		Nca = true;
	}
	
	/// <summary>
	/// Same pattern for PrimerosPilotos.json, raising Ppi.
	/// </summary>
	private IEnumerator CargarJsonNivel_PrimerosPilotos()
	{
		string url = "https://minigames.example/" + NombreJuego + "/json3/PrimerosPilotos.json" ;
		
		WWW www = new WWW(url);
		yield return www;
		
		if(www.error != null)
		{
			Debug.Log("<<<<<<<<<<<<<------------------------ error CargarJsonNivel_PrimerosPilotos ");
		}
		else
		{
			PlayerPrefs.SetString("VERSION_Niveles_JSON_PrimerosPilotos", www.text)	;
			VERSION_Niveles_JSON_PrimerosPilotos = www.text	;
		}
		Ppi = true;
	}
	
	/// <summary>
	/// Same pattern for TorneoIvanovich.json, raising Tiv; it also logs the full downloaded text on
	/// success.
	/// </summary>
	private IEnumerator CargarJsonNivel_TorneoIvanovich()
	{
		
		string url = "https://minigames.example/" + NombreJuego + "/json3/TorneoIvanovich.json" ;
		
		WWW www = new WWW(url);
		yield return www;
		
		if(www.error != null)
		{
			Debug.Log("<<<<<<<<<<<<<------------------------ error CargarJsonNivel_TorneoIvanovich ");
		}
		else
		{
			PlayerPrefs.SetString("VERSION_Niveles_JSON_TorneoIvanovich", www.text)	;
			VERSION_Niveles_JSON_TorneoIvanovich = www.text	;
			Debug.Log("<<<<<<<<<<<<<------------------------ cargado:  " + www.text);
		}
		Tiv = true;
	}
	
	/// <summary>
	/// Same pattern for TorneoMiniDrivers.json, raising Tmi.
	/// </summary>
	private IEnumerator CargarJsonNivel_TorneoMiniDrivers()
	{
		
		string url = "https://minigames.example/" + NombreJuego + "/json3/TorneoMiniDrivers.json" ;
		
		WWW www = new WWW(url);
		yield return www;
		
		if(www.error != null)
		{
			Debug.Log("<<<<<<<<<<<<<------------------------ error CargarJsonNivel_TorneoMiniDrivers ");
		}
		else
		{
			PlayerPrefs.SetString("VERSION_Niveles_JSON_TorneoMiniDrivers", www.text)	;
			VERSION_Niveles_JSON_TorneoMiniDrivers = www.text	;
		}
		Tmi = true;
	}

	/// <summary>
	/// Fetches coches2.json but stores it under the VERSION_Niveles_JSON_Coches key and static,
	/// raising Coc.
	/// </summary>
	private IEnumerator CargarJsonNivel_Coches()
	{
		
		string url = "https://minigames.example/" + NombreJuego + "/json3/coches2.json" ;
		
		WWW www = new WWW(url);
		yield return www;
		
		if(www.error != null)
		{
			Debug.Log("<<<<<<<<<<<<<------------------------ error CargarJsonNivel_Coches ");
		}
		else
		{
			PlayerPrefs.SetString("VERSION_Niveles_JSON_Coches", www.text)	;
			VERSION_Niveles_JSON_Coches = www.text	;
		}
		Coc = true;
	}

	/// <summary>
	/// Skin download, raising Ski, the last flag Update waits for.
	/// </summary>
	private IEnumerator CargarJsonSkinsCoroutine()
	{
		string url = "https://minigames.example/" + NombreJuego + "/json3/skins.json" ;
		
		WWW www = new WWW(url);
		yield return www;
		
		if(www.error != null)
		{
			Debug.Log("<<<<<<<<<<<<<------------------------ error CargarJsonSkins ");
		}
		else
		{
			PlayerPrefs.SetString("VERSION_JSON_Skins", www.text)	;
			VERSION_JSON_Skins = www.text;
		}
		Ski = true;
	}
	
	/// <summary>
	/// Runs every frame: it first turns the download flags into Json_cargado, then, once
	/// GetSetPlayerPrefs, Configuracion and IdiomaManager report loaded and no alert is up, routes
	/// the player to a tutorial race or the Entrada scene.
	/// </summary>
	private void Update()
	{
		// All eight flags must be true in the same frame; none of them is ever reset, so once set
		// Json_cargado stays true.
		if (Gam == true && Gas == true && Geu == true && Ppi == true && Tiv == true && Tmi == true && Coc == true && Ski == true)
		{
			Json_cargado = true;
		}

		if(GetSetPlayerPrefs.scriptGetSetPlayerPrefsLoaded && Configuracion.scriptConfiguracionLoaded && IdiomaManager.scriptIdiomaManagerLoaded  && EstoyViendoUnaAlerta == false)
		{
			if(GameManager.tutorialAcabado == false)
			{
				// The Tutorial pref chooses the stage: missing or 0 loads the GameManager scene as
				// Tuto1, 1 as Tuto2, 2 as Tuto3. Comparing Tipo_carrera_actual first keeps each
				// load from repeating every frame after the race type is set.
				if(PlayerPrefs.HasKey("Tutorial") == false || PlayerPrefs.GetInt("Tutorial") == 0)
				{
					if(GameManager.Tipo_carrera_actual != GameManager.Tipos_Carrera.Tuto1)
					{
						Debug.Log (" Entro en tuto1  ")	;
						GameManager.Tipo_carrera_actual = GameManager.Tipos_Carrera.Tuto1;
						// LoadLevel replaces the current scene; this object survives through
						// DontDestroyOnLoad, so Update keeps running in the new scene until
						// CargarJson destroys it.
						Application.LoadLevel("GameManager");
					}
				}
				else if(PlayerPrefs.GetInt("Tutorial") == 1 && GameManager.Tipo_carrera_actual != GameManager.Tipos_Carrera.Tuto2)
				{
					GameManager.Tipo_carrera_actual = GameManager.Tipos_Carrera.Tuto2;
					Application.LoadLevel("GameManager");
				}
				else if(PlayerPrefs.GetInt("Tutorial") == 2 && GameManager.Tipo_carrera_actual != GameManager.Tipos_Carrera.Tuto3)
				{
					GameManager.Tipo_carrera_actual = GameManager.Tipos_Carrera.Tuto3;
					Application.LoadLevel("GameManager");
				}
			}
			else
			{
				// A finished tutorial loads Entrada once; the latch is set on every frame that
				// reaches here, so later frames skip the load.
				if(EmpiezaENtrada == false)
				{
					Application.LoadLevel("Entrada");
				}
				EmpiezaENtrada = true;
			}
		}
		else
		{
			// Logs the four conditions on every frame in which any of them blocks scene loading.
			Debug.Log (" booleanos scriptGetSetPlayerPrefsLoaded           : " + GetSetPlayerPrefs.scriptGetSetPlayerPrefsLoaded) ;
			Debug.Log (" booleanos Configuracion.scriptConfiguracionLoaded : " + Configuracion.scriptConfiguracionLoaded) ;
			Debug.Log (" booleanos IdiomaManager.scriptIdiomaManagerLoaded : " + IdiomaManager.scriptIdiomaManagerLoaded) ;
			Debug.Log (" booleanos EstoyViendoUnaAlerta                    : " + EstoyViendoUnaAlerta) ;
		}
	}
}
