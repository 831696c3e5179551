/*
 * Runs the main entry menu. Start picks the logo, shows the Android and Google Play controls,
 * localises the labels, totals stars from the championship JSON assets, decides whether the hot
 * race button appears and loads the car catalogue. Update ticks two clocks once per real second.
 * One is the hot race cycle, stored as a timestamp under the PlayerPrefs key "HotRace": a 2-hour
 * playable window, then a 3-hour wait. The other is the online tournament countdown held in the
 * static second counters. Button handlers set GameManager.buttonBackState, open overlays or fade
 * to other scenes. The online prize and the top-8 ranking come from WWW form posts whose replies
 * are parsed with SimpleJSON.
 */
using System.Collections;
using System.Collections.Generic;	
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;		//Dar acceso a componentes de UNITY
using UnityEngine.Events;	//Dar acceso a eventos	

using System;

using SimpleJSON;
using UnityEngine.SceneManagement;

public class MenuEntrada : MonoBehaviour {
	/// <summary>
	/// Set to the current instance in Awake. TimeManagerHotRace and CalcularTiempoSinHotRace read
	/// the clock through it, so it must be assigned before Start or Update run, which Awake
	/// guarantees for this object.
	/// </summary>
	[HideInInspector] static public MenuEntrada MenuEntradaScript;

	public GameObject configuracion;

	public Text textTorneo;
	public Text textTemporada;
	public Text textStars;
	public Text textCarrera;

	public Text textTorneoOnline;
	public Text textEmpieza;
	public Text textCountdown;

	public Text textSerie;
	public Text textCapitulo;
	/// <summary>
	/// captitulo is the text shown in textCapitulo. captituloURL is opened by the "SERIE" button
	/// and compared with the stored "ultimoCapituloClicado" to decide whether the chapter NEW badge
	/// shows.
	/// </summary>
	static public string	captitulo 		= string.Empty;
	static public string	captituloURL 	= string.Empty;

	public Text textDailyButton_IOS;
	public Text textDailyButton_AND;

	public GameObject titleEntrada;

	/// <summary>
	/// One TextAsset per championship. Index i pairs with the PlayerPrefs key "Campeonato_" + (i +
	/// 1) in CheckNumberOfStars. WriteNumberOfStars uses the _MB array when StartGame.MiniBikers is
	/// set.
	/// </summary>
	public TextAsset[] JSONText; 
	public TextAsset[] JSONText_MB; 
	public TextAsset cochesJSON;

	private SimpleJSON.JSONNode nodeDeLosCochesDeEsteBinario; 
	private List <Coche> listaCochesDeEsteBinario = GameManager.TodosCochesDeEsteBinario;

	[Header ("Otros")]
	public GameObject hotRaceButton;
	public GameObject dailyButton_AND;
	public GameObject dailyButton_IOS;
	public GameObject dailyImage_AND;
	public GameObject dailyImage_IOS;
	public GameObject buttonGooglePlay;
	public GameObject buttonIosVersion;
	public GameObject canvasLogroDiario;
	public GameObject canvasHotRace;
	public GameObject canvasNextHotRace;
	public Sprite daily_OK;
	public Sprite daily_NO;
	public Sprite daily_NO_MB;

	public GameObject Btn_config_IOS;
	public GameObject Btn_config_AND;
	public GameObject Btn_GameCenter;
	public GameObject Btn_GooglePlay;
	public GameObject Btn_Quit;

	public GameObject torneoNEW;
	public GameObject capituloNEW;
	/// <summary>
	/// Written by CartelesNew and used there to toggle torneoNEW and capituloNEW.
	/// </summary>
	public static bool muestraTorneoNEW		= false;
	public static bool muestraCapituloNEW	= false;

	public GameObject canvasDificultadTemporada;
	public GameObject canvasRankingTop8;
	public GameObject canvasLoading;

	public TextAsset JSON_HotRace;
	public TextAsset JSON_HotRace_MB;
	public List <Parrilla>	datosParrilla;
	public List <Dificultad> datosDificultad;

	private bool activeScript = false;

	private int numChampionships;
	private int totalStarsToPlay		= 0;
	private int totalStarsCollected	= 0;

	/// <summary>
	/// Signed second counters advanced by Update. A negative dataInicioTorneo means the tournament
	/// has not started, and its magnitude is the time left. Once it reaches zero or more,
	/// dataFinTorneo is the one advanced. The code treats a tournament as open when
	/// dataInicioTorneo &gt;= 0 and dataFinTorneo &lt; 0.
	/// </summary>
	public static int dataInicioTorneo		= 0;
	public static int dataFinTorneo			= 0;
	public static int UltimoTorneoJugado		= 0;
	public static int IDTorneoActual			= 0;

	/// <summary>
	/// Built from possibly negative second counts, which is why every display format applies
	/// Mathf.Abs to each component.
	/// </summary>
	private TimeSpan	daysLeft					= new TimeSpan ();
    private TimeSpan	hoursLeft					= new TimeSpan ();
	private string		HoursLeftString			= string.Empty; 

	/// <summary>
	/// Both counters accumulate Time.unscaledDeltaTime, so the two clocks tick once per real second
	/// even if Time.timeScale is changed.
	/// </summary>
	private float counter						= 0.0f;
	private float counterHotRace				= 0.0f;
	private string url_GetMiResultado			= "http://api.example/" + StartGame.NombreJuego + "/getPlayerResult.php";
	private string url_GetRanking8				= "http://api.example/" + StartGame.NombreJuego + "/getRanking.php";

	private float timeOut 						= 0.0f;

	private string str;
	private float ratio;

	private TextAsset myText						= new TextAsset();

	/// <summary>
	/// Compared in the "TEMPORADA" case with the stored "VersionTemporadaParaReset". A smaller
	/// stored value wipes the season, and this value is then saved, so raising it causes the wipe
	/// once in non-MiniBikers builds.
	/// </summary>
	private int versionResetTemporada			= 1;	// Esta variable la ponemos a 1 cada vez que hagamos un cambio en los parametros economicos de los power-ups

	/// <summary>
	/// Keeps the last formatted start countdown written by Update. LlamarAVentanaDeTorneoCerrado
	/// inserts it into its message and substitutes "--:--:--" when it is still empty.
	/// </summary>
	static public string _dataInicioTorneo = string.Empty;
	private System.DateTime tiempoHotRace;
	/// <summary>
	/// Set by ShowConfiguracion when the JSON is not loaded yet. Update then counts
	/// tmCargandoActivo up to 5 seconds, or waits until loading finishes, before opening the
	/// configuration.
	/// </summary>
	private bool cargandoActivo = false;
	private float tmCargandoActivo = 0.0f;

	/// <summary>
	/// Awake sets the static instance before any Start runs, then enables the Android daily button
	/// and the Google Play button and hides their iOS counterparts.
	/// </summary>
	private void Awake () {
		MenuEntradaScript = this;

		dailyButton_AND.SetActive(true);
		dailyButton_IOS.SetActive(false);
		buttonGooglePlay.SetActive(true);
		buttonIosVersion.SetActive(false);
	}

	// Use this for initialization
	void Start () {

		if (GameManager.Musica_Status)
			AudioManager.AudioM.PlayMusic("Menu", 1.0f, 1.0f);

		// Both logo children must exist under this object, because transform.Find returns null for
		// a missing path and reading .gameObject from null throws.
		if (StartGame.MiniBikers)
		{
			titleEntrada = transform.Find ("Background/Title/logo_MB").gameObject;
		}
		else
		{
			titleEntrada = transform.Find ("Background/Title/logo_MD").gameObject;
		}
		titleEntrada.SetActive(true);

		// A stored "logroDailyCompletado" of 1 shows the completed sprite. Any other value,
		// including a missing key (read as 0), shows the pending sprite for the current build.
		if (PlayerPrefs.GetInt("logroDailyCompletado") == 1)
			dailyImage_AND.GetComponent<Image>().sprite = daily_OK;
		else				
			if (!StartGame.MiniBikers)
				dailyImage_AND.GetComponent<Image>().sprite = daily_NO;
			else
				dailyImage_AND.GetComponent<Image>().sprite = daily_NO_MB;

		hotRaceButton = transform.Find ("Background/HotRaceMAC&ANDROID").gameObject;
		hotRaceButton.SetActive(true);

		canvasDificultadTemporada.SetActive(false);

		// Maps the stored unlocked difficulty to coins and season difficulty. A missing key reads
		// as 0 and gives index 0. Value 1 gives index 1. Every other value, 2 or above or
		// negative, falls to index 2.
		if (PlayerPrefs.GetInt("DificultadTemporada") == 0)
		{
			GameManager.monedasAGanar = GameManager.monedasDificultades[0];
			GameManager.dificultadTempo = GameManager.dificultadesTemporada[0];
		} else
		if (PlayerPrefs.GetInt("DificultadTemporada") == 1)
		{
			GameManager.monedasAGanar = GameManager.monedasDificultades[1];
			GameManager.dificultadTempo = GameManager.dificultadesTemporada[1];
		} else {
			GameManager.monedasAGanar = GameManager.monedasDificultades[2];
			GameManager.dificultadTempo = GameManager.dificultadesTemporada[2];
		}

		// ESTO PARA MAC y ANDROID
		Btn_config_IOS.SetActive(false);
		Btn_config_AND.SetActive(true);
		
		Btn_GameCenter.SetActive(false);
		Btn_GooglePlay.SetActive(true);

		Btn_Quit.SetActive(true);
		
		textTorneo.text = IdiomaManager.IdiomaKey ("Torneos");
		textTemporada.text = IdiomaManager.IdiomaKey ("Temporada");
		// The season length shown is 21 races, or 18 when StartGame.MiniBikers is set. For
		// example, nivelTemporada 4 gives "Race 4/21".
		textCarrera.text = "Race "+ GameManager.nivelTemporada + (!StartGame.MiniBikers ? "/21" : "/18");
		textTorneoOnline.text = IdiomaManager.IdiomaKey ("Torneo_Online");
		textEmpieza.text = IdiomaManager.IdiomaKey ("Empieza");

		textSerie.text = IdiomaManager.IdiomaKey ("Serie");
		textCapitulo.text = captitulo;

		textDailyButton_AND.text = IdiomaManager.IdiomaKey ("Daily");

		// Overrides the label set a few lines above. A negative start counter means the tournament
		// has not begun, so "Empieza" shows; otherwise "Acaba" shows.
		if (dataInicioTorneo < 0)
			textEmpieza.text = IdiomaManager.IdiomaKey ("Empieza");
		else
			textEmpieza.text = IdiomaManager.IdiomaKey ("Acaba");
		//---------------------------
		//Fijamos las estrellas totales pre-temporada y temporada
		//---------------------------
		WriteNumberOfStars ();


		//---------------------------
		//Comprobamos si quitamos el botón de HotRace o no
		//---------------------------
		Debug.Log("%%%%%%%%%%%%%%%%%%% numeroEstrellasTotales " + GameManager.numeroEstrellasTotales);
		// WriteNumberOfStars leaves numeroEstrellasTotales equal to the number of championship
		// JSON assets, not to a star count. So the hot race button only appears when at least two
		// assets are assigned, and only then is the cycle checked at startup.
		if (GameManager.numeroEstrellasTotales < 2)
			hotRaceButton.SetActive(false);
		else
		{
			hotRaceButton.SetActive(true);
			// May open the hot race window at once if 3 hours have passed since the stored
			// timestamp.
			CalculoTiempo();
		}
		//---------------------------
		//Sprite segun el alto del dispositivo
		//---------------------------
		ratio = (float)Screen.width / (float)Screen.height;

		if (ratio <= 1.4f)
		{
			titleEntrada.transform.localPosition = new Vector3(-320.0f, -130.0f, -3135);
			titleEntrada.transform.localScale = new Vector3(50f, 50f, 50f);
		} else
		if (ratio > 1.4f && ratio <= 1.5f)
		{
			titleEntrada.transform.localPosition = new Vector3(-200.0f, -160.0f, -3135);
			titleEntrada.transform.localScale = new Vector3(30f, 30f, 30f);
		} else
		if (ratio > 1.5f && ratio < 1.58f)
		{
			titleEntrada.transform.localPosition = new Vector3(-210.0f, -170.0f, -3135);
			titleEntrada.transform.localScale = new Vector3(35f, 35f, 35f);
		} else
		if (ratio >= 1.58f && ratio <= 1.7f)
		{
			titleEntrada.transform.localPosition = new Vector3(-150.0f, -200.0f, -3060);
			titleEntrada.transform.localScale = new Vector3(23f, 23f, 23f);
		} else {
			titleEntrada.transform.localPosition = new Vector3(-84.0f, -230.0f, -3060);
			titleEntrada.transform.localScale = new Vector3(11f, 11f, 11f);
		}

		// Cargamos los coches
		string nodeStr = cochesJSON.ToString();
		// The parsed node must be stored before CargarDatosCochesJSON runs, because that method
		// reads the field.
		nodeDeLosCochesDeEsteBinario = JSON.Parse(nodeStr);
		CargarDatosCochesJSON ();

		// The NEW badges are only evaluated once StartGame reports its JSON as loaded. Otherwise
		// torneoNEW and capituloNEW keep whatever state the scene gave them until CartelesNew is
		// called.
		if (StartGame.jsonCargadoEnStartGame)
			CartelesNew ();
		// The Google Play label is written twice, almost at once and again after 10 seconds, so a
		// connection state that changes in between is reflected.
		StartCoroutine(EscribirNombreUsuario(0.1f));
		StartCoroutine(EscribirNombreUsuario(10.0f));
	}

	/// <summary>
	/// The tournament badge shows only while a tournament is open and the stored
	/// "ultimoTorneoClicado" differs from IDTorneoActual. The "ONLINE" button stores that id. The
	/// chapter badge shows when the stored "ultimoCapituloClicado" differs from captituloURL, and
	/// the "SERIE" button stores it. Example: start 30, end -100, stored id 11, current id 12, so
	/// the tournament badge shows.
	/// </summary>
	public void CartelesNew()
	{
		// Antes de poner un Nuevo cartel debemos comprobar que el cartel que acabamos de clicar antes ya ha "Abandonado" el menu de principal
		// En este caso cada vez que acabamos una carrera debemos mostrar el cartel de nuevo
		int UltimoIDTorneoClicado = 0;
		// A missing key leaves 0, so with no click history any nonzero IDTorneoActual counts as
		// new.
		if (PlayerPrefs.HasKey("ultimoTorneoClicado"))
			UltimoIDTorneoClicado = PlayerPrefs.GetInt("ultimoTorneoClicado");
		muestraTorneoNEW = (UltimoIDTorneoClicado != MenuEntrada.IDTorneoActual) && (dataInicioTorneo >= 0 && dataFinTorneo < 0);

		if (dataInicioTorneo >= 0 && dataFinTorneo < 0 && UltimoIDTorneoClicado != MenuEntrada.IDTorneoActual)
			muestraTorneoNEW = true;
		else
			muestraTorneoNEW = false;

		string UltimoCapituloClicado = string.Empty;
		if (PlayerPrefs.HasKey("ultimoCapituloClicado"))
			UltimoCapituloClicado = PlayerPrefs.GetString("ultimoCapituloClicado");
		// A missing key compares as an empty string. Any non-empty captituloURL then shows the
		// badge, while an empty URL never does.
		muestraCapituloNEW = (UltimoCapituloClicado != MenuEntrada.captituloURL);

		// Comprobamos si esntos en estado de mostrar los carteles del torneo y de la serie
		if (muestraTorneoNEW)
			torneoNEW.SetActive(true);
		else
			torneoNEW.SetActive(false);

		if (muestraCapituloNEW)
			capituloNEW.SetActive(true);
		else
			capituloNEW.SetActive(false);
	}


	/// <summary>
	/// Sets back state 500 and shows a confirmation alert tagged "Salir" with Aceptar and Cancelar.
	/// Overlays in this class each set their own code and restore 100 when they close.
	/// </summary>
	public void Salir() {
		GameManager.buttonBackState = 500;
		AlertEventos.Alerta("Salir", IdiomaManager.IdiomaKey("ExitGame"), false, "Aceptar", "Cancelar", "Salir");
	}

	/// <summary>
	/// Repeats the label setup from Start, so texts can be rebuilt without rerunning Start. It does
	/// not touch textDailyButton_AND or textStars.
	/// </summary>
	public void RefrescarTextos()
	{
		textTorneo.text = IdiomaManager.IdiomaKey ("Torneos");
		textTemporada.text = IdiomaManager.IdiomaKey ("Temporada");
		textCarrera.text = "Race "+ GameManager.nivelTemporada + (!StartGame.MiniBikers ? "/21" : "/18");
		textTorneoOnline.text = IdiomaManager.IdiomaKey ("Torneo_Online");
		textEmpieza.text = IdiomaManager.IdiomaKey ("Empieza");
		textSerie.text = IdiomaManager.IdiomaKey ("Serie");
		textCapitulo.text = captitulo;

		if (dataInicioTorneo < 0)
			textEmpieza.text = IdiomaManager.IdiomaKey ("Empieza");
		else
			textEmpieza.text = IdiomaManager.IdiomaKey ("Acaba");
	}

	//---------------------------
	//Botones de GooglePlayGames
	//---------------------------
	public void GooglePlayGamesButton() {
		// A value of 1 means connected, so pressing disconnects; any other value connects. The
		// user label is refreshed 10 seconds later.
		if (GameManager.estoyActivadoEnGooglePlayGames == 1) {			
			GameCenter.GameCenterScript.DesconectarDeGooglePlayGames();
		} else {
			GameCenter.GameCenterScript.ConectarAGooglePlayGames();
		}
		StartCoroutine(EscribirNombreUsuario(10.0f));
	}
	//---------------------------
	//Botones de iOSVersionOSX
	//---------------------------
	public void iOSVersionOSXButton() {
		Application.OpenURL("https://itunes.apple.com/app/id873538439?mt=8");
	}
	//---------------------------
	//Botones de HotRace
	//---------------------------	
	public void HotRace() {
		// While the window is open, this shows the hot race panel and loads the race chosen by
		// GameManager.numTorneoHotRace. Otherwise it shows the waiting panel, whose timer text
		// Update fills each second.
		if (GameManager.Sonido_Status)
			AudioManager.AudioM.PlayAudio("Click", 1.0f, 1.0f);

		if (GameManager.puedoJugarHotRace)
		{
			GameManager.buttonBackState = 118;
			GameManager.decada = "Actual";
			canvasHotRace.SetActive(true);
			
			canvasHotRace.transform.Find ("VentanaHotRace/DescriptionHotRace_Up").GetComponent<Text> ().text = IdiomaManager.IdiomaKey ("HotRace_Prize_up");
			canvasHotRace.transform.Find ("VentanaHotRace/DescriptionHotRace_Down").GetComponent<Text> ().text = IdiomaManager.IdiomaKey ("HotRace_Prize_down");
			
			CargaJsonParaHotRace (GameManager.numTorneoHotRace);
		}
		else
		{
			GameManager.buttonBackState = 119;
			canvasNextHotRace.SetActive(true);
		}
	}
	
	/// <summary>
	/// Reads entry index of the hot race array, taken from the MiniBikers asset when that flag is
	/// set. Entry i of "parrilla" is paired with entry i of "dificultad", and the count comes from
	/// "parrilla" alone. index must lie inside the array, which TimeManagerHotRace guarantees when
	/// it picks it.
	/// </summary>
	private void CargaJsonParaHotRace(int index)
	{		
		//En este caso solo nos vale uno de los json
		string nodeStr = JSON_HotRace.ToString();
		if(StartGame.MiniBikers)
			nodeStr = JSON_HotRace_MB.ToString();
		
		var data = JSON.Parse(nodeStr);	
		int numCoches = data[index]["parrilla"].Count;
		datosParrilla		= new List<Parrilla> (numCoches);
		datosDificultad = new List<Dificultad> (numCoches);
		List<Parrilla> cochesPermitidos = new List<Parrilla> ();
		
		for (int i = 0; i < numCoches; i++) {
			datosParrilla.Add (new Parrilla (data [index] ["parrilla"] [i] ["car"].Value));
			datosDificultad.Add (new Dificultad (data [index] ["dificultad"] [i] ["car"].AsInt));
		}
		
		// Most constructor arguments are fixed constants here. Afterwards only circuito, vueltas
		// and nombreNivel are read back.
		Torneo torneo = new Torneo (		
			data [index] ["nivel"].AsInt,
			data [index] ["nombreNivel"].Value,
			data [index] ["lluvia"].AsInt,
			data [index] ["noche"].AsInt,
			data [index] ["circuito"].AsInt,
			data [index] ["vueltas"].AsInt,
			datosParrilla,
			datosDificultad,
			cochesPermitidos,
			0,
			0,
			0,
			0,
			0,
			1,
			0,
			data [index] ["porcentajeEngineRecomendado"].AsInt,
			data [index] ["porcentajeEngineExigido"].AsInt
			);
		
		//Existe la posibilidad de unir estos datos dentro de un mismo objeto, el problema es la busqueda del mismo
		//Metodo Busqueda:    1 - Buscar en donde estan los datos, 2 - Copiar los datos en un nuevo objeto, 3 - Hacer aqui la busqueda 
		// (1 - Copiar los datos, 2 - Hacer la busqueda)
		GameManager.datosParrilla 		= datosParrilla;
		// These GameManager values carry the grid, circuit and lap count that GoHotRace relies on
		// when it starts the race.
		GameManager.datosDificultad		= datosDificultad;
		GameManager.numCircuitoHotRace	= torneo.circuito;
		GameManager.numVueltasHotRace	= torneo.vueltas;
		
		//Hacemos la dificultad intermedia siempre
		GameManager.Dificultad_General = 2;
		
		canvasHotRace.transform.Find ("VentanaHotRace/TituloHotRace").GetComponent<Text> ().text = torneo.nombreNivel;
		// The reward label is GameManager.premioHotRace followed by "$".
		canvasHotRace.transform.Find ("VentanaHotRace/Reward").GetComponent<Text> ().text = GameManager.premioHotRace + "$";
	}
	
	/// <summary>
	/// Marks the next race as a hot race with sponsorship and fades to "SELECCION_COCHES". The grid
	/// data on GameManager comes from the last CargaJsonParaHotRace call.
	/// </summary>
	public void GoHotRace() {
		if (GameManager.Sonido_Status)
			AudioManager.AudioM.PlayAudio("Click", 1.0f, 1.0f);

		GameManager.Tipo_carrera_actual = GameManager.Tipos_Carrera.HotRace;
		GameManager.decada = "Actual";
		GameManager.juegoConPatrocinio = true;

		FadeScenes.FadeScenesscript.fadein ("SELECCION_COCHES");
	}
	
	/// <summary>
	/// Closes the hot race panel and restores the base back state 100.
	/// </summary>
	public void CancelHotRace() {
		if (GameManager.Sonido_Status)	
			AudioManager.AudioM.PlayAudio("Back", 1.0f, 1.0f);

		canvasHotRace.SetActive(false);
		GameManager.buttonBackState = 100;
	}
	/// <summary>
	/// Same as CancelHotRace, but for the waiting panel.
	/// </summary>
	public void CloseNextHotRace() {
		if (GameManager.Sonido_Status)
			AudioManager.AudioM.PlayAudio("Back", 1.0f, 1.0f);

		canvasNextHotRace.SetActive(false);
		GameManager.buttonBackState = 100;
	}
		
	/// <summary>
	/// Runs the hot race cycle each second. While open, remaining = 7200 - (now - stamp). For
	/// example, stamp 1000 and now 4000 give 4200, shown as "1H : 10M : 0S". When remaining goes
	/// negative, the window closes and a new stamp starts the wait. While closed, the wait is 10800
	/// seconds, or 10 with the debug flag. After it ends, the window opens with a random race. The
	/// return value is the elapsed seconds, or the new stamp after a switch. Update discards it.
	/// </summary>
	private int TimeManagerHotRace()
	{
        if (GameManager.puedoJugarHotRace)
		{
            int tiempoQueQueda = (7200 - (MenuEntradaScript.DevuelveTiempo() - PlayerPrefs.GetInt("HotRace"))); //2 horas de espera;
            if (tiempoQueQueda >= 0)
            {
                hoursLeft = TimeSpan.FromSeconds(tiempoQueQueda);
                HoursLeftString = string.Format("{0}H : {1}M : {2}S", Mathf.Abs(hoursLeft.Hours), Mathf.Abs(hoursLeft.Minutes), Mathf.Abs(hoursLeft.Seconds));
                return (MenuEntradaScript.DevuelveTiempo() - PlayerPrefs.GetInt("HotRace"));
            }
            else
            {
                GameManager.puedoJugarHotRace = false;
                PlayerPrefs.SetInt("HotRace", MenuEntradaScript.DevuelveTiempo());
                PlayerPrefs.SetInt("PuedoJugarHotRace", 0);
            }
        }
		else
		{		
            int tiempoQueQueda = (10800 - (MenuEntradaScript.DevuelveTiempo() - PlayerPrefs.GetInt("HotRace"))); //3 horas de espera;
			if (GameManager.debug_HotRaceDiezSegundos == true)
				tiempoQueQueda = (10 - (MenuEntradaScript.DevuelveTiempo() - PlayerPrefs.GetInt("HotRace")));
            if (tiempoQueQueda >= 0)
            {
                hoursLeft = TimeSpan.FromSeconds(tiempoQueQueda);
                HoursLeftString = string.Format("{0}H : {1}M : {2}S", Mathf.Abs(hoursLeft.Hours), Mathf.Abs(hoursLeft.Minutes), Mathf.Abs(hoursLeft.Seconds));
                return (MenuEntradaScript.DevuelveTiempo() - PlayerPrefs.GetInt("HotRace"));
            }
            else
            {
                GameManager.puedoJugarHotRace = true;

    			if(StartGame.MiniBikers)
                	GameManager.numTorneoHotRace = UnityEngine.Random.Range(0, JSON.Parse(JSON_HotRace_MB.ToString()).Count);
				else
                	GameManager.numTorneoHotRace = UnityEngine.Random.Range(0, JSON.Parse(JSON_HotRace.ToString()).Count);
				
				// Persists the chosen race, the open flag and the new stamp, so the cycle
				// continues after a restart.
				PlayerPrefs.SetInt("NumTorneoHotRace", GameManager.numTorneoHotRace);
                PlayerPrefs.SetInt("PuedoJugarHotRace", 1);
                PlayerPrefs.SetInt("HotRace", MenuEntradaScript.DevuelveTiempo());
            }
        }
        return PlayerPrefs.GetInt("HotRace");
	}
	//---------------------------
	//Muestra los datos
	//---------------------------

    public int DevuelveTiempo()
    {
        DateTime dtBefore = new DateTime(1970, 1, 9, 0, 0, 0);
        DateTime dtNow = System.DateTime.Now;
        TimeSpan ts = dtNow - dtBefore;
        double tiempoQueHaPasado = ts.TotalSeconds;  //SEGUNDOS
        
        return (int)tiempoQueHaPasado;
	}

	/// <summary>
	/// Delegates to CalcularTiempoSinHotRace.
	/// </summary>
	private void CalculoTiempo()
	{
        CalcularTiempoSinHotRace();
    }

	/// <summary>
	/// Runs once at startup. If the window is closed and at least 10800 seconds have passed
	/// (remaining &lt;= 0), it opens the window and restamps "HotRace". For example, stamp 0 and
	/// now 11000 give -200, so it opens. It ignores the debug 10-second flag, and it leaves
	/// numTorneoHotRace and "PuedoJugarHotRace" as they are.
	/// </summary>
	private void CalcularTiempoSinHotRace()
	{
        int tiempoQueQueda = (10800 - (MenuEntradaScript.DevuelveTiempo() - PlayerPrefs.GetInt("HotRace"))); //3 horas de espera;
		if (tiempoQueQueda <= 0 && GameManager.puedoJugarHotRace == false)
		{
			Debug.Log("1 tiempoQueQueda: " + tiempoQueQueda);
			GameManager.puedoJugarHotRace = true;
			PlayerPrefs.SetInt("HotRace", MenuEntradaScript.DevuelveTiempo());
		}
		else
		{
			Debug.Log("2 tiempoQueQueda: " + tiempoQueQueda);
		}
	}

	/// <summary>
	/// After the delay, a connected state (value 1) with no Social user name shows "Connected". A
	/// connected state with a name shows the stored "GooglePlayUserName", not the Social value. Any
	/// other state shows "Google Play Games".
	/// </summary>
	IEnumerator EscribirNombreUsuario(float timeToWrite) {
		yield return new WaitForSeconds(timeToWrite);
		if (GameManager.estoyActivadoEnGooglePlayGames == 1) {
			Debug.Log ("NickName: "+ Social.localUser.userName);
			if (Social.localUser.userName == null || Social.localUser.userName.Length == 0 || Social.localUser.userName == string.Empty)
				buttonGooglePlay.transform.Find ("User").GetComponent<Text> ().text = "Connected";
			else
				buttonGooglePlay.transform.Find ("User").GetComponent<Text> ().text = PlayerPrefs.GetString("GooglePlayUserName");
		} else
			buttonGooglePlay.transform.Find ("User").GetComponent<Text> ().text = "Google Play Games";
	}

	// Update is called once per frame
	void Update ()
	{
		// Finishes the deferred ShowConfiguracion. Once the JSON is loaded, or after 5 seconds
		// even if it is not, it hides the loading canvas, opens the configuration and deactivates
		// this menu, which also stops this Update.
		if (cargandoActivo)
		{
			tmCargandoActivo += Time.deltaTime;
			if (tmCargandoActivo > 5.0f || StartGame.jsonCargadoEnStartGame)
			{
				cargandoActivo = false;
				tmCargandoActivo = 0.0f;
				
				canvasLoading.SetActive (false);
				if (GameManager.Sonido_Status)
					AudioManager.AudioM.PlayAudio("Click", 1.0f, 1.0f);
				
				configuracion.SetActive (true);
				GameManager.buttonBackState = 101;
				gameObject.SetActive (false);
			}
		}
	
		//---------------------------
		//Aqui ponemos el temporizador
		//---------------------------
		counterHotRace += Time.unscaledDeltaTime; //Hacemos que gira en tiempo real y no dependa de un porcentaje en lo que se aumenta el script

		// Resetting to zero rather than subtracting 1 drops any excess, so this fires at most once
		// per frame and about once per second.
		if (counterHotRace >= 1.0f)
		{
			counterHotRace = 0.0f;
            TimeManagerHotRace();		
	
			// The button caption and the panel that receives the text depend on whether the window
			// is open. The shared "Time" label always gets the same string.
			if (GameManager.puedoJugarHotRace)
			{
				hotRaceButton.transform.Find("Text").GetComponent<Text>().text = "Time to end:";
				canvasHotRace.transform.Find("VentanaHotRace/Timer").GetComponent<Text> ().text = HoursLeftString;
			}
			else
			{
				hotRaceButton.transform.Find("Text").GetComponent<Text>().text = "Next hot race:";
				canvasNextHotRace.transform.Find("VentanaNextHotRace/Timer").GetComponent<Text> ().text = HoursLeftString;
			}
			hotRaceButton.transform.Find("Time").GetComponent<Text>().text = HoursLeftString;
			
		}

		//---------------------------
		//Countdown para los torneos online
		//---------------------------
		if (!StartGame.jsonCargadoEnStartGame)
			textEmpieza.text = string.Empty;
		
		if (Application.internetReachability == NetworkReachability.NotReachable || !StartGame.jsonCargadoEnStartGame) {
			textCountdown.text = "--:--:--:--";
		} else {
			counter += Time.unscaledDeltaTime; //Hacemos que gira en tiempo real y no dependa de un porcentaje en lo que se aumenta el script
			if (counter >= 1.0f)
			{
				counter = 0.0f;
				
				// Example: a dataInicioTorneo of -90061 is incremented to -90060. That is -1 day,
				// -1 hour, -1 minute, 0 seconds, shown as "1D : 1H : 1M : 0S". Once the value
				// reaches 0, later ticks advance dataFinTorneo instead. Only the start branch
				// updates _dataInicioTorneo.
				if (dataInicioTorneo < 0) {
					dataInicioTorneo++;
					daysLeft = TimeSpan.FromSeconds (dataInicioTorneo);
					textCountdown.text = string.Format ("{0}D : {1}H : {2}M : {3}S", Mathf.Abs (daysLeft.Days), Mathf.Abs (daysLeft.Hours), Mathf.Abs (daysLeft.Minutes), Mathf.Abs (daysLeft.Seconds));
					_dataInicioTorneo = textCountdown.text;
				} else {
					dataFinTorneo++;
					daysLeft = TimeSpan.FromSeconds (dataFinTorneo);
					textCountdown.text = string.Format ("{0}D : {1}H : {2}M : {3}S", Mathf.Abs (daysLeft.Days), Mathf.Abs (daysLeft.Hours), Mathf.Abs (daysLeft.Minutes), Mathf.Abs (daysLeft.Seconds));
				}
			}
		}
	}

	//---------------------------
	//Cuenta estrellas por numero de campeonato
	//---------------------------
	public int CheckNumberOfStars(int numTorneo) {
		string NameOfKeyTorneo = "Campeonato_" + (numTorneo + 1);
		int numeroEstrellas = 0;

		if (PlayerPrefs.HasKey(NameOfKeyTorneo))
		{
			string getStringPlayerPref = PlayerPrefs.GetString(NameOfKeyTorneo);
			
			string[] splitPlayerPref = getStringPlayerPref.Split(new char[] { ',' });
			for (int i = 0; i < ( splitPlayerPref.Length/2); i++) { 
				numeroEstrellas += int.Parse (splitPlayerPref [i*2]); 
			}
			
			int numMaximoDeLasEstrellas = (splitPlayerPref.Length/2)*3;
			// Only championships 1 to 6 feed achievement slots 0 to 5. In every reachable branch,
			// guardaProgresoDelLogro receives the star total. A total above the maximum writes
			// nothing, and championships from 7 onward write nothing.
			switch(NameOfKeyTorneo)
			{
			case "Campeonato_1":
				if (numeroEstrellas < numMaximoDeLasEstrellas)
				{
					if (!StartGame.MiniBikers)
						StartGame.guardaProgresoDelLogro (0, numeroEstrellas);				
					else
						StartGame.guardaProgresoDelLogro (0, numeroEstrellas);
				}
				else if (numeroEstrellas == numMaximoDeLasEstrellas)
				{					
					if (!StartGame.MiniBikers) {
						if (StartGame.leeProgresoDelLogro (0) < GameManager.listaLogros [0].objetivoProgression)					
							StartGame.guardaProgresoDelLogro (0, numeroEstrellas);						
						else
							StartGame.guardaProgresoDelLogro (0, numeroEstrellas);
					}
					else {
						if (StartGame.leeProgresoDelLogro (0) < GameManager.listaLogros [0].objetivoProgression)						
							StartGame.guardaProgresoDelLogro (0, numeroEstrellas);						
						else
							StartGame.guardaProgresoDelLogro (0, numeroEstrellas);
					}
				}
				break;
			case "Campeonato_2":	
				if (numeroEstrellas < numMaximoDeLasEstrellas)
				{
					if (!StartGame.MiniBikers)
						StartGame.guardaProgresoDelLogro (1, numeroEstrellas);					
					else
						StartGame.guardaProgresoDelLogro (1, numeroEstrellas);
				}
				else if (numeroEstrellas == numMaximoDeLasEstrellas)
				{
					
					if (!StartGame.MiniBikers) {
						if (StartGame.leeProgresoDelLogro (1) < GameManager.listaLogros [1].objetivoProgression)						
							StartGame.guardaProgresoDelLogro (1, numeroEstrellas);						
						else
							StartGame.guardaProgresoDelLogro (1, numeroEstrellas);
					} else {
						if (StartGame.leeProgresoDelLogro (1) < GameManager.listaLogros [1].objetivoProgression)							
							StartGame.guardaProgresoDelLogro (1, numeroEstrellas);						
						else
							StartGame.guardaProgresoDelLogro (1, numeroEstrellas);
					}
				}
				break;
			case "Campeonato_3":	
				if (numeroEstrellas < numMaximoDeLasEstrellas)
				{
					if (!StartGame.MiniBikers)
						StartGame.guardaProgresoDelLogro (2, numeroEstrellas);					
					else
						StartGame.guardaProgresoDelLogro (2, numeroEstrellas);
				}
				else if (numeroEstrellas == numMaximoDeLasEstrellas)
				{					
					if (!StartGame.MiniBikers) {
						if (StartGame.leeProgresoDelLogro (2) < GameManager.listaLogros [2].objetivoProgression)
							StartGame.guardaProgresoDelLogro (2, numeroEstrellas);						
						else
							StartGame.guardaProgresoDelLogro (2, numeroEstrellas);
					} else {
						if (StartGame.leeProgresoDelLogro (2) < GameManager.listaLogros [2].objetivoProgression)
							StartGame.guardaProgresoDelLogro (2, numeroEstrellas);						
						else
							StartGame.guardaProgresoDelLogro (2, numeroEstrellas);
					}
				}
				break;
			case "Campeonato_4":	
				if (numeroEstrellas < numMaximoDeLasEstrellas)
				{
					if (!StartGame.MiniBikers)
						StartGame.guardaProgresoDelLogro (3, numeroEstrellas);					
					else
						StartGame.guardaProgresoDelLogro (3, numeroEstrellas);
				}
				else if (numeroEstrellas == numMaximoDeLasEstrellas)
				{					
					if (!StartGame.MiniBikers) {
						if (StartGame.leeProgresoDelLogro (3) < GameManager.listaLogros [3].objetivoProgression)
							StartGame.guardaProgresoDelLogro (3, numeroEstrellas);						
						else
							StartGame.guardaProgresoDelLogro (3, numeroEstrellas);
					} else {
						if (StartGame.leeProgresoDelLogro (3) < GameManager.listaLogros [3].objetivoProgression)
							StartGame.guardaProgresoDelLogro (3, numeroEstrellas);						
						else
							StartGame.guardaProgresoDelLogro (3, numeroEstrellas);
					}
				}
				break;
			case "Campeonato_5":	
				if (numeroEstrellas < numMaximoDeLasEstrellas)
				{
					if (!StartGame.MiniBikers)
						StartGame.guardaProgresoDelLogro (4, numeroEstrellas);					
					else
						StartGame.guardaProgresoDelLogro (4, numeroEstrellas);
				}
				else if (numeroEstrellas == numMaximoDeLasEstrellas)
				{					
					if (!StartGame.MiniBikers) {
						if (StartGame.leeProgresoDelLogro (4) < GameManager.listaLogros [4].objetivoProgression)
							StartGame.guardaProgresoDelLogro (4, numeroEstrellas);						
						else
							StartGame.guardaProgresoDelLogro (4, numeroEstrellas);
					} else {
						if (StartGame.leeProgresoDelLogro (4) < GameManager.listaLogros [4].objetivoProgression)
							StartGame.guardaProgresoDelLogro (4, numeroEstrellas);						
						else
							StartGame.guardaProgresoDelLogro (4, numeroEstrellas);
					}
				}
				break;
			case "Campeonato_6":	
				if (numeroEstrellas < numMaximoDeLasEstrellas) {
					if (!StartGame.MiniBikers)
						StartGame.guardaProgresoDelLogro (5, numeroEstrellas);					
					else
						StartGame.guardaProgresoDelLogro (5, numeroEstrellas);
				} else if (numeroEstrellas == numMaximoDeLasEstrellas) {					
					if (!StartGame.MiniBikers) {
						if (StartGame.leeProgresoDelLogro (5) < GameManager.listaLogros [5].objetivoProgression)
							StartGame.guardaProgresoDelLogro (5, numeroEstrellas);						
						else
							StartGame.guardaProgresoDelLogro (5, numeroEstrellas);
					} else {
						if (StartGame.leeProgresoDelLogro (5) < GameManager.listaLogros [5].objetivoProgression)							
							StartGame.guardaProgresoDelLogro (5, numeroEstrellas);						
						else
							StartGame.guardaProgresoDelLogro (5, numeroEstrellas);
					}
				}
				break;
			}
		}
		return numeroEstrellas;
	}

	/// <summary>
	/// Returns the number of top-level entries in the championship JSON, and stores the asset in
	/// myText as a side effect. When "Version_niveles" exists and the asset name has its matching
	/// version key, the string kept on StartGame is parsed instead of the asset. The asset named
	/// "TorneoWelrilor" uses the Ivanovich key and string.
	/// </summary>
	public int NumCircuits(TextAsset textAsset) {

		myText = textAsset;

		string nodeStr					= string.Empty;
		if (PlayerPrefs.HasKey ("Version_niveles")) {
			if (textAsset.name == "TorneoWelrilor" && PlayerPrefs.HasKey ("VERSION_Niveles_JSON_TorneoIvanovich"))
				nodeStr = StartGame.VERSION_Niveles_JSON_TorneoIvanovich;
			else if (textAsset.name == "GiraAsiatica" && PlayerPrefs.HasKey ("VERSION_Niveles_JSON_GiraAsiatica"))
				nodeStr = StartGame.VERSION_Niveles_JSON_GiraAsiatica;
			else if (textAsset.name == "GiraEuropea" && PlayerPrefs.HasKey ("VERSION_Niveles_JSON_GiraEuropea"))
				nodeStr = StartGame.VERSION_Niveles_JSON_GiraEuropea;
			else if (textAsset.name == "GiraAmericana" && PlayerPrefs.HasKey ("VERSION_Niveles_JSON_GiraAmericana"))
				nodeStr = StartGame.VERSION_Niveles_JSON_GiraAmericana;
			else if (textAsset.name == "PrimerosPilotos" && PlayerPrefs.HasKey ("VERSION_Niveles_JSON_PrimerosPilotos"))
				nodeStr = StartGame.VERSION_Niveles_JSON_PrimerosPilotos;
			else if (textAsset.name == "TorneoMiniDrivers" && PlayerPrefs.HasKey ("VERSION_Niveles_JSON_TorneoMiniDrivers"))
				nodeStr = StartGame.VERSION_Niveles_JSON_TorneoMiniDrivers;
			else
				nodeStr = myText.ToString();
				
		} else {			
			nodeStr = myText.ToString();			
		}

		var nodeToRead = JSON.Parse(nodeStr);	
		
		return (nodeToRead.Count);
	}

	/// <summary>
	/// Resets the totals and adds NumCircuits * 3 possible stars plus the collected stars for each
	/// championship asset. Example: two assets with 6 and 8 circuits give 42 possible stars. The
	/// label reads collected/possible, and numeroEstrellasTotales ends equal to the asset count.
	/// </summary>
	public void WriteNumberOfStars(){
		GameManager.numeroEstrellasTotales	= 0;
		totalStarsToPlay 		= 0;
		totalStarsCollected	= 0;
		
		if (StartGame.MiniBikers)
		{
			for (int i = 0; i < JSONText_MB.Length; i++) {
				totalStarsToPlay += NumCircuits (JSONText_MB [i])*3;
				totalStarsCollected += CheckNumberOfStars (i);
				
				GameManager.numeroEstrellasTotales++;
			}

		} else {
			for (int i = 0; i < JSONText.Length; i++) {
				totalStarsToPlay += NumCircuits (JSONText [i])*3;
				totalStarsCollected += CheckNumberOfStars (i);
				
				GameManager.numeroEstrellasTotales++;
			}
		}

		textStars.text = totalStarsCollected + "/" + totalStarsToPlay;
	}

	/// <summary>
	/// When the JSON is loaded, it opens the configuration immediately with back state 101 and
	/// deactivates this menu. Otherwise it shows the loading canvas and lets Update finish the
	/// switch.
	/// </summary>
	public void ShowConfiguracion() {
		//Si el json se ha cargado abrimos la escena
		if (StartGame.jsonCargadoEnStartGame)
		{
			if (GameManager.Sonido_Status)
				AudioManager.AudioM.PlayAudio("Click", 1.0f, 1.0f);
			
     		configuracion.SetActive(true);
			GameManager.buttonBackState = 101;
			gameObject.SetActive(false);
		}
		else
		{
			cargandoActivo = true;
			canvasLoading.SetActive (true);
		}
	}

	/// <summary>
	/// Opens the season difficulty picker with back state 104. entraEnDificultadTemporada handles
	/// the choice.
	/// </summary>
	public void ShowSeleccionDificultad() {
		if (GameManager.Sonido_Status)
			AudioManager.AudioM.PlayAudio("Click", 1.0f, 1.0f);

		canvasDificultadTemporada.SetActive(true);
		GameManager.buttonBackState = 104;
	}
	
	/// <summary>
	/// Opens the daily achievement panel with back state 102.
	/// </summary>
	public void ShowCanvasLogroDiario() {
		if (GameManager.Sonido_Status)
			AudioManager.AudioM.PlayAudio("Click", 1.0f, 1.0f);

		canvasLogroDiario.SetActive(true);
		GameManager.buttonBackState = 102;
	}

	/// <summary>
	/// Dispatches on the string a UI button passes in. An unknown string only plays the click
	/// sound.
	/// </summary>
	public void BotonesEntrada (string buttonAction)
	{
		AudioManager.AudioM.PlayAudio("Click", 1.0f, 1.0f);
		switch (buttonAction) {
		case "CAMPEONATOS":
			GameManager.Tipo_carrera_actual = GameManager.Tipos_Carrera.Reto;
			FadeScenes.FadeScenesscript.fadein ("CAMPEONATO");
			break;

		case "TEMPORADA":
			
			GameManager.hePulsadoBotonTemporada = true;
			
			//---- Esto lo hago c)n el fin de que si no hay carreras jugadas y la VERSION_Temporada es inferior a versionResetTemporada entonces reseteo la carrera y los estamentos de la carrera
			//     esto me permitira cambiar los costes y ademas de pasar de la version Pro a la version Free
			if (!StartGame.MiniBikers)
			{
				// Splits the stored season into groups of three. With fewer than 21 full groups,
				// or an older reset version, the season is wiped. A missing key gives "" and one
				// empty element, so 0 groups and a reset. A reset season has nivelTemporada 0 and
				// goes straight to the difficulty picker below.
				string lineaTemporada = PlayerPrefs.GetString ("Temporada");
				string [] temporada = lineaTemporada.Split (new char[]{ ',' });
				if (temporada.Length/3 < 21 || PlayerPrefs.GetInt("VersionTemporadaParaReset") < versionResetTemporada) {
					PlayerPrefs.DeleteKey ("Temporada");
					GameManager.temporadaAcabada			= false;
					GameManager.nivelTemporada				= 0;
					GameManager.puntosTotales				= 0;
					GameManager.cochesTemporada.Clear ();
					GetSetPlayerPrefs.SetGenericPlayerPref ("TemporadaAcabada", 0);
					GetSetPlayerPrefs.SetGenericPlayerPref ("NivelTemporada", 0);
					GetSetPlayerPrefs.SetGenericPlayerPrefString ("Coche_Temporada", string.Empty);
					GetSetPlayerPrefs.SetGenericPlayerPrefString ("PuntosTemporada", "0,0,0,0,0,0,0,0");
					GetSetPlayerPrefs.SetGenericPlayerPrefString ("CocheTemporadaClase", string.Empty);
					PlayerPrefs.SetInt("VersionTemporadaParaReset", versionResetTemporada);
				}
			}
			
			//Modificaremos la decada, debido a la necesidad de un sistema de recompensas
			GameManager.decada = "Actual";
			
			Debug.Log("GameManager.nivelTemporada: " + GameManager.nivelTemporada);
			// A season in progress either resets and reopens the picker, if it was finished, or
			// asks whether to continue or start a new one. With no races played, the picker opens
			// directly.
			if (GameManager.nivelTemporada > 0) {
				Debug.Log("GameManager.temporadaAcabada: " + GameManager.temporadaAcabada);
				if (GameManager.temporadaAcabada) {
					GameManager.temporadaAcabada			= false;
					GameManager.nivelTemporada			= 0;
					GameManager.puntosTotales 			= 0;
					GameManager.cochesTemporada.Clear ();
					GetSetPlayerPrefs.SetGenericPlayerPref ("TemporadaAcabada", 0);
					GetSetPlayerPrefs.SetGenericPlayerPref ("NivelTemporada", 0);
					GetSetPlayerPrefs.SetGenericPlayerPrefString ("Coche_Temporada", string.Empty);
					GetSetPlayerPrefs.SetGenericPlayerPrefString ("PuntosTemporada", "0,0,0,0,0,0,0,0");
					GetSetPlayerPrefs.SetGenericPlayerPrefString ("CocheTemporadaClase", string.Empty);
					
					GameManager.puntosCorredores	= new int[8];
					GameManager.nombresCorredores 	= new string[8];
					canvasDificultadTemporada.SetActive(true);
				} else {	//Hay una temporada en marcha
					GameManager.buttonBackState = 113;
					AlertEventos.Alerta("Atencion", IdiomaManager.IdiomaKey("AlertaTemporadaEnMarcha"), false, "Continuar", "Nueva", "Temporada");
				}
			} else {
				canvasDificultadTemporada.SetActive(true);
			}			
			break;
			
		// Storing the current id first clears the tournament NEW badge the next time CartelesNew
		// runs. Without network, an alert is shown. An open tournament goes to car selection. A
		// closed one fetches the prize only when the player took part in the previous tournament
		// and the prize is not yet delivered. Example: current 12, played 11, delivered 10, so the
		// request is made.
		case "ONLINE":
				GameManager.decada = "Actual";

				PlayerPrefs.SetInt("ultimoTorneoClicado", MenuEntrada.IDTorneoActual);

					if (Application.internetReachability == NetworkReachability.NotReachable) {
						GameManager.buttonBackState = 502;
						AlertEventos.Alerta("Torneo_Online", IdiomaManager.IdiomaKey("InternetRequired"), false, string.Empty, "Aceptar", "ErrorConnection");
					} else {
						if (dataInicioTorneo >= 0 && dataFinTorneo < 0) {
							GameManager.Tipo_carrera_actual = GameManager.Tipos_Carrera.Online;
							FadeScenes.FadeScenesscript.fadein ("SELECCION_COCHES");
						} else {						
							if (UltimoTorneoJugado == IDTorneoActual - 1) {
								Debug.Log("UltimoTorneoConPremioEntregado: " + TorneoOnline.ultimoTorneoConPremioEntregado);
								if (TorneoOnline.ultimoTorneoConPremioEntregado < IDTorneoActual) {
									canvasLoading.SetActive (true);
									StartCoroutine (EntregarPremioTorneo());
								} else
									LlamarAVentanaDeTorneoCerrado ();
							}
	        				else
								LlamarAVentanaDeTorneoCerrado ();
						}
					}
			break;

		case "SERIE":
				PlayerPrefs.SetString ("ultimoCapituloClicado", captituloURL);
				capituloNEW.SetActive(false);
	        	Application.OpenURL(captituloURL);
			break;
		}
	}

	/// <summary>
	/// Saves the chosen difficulty. A choice above the unlocked "DificultadTemporada" only shows an
	/// alert. Values 0 to 2 set coins and difficulty from the tables. Any other allowed value keeps
	/// the previous ones, then the season race type is set and car selection loads.
	/// </summary>
	public void entraEnDificultadTemporada(int diff) {
		AudioManager.AudioM.PlayAudio("Click", 1.0f, 1.0f);
		GameManager.diffSeleccionada = diff;
		GetSetPlayerPrefs.SetGenericPlayerPref ("TempDiffSeleccionada", diff);
		int diffTemporada = PlayerPrefs.GetInt("DificultadTemporada");
		if ( diff > diffTemporada) {
			GameManager.buttonBackState = 114;
			AlertEventos.Alerta("Atencion", IdiomaManager.IdiomaKey("alertDiffTemporada"), false, string.Empty, "Aceptar", "CerrarVentana");
		}
		else
		{
			if(diff == 0) { // facil
				GameManager.monedasAGanar = GameManager.monedasDificultades[0];
				GameManager.dificultadTempo = GameManager.dificultadesTemporada[0];
			} else
			if(diff == 1) { // Normal
				GameManager.monedasAGanar = GameManager.monedasDificultades[1];
				GameManager.dificultadTempo = GameManager.dificultadesTemporada[1];
			} else
			if(diff == 2) { // Dificil
				GameManager.monedasAGanar = GameManager.monedasDificultades[2];
				GameManager.dificultadTempo = GameManager.dificultadesTemporada[2];
			}

			GameManager.temporadaAcabada = false;
			GetSetPlayerPrefs.SetGenericPlayerPref ("TemporadaAcabada", 0);
			GameManager.Tipo_carrera_actual = GameManager.Tipos_Carrera.Temporada;
			FadeScenes.FadeScenesscript.fadein ("SELECCION_COCHES");
		}
	}
		
	/// <summary>
	/// Posts the previous tournament id and the user id. On a connection error it alerts and stops.
	/// A rank of -1 shows the closed-tournament message instead. The delivered marker is saved
	/// before the result alert, so the prize is requested once per tournament. The percentage is
	/// truncated, so 72.9 counts as 72 against Torneo_porcentaje. Reaching the threshold adds and
	/// saves the coins and raises achievement 7 to 1 if it is below its target.
	/// </summary>
	IEnumerator EntregarPremioTorneo() {
		WWWForm form = new WWWForm();
		form.AddField( "torneo_id", IDTorneoActual - 1);
		form.AddField( "usuario_id", UsuarioOnline.User_id);
		WWW www = new WWW( url_GetMiResultado, form);
		yield return www;

		canvasLoading.SetActive(false);
		if (www.error != null) {
			GameManager.buttonBackState = 502;
			AlertEventos.Alerta("ErrorDeConexion", IdiomaManager.IdiomaKey("ImposibleConectarServer"), false, string.Empty, "Aceptar", "exit_default");
			yield break;
		}

		SimpleJSON.JSONNode myNode = SimpleJSON.JSON.Parse(www.text);
		TorneoOnline.nuestraPosicionEnElTorneo = myNode ["rank"].AsInt;
		TorneoOnline.nuestroPorcentajeEnElTorneo = (int)myNode ["porcentajeGenteSuperada"].AsFloat;
		Debug.Log(TorneoOnline.nuestraPosicionEnElTorneo + " " + TorneoOnline.nuestroPorcentajeEnElTorneo);
		if (TorneoOnline.nuestraPosicionEnElTorneo == -1) {
			LlamarAVentanaDeTorneoCerrado ();
			yield break;
		}
		TorneoOnline.ultimoTorneoConPremioEntregado = IDTorneoActual;
		GetSetPlayerPrefs.SetGenericPlayerPref ("UltimoTorneoConPremioEntregado", IDTorneoActual);

		GameManager.buttonBackState = 117;
		if (TorneoOnline.nuestroPorcentajeEnElTorneo >= TorneoOnline.Torneo_porcentaje) {
			string textToSend = string.Format(IdiomaManager.IdiomaKey("FinTorneo"), TorneoOnline.nuestraPosicionEnElTorneo, TorneoOnline.nuestroPorcentajeEnElTorneo);
			textToSend += string.Format(IdiomaManager.IdiomaKey("FinTorneoPremio"), TorneoOnline.Torneo_premio.ToString("n0"));
			GameManager.monedas = GameManager.monedas + TorneoOnline.Torneo_premio;
			GetSetPlayerPrefs.SetGenericPlayerPref ("Monedas", GameManager.monedas);
			AlertEventos.Alerta("felicidades", textToSend, false, string.Empty, "Aceptar", "finalTorneo");

			int progresoActual = (!StartGame.MiniBikers ? StartGame.leeProgresoDelLogro (7) : StartGame.leeProgresoDelLogro (7));
			if (!StartGame.MiniBikers) {
				if (progresoActual < GameManager.listaLogros [7].objetivoProgression)					
					StartGame.guardaProgresoDelLogro (7, 1);
			} else {
				if (progresoActual < GameManager.listaLogros [7].objetivoProgression)
					StartGame.guardaProgresoDelLogro (7, 1);
			}
		} else {
			string textToSend = string.Format(IdiomaManager.IdiomaKey("FinTorneo"), TorneoOnline.nuestraPosicionEnElTorneo, TorneoOnline.nuestroPorcentajeEnElTorneo);
			textToSend += string.Format(IdiomaManager.IdiomaKey("FinTorneoNoPremio"), TorneoOnline.Torneo_porcentaje, TorneoOnline.Torneo_premio.ToString("n0"));
			AlertEventos.Alerta("Torneo_Online", textToSend, false, string.Empty, "Aceptar", "finalTorneo");
		}
	}

	//---------------------------
	//Devuelve el TOP 8 corredores
	//---------------------------
	public void LlamarACorutinaRanking8() {
		GameManager.buttonBackState = 116;
		canvasLoading.SetActive(true);
		StartCoroutine(GetRanking8());
	}
	/// <summary>
	/// Posts the previous tournament id and fills PanelPos_1 onward, one panel per returned entry.
	/// Panels past the entry count keep their earlier content. Times arrive in milliseconds and are
	/// divided by 1000 before formatting.
	/// </summary>
	IEnumerator GetRanking8() {
		List<Ranking> datosRanking = new List<Ranking> ();
		
		WWWForm form = new WWWForm();
		form.AddField( "torneo_id", IDTorneoActual - 1);
		WWW www = new WWW( url_GetRanking8, form);
		yield return www;
		
		canvasLoading.SetActive(false);
		if (www.error != null) {
			GameManager.buttonBackState = 502;
			AlertEventos.Alerta("ErrorDeConexion", IdiomaManager.IdiomaKey("ImposibleConectarServer"), false, string.Empty, "Aceptar", "ErrorConnection");
		} else {
			SimpleJSON.JSONNode myNode = SimpleJSON.JSON.Parse(www.text);	
			for (int i = 0; i < myNode.Count; i++) {
				datosRanking.Add (new Ranking (myNode  [i] ["rank"].AsInt, myNode  [i] ["nick"].Value, myNode  [i] ["tiempo"].AsInt, myNode  [i] ["coche"].AsInt));
			}
			
			canvasRankingTop8.SetActive (true);
			
			for (int i = 0; i < myNode.Count; i++) {
				int numPosition = i + 1;
				canvasRankingTop8.transform.Find ("Panel/PanelPos_" + numPosition + "/Name_" + numPosition + "/Text").GetComponent<Text> ().text = datosRanking [i].nameUserTop;
				
				// Subtracting 1 here cancels the + 1 inside EnQuePosicionDelJSONEstaElCarN, so the
				// search matches car == cocheUserTop. With no match (-1), the fixed team name is
				// used.
				int numCoche = EnQuePosicionDelJSONEstaElCarN (datosRanking [i].cocheUserTop - 1);
				if (numCoche == -1)
					canvasRankingTop8.transform.Find ("Panel/PanelPos_" + numPosition + "/Car_" + numPosition + "/Text").GetComponent<Text> ().text = "Welrilor Team";
				else
					canvasRankingTop8.transform.Find ("Panel/PanelPos_" + numPosition + "/Car_" + numPosition + "/Text").GetComponent<Text> ().text = listaCochesDeEsteBinario [numCoche].equipo;
				
				canvasRankingTop8.transform.Find ("Panel/PanelPos_" + numPosition + "/Time_" + numPosition + "/Text").GetComponent<Text> ().text = GameManager.FormatSeconds ((float)datosRanking [i].timeUserTop / 1000);
				
				// Both colours are set every time, because the panels are reused between openings
				// and the player's own row is marked green.
				if (datosRanking [i].nameUserTop == UsuarioOnline.User_name) {
					canvasRankingTop8.transform.Find ("Panel/PanelPos_" + numPosition + "/Name_" + numPosition + "/Text").GetComponent<Text> ().color = Color.green;
					canvasRankingTop8.transform.Find ("Panel/PanelPos_" + numPosition + "/Car_" + numPosition + "/Text").GetComponent<Text> ().color = Color.green;
					canvasRankingTop8.transform.Find ("Panel/PanelPos_" + numPosition + "/Time_" + numPosition + "/Text").GetComponent<Text> ().color = Color.green;

				} else {
					canvasRankingTop8.transform.Find ("Panel/PanelPos_" + numPosition + "/Name_" + numPosition + "/Text").GetComponent<Text> ().color = Color.white;
					canvasRankingTop8.transform.Find ("Panel/PanelPos_" + numPosition + "/Car_" + numPosition + "/Text").GetComponent<Text> ().color = Color.white;
					canvasRankingTop8.transform.Find ("Panel/PanelPos_" + numPosition + "/Time_" + numPosition + "/Text").GetComponent<Text> ().color = Color.white;
				}

			}
		}
	}
	
	/// <summary>
	/// Hides the ranking and restores back state 100.
	/// </summary>
	public void CloseRanking8() {
		GameManager.buttonBackState = 100;
		canvasRankingTop8.SetActive(false);
	}

	/// <summary>
	/// Shows the start countdown inside the "EmpiezaTorneo" text, with an alert whose second button
	/// is tagged "Top8", and sets back state 115.
	/// </summary>
	private void LlamarAVentanaDeTorneoCerrado()
	{
		GameManager.buttonBackState = 115;

		if(_dataInicioTorneo == string.Empty)
			_dataInicioTorneo = "--:--:--";
				
		string textToSend = string.Format(IdiomaManager.IdiomaKey("EmpiezaTorneo"), _dataInicioTorneo);
		AlertEventos.Alerta("Torneo_Online", textToSend, false, "Aceptar", "Top8", "Top8");
	}

	/// <summary>
	/// Clears the shared list, then builds one Coche per array entry. The field order must match
	/// the Coche constructor's parameter order, and missing fields read through AsInt or Value.
	/// </summary>
	private void CargarDatosCochesJSON ()
	{
		listaCochesDeEsteBinario.Clear ();
		for (int i = 0; i < nodeDeLosCochesDeEsteBinario.Count; i++)
			listaCochesDeEsteBinario.Add (new Coche (
				nodeDeLosCochesDeEsteBinario [i] ["car"].AsInt, 
				nodeDeLosCochesDeEsteBinario [i] ["equipo"].Value, 
				nodeDeLosCochesDeEsteBinario [i] ["nombre"].Value, 
				nodeDeLosCochesDeEsteBinario [i] ["precio"].AsInt, 
				nodeDeLosCochesDeEsteBinario [i] ["pwTurbo"].AsInt, 
				nodeDeLosCochesDeEsteBinario [i] ["pwApisonodora"].AsInt, 
				nodeDeLosCochesDeEsteBinario [i] ["pwAceite"].AsInt, 
				nodeDeLosCochesDeEsteBinario [i] ["pwSafety"].AsInt, 
				nodeDeLosCochesDeEsteBinario [i] ["pwBoomerang"].AsInt, 
				nodeDeLosCochesDeEsteBinario [i] ["pwRueda"].AsInt, 
				nodeDeLosCochesDeEsteBinario [i] ["pwHielo"].AsInt, 
				nodeDeLosCochesDeEsteBinario [i] ["potencia"].AsInt, 
				nodeDeLosCochesDeEsteBinario [i] ["velocidad"].AsInt, 
				nodeDeLosCochesDeEsteBinario [i] ["neumaticoSeco"].AsInt, 
				nodeDeLosCochesDeEsteBinario [i] ["neumaticoMojado"].AsInt, 				
				nodeDeLosCochesDeEsteBinario [i] ["manejo"].AsInt, 
				nodeDeLosCochesDeEsteBinario [i] ["frenos"].AsInt
				)
			);
	}

	/// <summary>
	/// Linear search for the list position whose car equals numCoche + 1. For example, numCoche 4
	/// finds the entry with car 5. It returns -1 when there is no match.
	/// </summary>
	int EnQuePosicionDelJSONEstaElCarN(int numCoche) {
		for (int i = 0; i < listaCochesDeEsteBinario.Count; i++) {
			if (listaCochesDeEsteBinario [i].car == numCoche + 1) 
				return i;
		}
		return -1;
	}
}
