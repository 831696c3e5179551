/*
 * Runs one race scene from loading to the result screen. Awake and Start set the game speed, the
 * achievement flags, the quality trimming, the weather and night visuals, the HUD and the season
 * ranking, and publish the instance in the static RaceManagerScript. Each frame, Update either
 * plays the intro and traffic-light countdown or, once the race can run, advances the race clock,
 * the HUD, the wrong-way warning, the underwater music pitch and the mapping of touch input onto
 * CarMain and CarManager. When the player's car reports the end of the race, BanderaCuadros
 * records achievement progress and CarreraAcabada shows the result panel for the current race
 * type, then pays prizes and saves. llamaA_FinCarrera, CerrarRankingTemporada and the pause-menu
 * handlers close the race and choose the next scene. Almost all state shared with the rest of the
 * game lives in static GameManager fields, so the order in which these methods change them
 * matters.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

// Script que controla todas las variables de una carrera y gestiona el funcionamiento de la carrera
public class RaceManager : MonoBehaviour
{
	// Declaro la variable que hace referencia al RaceManager de la escena actual
	public static RaceManager RaceManagerScript;
	
	// Variable que contiene informacion sobre la escena del Juego
	private IRDSLevelLoadVariables loadedStettings;
	
	/// <summary>
	/// Per-race achievement flags and counters. Awake gives most of them their starting value, and
	/// BanderaCuadros reads them when the finish flag is reached; they are public so other
	/// components can change them during the race.
	/// </summary>
	public bool 	logroPacifista;
	public bool		logroMonaco;
	public bool		logroBuenConductor;
	public bool		logroGas;
	/// <summary>
	/// Counter checked against 20 in BanderaCuadros. It goes back to 0 there whenever the tutorial
	/// is finished, whether or not the threshold was met.
	/// </summary>
	public int		logroPesimo;
	/// <summary>
	/// Counter checked against 3 when the player wins. It is cleared in both branches of that
	/// check.
	/// </summary>
	public int		logroAqua;
	public bool		logroPerfeccion;
	public bool		logroMalaFama;
	public bool		logroVenganzaHelada;
	/// <summary>
	/// Starts as a fresh empty list in Awake on every race load.
	/// </summary>
	public List<string> oponentesGolpeados;
	/// <summary>
	/// Number of rivals, set in Start as the grid size minus the player's own entry.
	/// </summary>
	public int oponentes;
	
	private bool	logroMalConductor;
	/// <summary>
	/// Set when the player is eighth during the first lap of a rain race; reaching first
	/// afterwards, still on that lap, counts the comeback achievement in Update.
	/// </summary>
	private bool	heSidoOctavo;
	private bool	heLlegadoAPrimero;
	/// <summary>
	/// Index returned by GameManager.muestraYPagaLogro. Only values of 0 or more are shown, so a
	/// negative value means nothing is left to pay.
	/// </summary>
	private int		logroAPagar;
	
	/// <summary>
	/// Banner component found in Awake under panelLogros/LogroBanner; the achievement and daily
	/// banners are filled and hidden through it.
	/// </summary>
	private ShowAchievement mostrarLogroScript;
	
	public int		numeroPowerUps;
	/// <summary>
	/// CarManager found by name in Start. Its izquierda and derecha flags are written every frame
	/// from the touch state, and its cambiarCamara is called when the camera or the control layout
	/// changes.
	/// </summary>
	private CarManager carMan;
	
	/// <summary>
	/// Found by object name "LevelLoad" in Start, while loadedStettings below is found by type.
	/// </summary>
	private IRDSLevelLoadVariables levelLoad;
	
	/// <summary>
	/// Tutorial controller; Update sets its completion flags when a tutorial race ends.
	/// </summary>
	private Tutoriales tutoScript;
	
	public GameObject bandera2;

	/// <summary>
	/// Music pitch sent to AudioManager. Under water it falls by 0.1 per scaled second and stops at
	/// 0, so from 1 it reaches silence after 10 seconds of game time; out of the water it snaps
	/// back to 1.
	/// </summary>
	private float 	inGameMusicpitch;
	
	private bool 	musicDone;

	public float tiempoDeJuego;
	public GameObject Car1;

	public Sprite[] powerUpsImg;
	public AudioClip[] powerUpsSounds;
	
	public Sprite[] powerUpsImg_MB;
	public AudioClip[] powerUpsSounds_MB;
	
	// Variables para activar los efectos relativos a la lluvia y la noche
	public GameObject lluviaPref;
    public GameObject nochePref;
    public GameObject lucesNochePref;
    public GameObject relampagosPref;
	
	// Carretera prefab 'ready' to change the texture
	public GameObject carreteraPref;
	public Material carreteraSeca;
	public Material carreteraMojada;
	
	// Canvas del juego
	public GameObject CanvasPrincipal;
	
	// Panel de la interfaz del juego
	public GameObject panelControlAnalogico1;
	public GameObject panelControlAnalogico2;
	public GameObject panelControlAcelerometro;
	public GameObject panelControlVolante;
	public GameObject panelControlStandalone;
	public GameObject panelMenuPausa;
	public GameObject panelMenuSuperior;
	
	// Panel de la 'interface' de fin de carrera
	public GameObject banderaCuadrosCanvas;	// Victoria o derrota
	public GameObject finalTorneoCanvas;	// Rellenar el Torneo.CSV
	public GameObject finalHotRace;			// Datos Hot Race (sin guardar nada)
	public GameObject menuBarra;
	public GameObject panelRakingGeneralTemporada;
	public GameObject panelRakingFinalCarreraTemporada;
	public GameObject finalTemporada;
	public GameObject finalCanvasTorneo;
	
	// Ventanas de control y gráficos
	public GameObject panelConfigCamara;
	public GameObject panelConfigControles;
	public GameObject panelConfigControles_Standalone;
	
	public GameObject panelLogros;
	
	public GameObject canvasLoading;
	
	/// <summary>
	/// Button images tinted white, with the selected one tinted gold, by DevuelveNumCamera and
	/// DevuelveNumControl.
	/// </summary>
	public Image[] cameraButton;
	public Image[] controlButton;
	public Image[] controlButton_Standalone;
	
	/// <summary>
	/// Its value becomes CarMain.steering while the wheel control is being touched.
	/// </summary>
	public Slider sliderIzq;
	public Slider sliderDer;
	
	public GameObject buttonBreakAnalog;
	public GameObject buttonBreakAccelerometer;
	public GameObject buttonBreakSteering;
	
	public GameObject buttonGasAnalog;
	public GameObject buttonGasAccelerometer;
	public GameObject buttonGasSteering;
	
	public GameObject trazada;
	
	public GameObject[] posicionesNivelTemporada;
	
	// Otros datos que se pueden mostrar en el Canvas
	public Camera   				cameraIRDS;				// Camara propia del motor
	/// <summary>
	/// UI stars whose Image sprite ShowStar swaps to starImage, one per second, in index order.
	/// </summary>
	public GameObject[]             star;					// Prefabs de las estrellas del juego
	public GameObject[] miniDriversIcons;
	public Sprite                   starImage;				// Imagen de las estrellas para las pantallas de fin de juego y torneo
	
	// Materiales del circuito
	public Material diaSeco;
	public Material diaHumedo;
	public Material nocheSeco;
	public Material nocheHumedo;
	
	// Esceneart
	public GameObject techoMonaco;
	public GameObject columnasMonaco;
	public Material monacoDiffuse;
	public Material monacoTransparent;
	public GameObject monacoLuzTunel;
	
	// Declaramos que van a ser las estadisticas para supervivencia
	private IRDSStatistics statistics;
	
	// Configuracion del juego
	public bool	togglePause 	= false;		// Para mostrar el Menu de Pausa y parar la partida
	
	private bool toggleControl 	= false;		// Para mostrar o no los selectores de control
	
	public int 	toggleCamera;							// Para indicar con que camara jugamos (Normal, BoardsCam, TV)
	
	public bool	toggleMusic;					// Para indicar si sonara la musica o no
	
	public bool toggleSound;					// Para indicar si sonaran los efectos de audio o no
	
	/// <summary>
	/// Wrong-way sound. Update plays it only after more than 2 seconds going the wrong way, and
	/// only when sound is on.
	/// </summary>
	public AudioSource      voyAlReves;             // Efecto de sonido vas en dirección contraria
      
    public GameObject       voyAlRevesPanel;		// Panel direccion contraria
	
	/// <summary>
	/// Snapshots of the sound and music settings taken when the game is paused, compared on resume
	/// so that only changed settings are written to player prefs.
	/// </summary>
	private bool 	sonidoTemp;
	private bool	musicaTemp;
	
	// Control de estado cuando estoy debajo del agua y tengo la musica bajada
	public bool estoyEnAgua_Musica=false;
	
	/// <summary>
	/// True only in championship 15, decided in Awake.
	/// </summary>
	public bool soloTurbos = false;

	private GameObject buttonBreak;
	
	/// <summary>
	/// Original positions of the analog gas button (upper) and brake button (lower), captured in
	/// Start before ShowButtonGas moves any of them. ShowButtonGas swaps buttons between these two
	/// slots for every control type.
	/// </summary>
	private Vector3 positionButtonSuperior;
	private Vector3 positionButtonInferior;
	
	// Transparencia
	private bool Activar_camara;
	
	//Menu_Superior
	private Text Tiempo_txt;
	/// <summary>
	/// HUD texts under panelMenuSuperior, looked up by child name in Start and rewritten every race
	/// frame.
	/// </summary>
	private Text Lap_txt;
	private Text LapCont_txt;
	private Text Pos_txt;
	private Text Poscont_txt;
	private Text Retry_txt;
	private Text Pause_Control_pos_txt;
	
	//Menu_pause
	private GameObject Sound_On;
	private GameObject Sound_Off;
	private GameObject Music_On;
	private GameObject Music_Off;
	
	// Variables utilizadas para jugar
	private bool 	grabarRecord;
	private bool 	grabarStars;
	private bool 	grabarCoins;
	private int 	starsToSave;
	private int 	monedasToSave;
	/// <summary>
	/// Coin balance to keep once the result screen closes: the coins at the finish plus the prize
	/// plus the achievement coins. llamaA_FinCarrera assigns it directly, so the final balance does
	/// not depend on how far the coin animation got.
	/// </summary>
	private int 	gameManagerMonedasAux;
	private int		monedasInicialesAntesDeFinalizarCarrera;
	private bool	hemosGrabadoDatos;
	/// <summary>
	/// Stars earned this race: 3 for first place, 2 for second, 1 for third. NumStarsToSave reads
	/// it, so it must be set before that call.
	/// </summary>
	private int 	numStars;
	/// <summary>
	/// Star count before the animation, the expected total and the number of stars still owed, all
	/// filled by NumStarsToSave.
	/// </summary>
	private int 	numActualStart;
	private int 	numTotalStars;
	private int 	numStarsToSave;
	
	/// <summary>
	/// Unscaled time at Start. It is used only when the scene has no intro camera, so that the
	/// 5-second start delay ignores the game speed.
	/// </summary>
	private float StartTime;							// Variable que recoje los segundos de tiempo real del telefono
	/// <summary>
	/// Whole seconds of the intro timer. Comparing it with OSeg, its value in the previous frame,
	/// makes each timed step fire only on the first frame of its second.
	/// </summary>
	private int Segundos;								// Segundos del cronomemtro del juego
	private int Segundos_fps;							// Segundos del cronomemtro para analizar el FPS
	private float TimeCounter;							// Variable de la que obtendre los segundos a mostrar
	private int OSeg;									// Segundos del cronomemtro del juego AYUDA
	private int OSeg_Fps;								// Segundos del cronomemtro para analizar el FPS AYUDA

	// Valores auxiliares de las ventanas de configuracion
	public static int camAux;
	public static int buttonRaceLineAux;
	public static int buttonTransparencyButtonsAux;
	public static int controlAux;
	public static int buttonInvertedButtonsAux;
	public static float sliderSensibilityAux;
	public static int buttonShowGasButtonAux;

	/// <summary>
	/// Intro camera. When the scene has one, Update runs the intro and the traffic-light countdown;
	/// without it, the race is enabled 5 seconds after Start.
	/// </summary>
	private GameObject CamaraWow;
	private GameObject Semaforo;
	private GameObject logicaJuego;
	private GameObject objetoAOcultar;
	/// <summary>
	/// Unscaled seconds spent continuously going the wrong way; reset to 0 as soon as the car
	/// points the right way.
	/// </summary>
	private float tiempoWrongWay;

	public AudioClip Contador_in;
	public AudioClip Contador_Start;

	private GameObject Alerta_reintentos;

	public AudioClip[] Final_Carrera;
	/// <summary>
	/// Tyre textures indexed by the value CambiarNeumaticos computes: even indices for dry tyres,
	/// odd for wet, from 0 to 15.
	/// </summary>
	public Texture[] Ruedas_tipo;

	/// <summary>
	/// Set by CambiarNeumaticos so that the car setup in Update runs only once, on the first frame
	/// in which drivers exist.
	/// </summary>
	private bool activado;
	private GameObject Tap_start;
	/// <summary>
	/// Kept up to date once per second by CheckForControllers.
	/// </summary>
	private bool Control_Conectado;
	/// <summary>
	/// Set once the traffic light has been hidden, 2 seconds into the race.
	/// </summary>
	private bool Semaforo_off;

	private float Init_Timer_Race;						// Variable que recoje los segundos iniciales del tiempo de vuelta
	/// <summary>
	/// Race time in scaled seconds. It accumulates only while the race can run and is reset to 0
	/// when the lights go out, and CarreraAcabada reports it as the race time.
	/// </summary>
	public float Total_Carrera;						// Variable para determinar el tiempo de carrera de un vehiculo

	// Textos del ranking de fin de carrera de temporada
	public Text[] panelPos_PosText;
	public Text[] panelPos_NameText;
	public Text[] panelPos_TimeText;
	public Text[] panelPos_PtsRaceText;
	public Text[] panelPos_PtsTotalText;

	// Textos del ranking general de temporada
	public Text[] panelInitPos_PosText;
	public Text[] panelInitPos_NameText;
	public Text[] panelInitPos_PtsTotalText;

	public bool castigoPorCancelarFlag;
	/// <summary>
	/// Set by BanderaCuadros and consumed on the next Update, which ends the tutorial races.
	/// </summary>
	private bool heAcabadoCarrera;
	public bool finTemporadaCancel;
	/// <summary>
	/// Zero-based level index, GameManager.nivel minus one, used for the LoadParameters arrays.
	/// </summary>
	private int nivel;
	private int startCounter;
	/// <summary>
	/// Makes sure nivelTemporada is advanced only once, however many times the season result is
	/// confirmed.
	/// </summary>
	private bool heApretadoAlCanvasDeFinalTemporada;

	/// <summary>
	/// Scene objects looked up in Awake so that the lowest quality level can switch them off.
	/// </summary>
	private GameObject arboles;
	private GameObject aguaProjector;
	private GameObject rainPref;
	private GameObject humoDerrapes;

	/// <summary>
	/// Position sampled every few frames while racing. posicionFinalDeMiCocheEnCarrera stays 0
	/// until CarreraAcabada copies the last sample into it, and from then on sampling stops.
	/// </summary>
	private int posicionActualDeMiCocheEnCarrera;
	private int posicionFinalDeMiCocheEnCarrera;
	/// <summary>
	/// Frame counter for the sampling. The sample is taken when the count is above 5 and the count
	/// then restarts at 0, so a new position is read every seventh frame.
	/// </summary>
	private int ticksSinCambiarPosicion;
	private float lapCounter;

	private GameObject newGameObject;
	/// <summary>
	/// Objects tagged ObjetosTransparencia found in Start; CloseCamara asks each of them that has a
	/// Transparencia component to refresh its material.
	/// </summary>
	private GameObject[] objetosTransparentes;
	private GameObject ultimoObjetoConTransparencia;

	/// <summary>
	/// Handle to the star and coin animation, kept so that llamaA_FinCarrera can stop it. It stays
	/// null when no stars were earned.
	/// </summary>
	private IEnumerator StarCoroutine;
	private bool pausado;

	/// <summary>
	/// Finishing times in the order the cars cross the line in season mode; the list's count gives
	/// the position of the latest car.
	/// </summary>
	private List<float> tiemposEnCarrera = new List<float>();
	private List<int> puntosEnClasificatoria = new List<int>();
	private List<float> tiemposCastigo = new List<float>();

	/// <summary>
	/// Endpoint built from StartGame.NombreJuego, to which RecogerDatosPosicionPorcentaje posts the
	/// online tournament result.
	/// </summary>
	private string url_EnviarResultado = "http://games.example/" + StartGame.NombreJuego + "/sendTournamentResult.php";

	private int numWayPoint = 1;
	
	void OnEnable()
	{
	}

	/// <summary>
	/// Season points by arrival order, index 0 for the winner down to index 7 for eighth.
	/// cocheLlegado adds them and Start subtracts them again after a retry, so both must use the
	/// same table.
	/// </summary>
	public static	List<int>	puntosPorVictoria = new List<int>{25,18,15,12,10, 8, 6, 4};

	/// <summary>
	/// False while racing and true after the player's finish is handled. It is static, so Start
	/// resets it for every new race load.
	/// </summary>
	public static bool carrera_state = false;
	
	// Awake varía su uso dependiendo del tipo de programa que estés haciendo.
	void Awake() 
	{
		// Trace recording runs in real time; otherwise each of the two game variants has its own
		// speed factor, which is applied to Time.timeScale further down.
		if(GameManager.debug_EstoyHaciendoTrazadas)
		{
			GameManager.Escala_tiempo = 1f;
		}else{
			//Utilizadas para representar la velocidad del juego
			if(StartGame.MiniBikers)
				GameManager.Escala_tiempo = StartGame.velocidadMB;
			else
				GameManager.Escala_tiempo = StartGame.velocidadMD;
		}
		
		// Flags that BanderaCuadros rewards unless something during the race clears them, and
		// counters that start at zero.
		logroPacifista = true;
		logroBuenConductor = true;
		logroGas = true;
		logroPesimo = 0;
		logroAqua = 0;
		logroMalaFama = false;
		logroVenganzaHelada = false;
		
		// These two flags are only armed in one specific level of the non-MiniBikers game;
		// elsewhere they keep whatever value they already had.
		if(!StartGame.MiniBikers && Application.loadedLevelName == "06_Monaco_MD")
		{
			logroMonaco = true;
			logroPerfeccion = true;
		}
		
		heSidoOctavo = false;
		heLlegadoAPrimero = false;
		
		oponentesGolpeados = new List<string>();
		
		// The banner must exist under panelLogros/LogroBanner, or this lookup fails before the
		// rest of Awake runs.
		mostrarLogroScript = panelLogros.transform.Find("LogroBanner").GetComponent<ShowAchievement>();
		
		// Elementos y variables utilizadas para jugar
		newGameObject = new GameObject();
		// Empty helper object created on every Awake and given the name Trazada_AUX.
		newGameObject.name = "Trazada_AUX";
		
		// Recogo el RaceManager de la escena
		RaceManagerScript = this;
		
		// Si hay *musica* en reproduccion la paro, y le indico para que no solape con la que se va a reproducir
		AudioManager.AudioM.StopMusic(); AudioManager.AudioM.DisableListener();
		
		// arbol, quitando los arboles me sube 3 fps en el modo peor calidad
		arboles 		= GameObject.Find("Logica_Circuito/Arboles");
		aguaProjector 	= GameObject.Find("Logica_Circuito/AGUA/AguaProjector");
		rainPref 		= GameObject.Find("Logica_Circuito/CFX2_Rain/Rain");
		humoDerrapes 	= GameObject.Find("Logica_Juego/Skidmarks");
		
		// Quality level 0 switches off trees, the water projector and skid marks. Higher levels
		// only switch the trees back on and leave the other two as the scene has them.
		if(QualitySettings.GetQualityLevel() == 0)
		{
			arboles.SetActive(false);
			aguaProjector.SetActive(false);
			humoDerrapes.SetActive(false);
		}
		else
		{
			arboles.SetActive(true);
		}
		
		// Frame rate capped at 60.
		Application.targetFrameRate = 60;
		
		// Utilizadas para representar la velocidad del juego
		Time.timeScale = GameManager.Escala_tiempo;
		
		// Ignoro la colision entre todos los layers del escenario (SOLO PARA MINIMODS)
		Physics.IgnoreLayerCollision(8, 31);
		Physics.IgnoreLayerCollision(8, 8);

		// Championship 15 is the one that sets soloTurbos.
		if(GameManager.campeonato == 15)
		{
			soloTurbos = true;
		}else{
			soloTurbos = false;
		}
		
		// Starts the endless controller poll; it is stopped only when this object goes away.
		StartCoroutine(CheckForControllers());
	}
	
	// Start is called once before the first execution of Update after the MonoBehaviour is created
	void Start() 
	{
		// Shadow bias of 0.5 applied to every light under the night prefab.
		Light[] lc = nochePref.GetComponentsInChildren<Light>();
		
		foreach(Light l in lc)
		{
			l.shadowBias = 0.5f;
		}
		
		// 0 marks the final position as not yet fixed, which turns on the periodic sampling in
		// Update.
		posicionFinalDeMiCocheEnCarrera = 0;
		ticksSinCambiarPosicion = 0;
		
		// The main canvas is shown but the HUD and every control panel stay hidden until the race
		// can start.
		CanvasPrincipal.SetActive(true);		// Muestro el Canvas
		panelMenuSuperior.SetActive(false);
		DesactivaLosPanelesDeControl();

		// The touch flags are static, so they are cleared here; otherwise a button held when the
		// previous scene closed would carry over.
		GameManager.estoyPulsandoDerecha = false;
		GameManager.estoyPulsandoIzquierda = false;
		GameManager.estoyPulsandoAcelerador = false;
		GameManager.estoyPulsandoFreno = false;
		GameManager.estoyTocandoVolante = false;
		
		// Cleared so that the finish check in Update can fire once in this race.
		carrera_state = false;			// Estado de la carrera
		heAcabadoCarrera = false;
		
		// Assumes the scene has Logica_Juego/Canvas/Tutoriales and a LevelLoad object.
		tutoScript = GameObject.Find("Logica_Juego/Canvas/Tutoriales").GetComponent<Tutoriales>();
		levelLoad = GameObject.Find("LevelLoad").GetComponent<IRDSLevelLoadVariables>();
		
		// Pending camera and control choices start from the saved values.
		camAux = GameManager.camaraGuardada;

		controlAux = GameManager.controlGuardado;

		musicDone = false;

		// Desactiva Camara Motor
		cameraIRDS.enabled = false;
		
		// Every result canvas starts hidden; CarreraAcabada shows the one that matches the race
		// type.
		banderaCuadrosCanvas.SetActive(false);						// Desactivo el canvas de bandera de cuadros
		finalTorneoCanvas.SetActive(false);							// Desactivo el canvas de fin de carrera
		finalHotRace.SetActive(false);								// Desactivo el canvas de fin de carrera Hot Race
		menuBarra.SetActive(false);									// Desactivo la barra inferior

		// Collects the tagged objects once; objects tagged later are not included.
		objetosTransparentes = GameObject.FindGameObjectsWithTag("ObjetosTransparencia");
		
		// Cargo las estadisticas de supervivencia de la propia escena
		statistics = FindObjectOfType(typeof(IRDSStatistics)) as IRDSStatistics;
		
		// Cargo las variables de la propia escena
		loadedStettings = FindObjectOfType(typeof(IRDSLevelLoadVariables)) as IRDSLevelLoadVariables;

		// Cargo el CarManager de la escena
		carMan = GameObject.Find("CarManager").GetComponent<CarManager>();
		
		// Instantiated objects carry the "(Clone)" suffix, which is how the player's car is found
		// by the selected car name. Its camera views are enabled here and switched off again below
		// if there is an intro camera.
		GameObject.Find(loadedStettings.selectedCar + "(Clone)").transform.Find("CameraViews/Camera").gameObject.SetActive(true);
		GameObject.Find(loadedStettings.selectedCar + "(Clone)").transform.Find("CameraViews/Mario").gameObject.SetActive(true);
		
		Tiempo_txt = panelMenuSuperior.transform.Find("Tiempo_txt").GetComponent<Text>();
		Lap_txt = panelMenuSuperior.transform.Find("Lap_txt").GetComponent<Text>();
		LapCont_txt = panelMenuSuperior.transform.Find("Lapcont_txt").GetComponent<Text>();
		Pos_txt = panelMenuSuperior.transform.Find("Pos_txt").GetComponent<Text>();
		Poscont_txt = panelMenuSuperior.transform.Find("PosCont_txt").GetComponent<Text>();
		
		logicaJuego = GameObject.Find("Logica_Juego");
		Tap_start = logicaJuego.transform.Find("Tap2Start").gameObject;
		CamaraWow = GameObject.Find("Camera_Wow");
		
		// With an intro camera, that camera follows the player's car and the car's own views stay
		// off until Update reaches the 10000-second mark after a tap.
		if(CamaraWow != null)
		{
			// Cambio la target de la camara al jugador
			CamaraWow.GetComponent<CamaraWOw>().target = GameObject.Find(loadedStettings.selectedCar + "(Clone)").gameObject;
			
			GameObject.Find(loadedStettings.selectedCar + "(Clone)").transform.Find("CameraViews/Camera").gameObject.SetActive(false);
			GameObject.Find(loadedStettings.selectedCar + "(Clone)").transform.Find("CameraViews/Mario").gameObject.SetActive(false);
		}
		Semaforo = GameObject.Find("Semaforo");
		
		// Seteamos las vueltas y la posicion, ya que no son variables
		LapCont_txt.text = "1/" + GameManager.vueltas;
		Poscont_txt.text = GameManager.Mi_posicion_Parrilla + "/" + GameManager.datosParrilla.Count;
		// For a grid of 8 entries this gives 7 rivals.
		oponentes = GameManager.datosParrilla.Count - 1;
		
		// Recogo los componentes de musica y efectos
		Music_On = panelMenuPausa.transform.Find("Bttn_Music/Image_ON").gameObject;
		Music_Off = panelMenuPausa.transform.Find("Bttn_Music/Image_OFF").gameObject;
		Sound_On = panelMenuPausa.transform.Find("Bttn_Sound/Image_ON").gameObject;
		Sound_Off = panelMenuPausa.transform.Find("Bttn_Sound/Image_OFF").gameObject;
		
		// Recogo los componentes de los reintentos
		Retry_txt = panelMenuPausa.transform.Find("Reintentos/Text").GetComponent<Text>();
		
		// Componente del aviso de reintentos
		Alerta_reintentos = panelMenuPausa.transform.Find("AlertaReintentos").gameObject;
		
		// Retries are counted and shown only in sponsored play below one million sponsorships, the
		// same condition retry() uses to consume them.
		if(GameManager.juegoConPatrocinio && GameManager.patrocinios < 1000000)
		{
			// Seteo el número de reintentos restantes y lo hago visible
			Retry_txt.text = GameManager.Reintentos.ToString();
			panelMenuPausa.transform.Find("Reintentos").gameObject.SetActive(true);
		}else{
			// Limpio el número de reintentos disponibles y oculto el componente
			Retry_txt.text = string.Empty;
			panelMenuPausa.transform.Find("Reintentos").gameObject.SetActive(false);
		}
		
		// Must be read before ShowButtonGas below, because that call moves these buttons.
		positionButtonSuperior  =  buttonGasAnalog.GetComponent<RectTransform>().localPosition;
		positionButtonInferior  =  buttonBreakAnalog.GetComponent<RectTransform>().localPosition;
		
		// Race line shown only when the saved setting is 1, and only if the scene has one.
		if(GameManager.showRaceLine == 1)
		{
			if(trazada != null)
				trazada.SetActive(true);
		}else
		{
			if(trazada != null)
				trazada.SetActive(false);
		}
		
		// Saved layout preferences are applied before any control panel is shown.
		if(GameManager.transparencyButtons == 1)
			SetTransparencyButtons(true);
		else
			SetTransparencyButtons(false);
		
		if(GameManager.invertedButtons == 1)
			InvertButtons(1);
		else
			InvertButtons(0);
		
		if(GameManager.showButtonGas == 1)
			ShowButtonGas(1);
		else
			ShowButtonGas(0);

		// Only highlights the saved choices in the configuration windows; both calls also play the
		// click sound.
		DevuelveNumCamera(GameManager.camaraGuardada);
		DevuelveNumControl(GameManager.controlGuardado);
		
		// Chequeo los estados de Música y Sonido para la pantalla de Pausa
		if(GameManager.Musica_Status == true)
		{
			Music_On.SetActive(true);
			Music_Off.SetActive(false);
		}
		else
		{
			Music_On.SetActive(false);
			Music_Off.SetActive(true);
		}
		
		if(GameManager.Sonido_Status == true)
		{
			Sound_On.SetActive(true);
			Sound_Off.SetActive(false);
		}
		else
		{
			Sound_On.SetActive(false);
			Sound_Off.SetActive(true);
		}
		
		// CONTROLADOR DE EVENTOS EN PARTICULAR
	    if (GameManager.lluvia == 1 || GameManager.debug_lluviaForzada == 1) {
            lluviaPref.SetActive(true);
            
            if(Configuracion.quality == 0)
            {
				lluviaPref.GetComponent<ParticleSystem>().maxParticles = 100;	
			}else{
	            lluviaPref.GetComponent<ParticleSystem>().maxParticles = 10000;	
			}
			
            relampagosPref.SetActive(true);
			// Change the prefab material
			carreteraPref.renderer.material = carreteraMojada;
			
			// Runs after the Configuracion-based limit above, so at this quality level 500 wins
			// over both 100 and 10000.
			if(QualitySettings.GetQualityLevel() == 0)
			{
				lluviaPref.particleSystem.maxParticles = 500;
				rainPref.particleSystem.maxParticles = 200;
			}
            
			// Activate the luces de noche
            if (GameManager.noche == 1 || GameManager.debug_nocheForzada == 1) {
                nochePref.SetActive(false);
                lucesNochePref.SetActive(true);
                // Change the skybox material
                RenderSettings.skybox = nocheHumedo;
            }else
            {
                nochePref.SetActive(true);
                lucesNochePref.SetActive(false);
                // Change the skybox material
                RenderSettings.skybox = diaHumedo;
            }
        } 
		else 
		{
            lluviaPref.SetActive(false);
            relampagosPref.SetActive(false);
			// Change the prefab material
			carreteraPref.renderer.material = carreteraSeca;
			
			// Dry weather uses the same night or day switch with the dry skyboxes.
			if(GameManager.noche == 1 || GameManager.debug_nocheForzada == 1)
			{
                nochePref.SetActive(false);
                lucesNochePref.SetActive(true);
                // Change the skybox material
                RenderSettings.skybox = nocheSeco;
            }else
            {
                nochePref.SetActive(true);
                lucesNochePref.SetActive(false);
                // Change the skybox material
                RenderSettings.skybox = diaSeco;
            }
        }

		// Si estoy jugando el modo carrera para ver los resultados de la temporada, muestro los datos y los coches
		if(GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Temporada)
		{
			if(GameManager.cochesTemporada.Count > 0)
			{
				GameManager.buttonBackState = 401;

				// Si venimos de un 'retry', ponemos los coches al estado previo
				if(GameManager.hemosDadoARetryOAbandonado)
				{
					for(int i = 0; i < GameManager.cochesQueYaHanLlegadoAMeta.Count; i++)
					{
						GameManager.cochesTemporada[GameManager.cochesQueYaHanLlegadoAMeta[i]].puntosClasificatoria -= puntosPorVictoria[i];
						GameManager.cochesTemporada[GameManager.cochesQueYaHanLlegadoAMeta[i]].puntosCarrera 		-= puntosPorVictoria[i];
					}
				}

				// Sorted with the list's default comparer for CocheTemporadaStats before the rows
				// are filled.
				GameManager.cochesTemporada.Sort();
				
				// Fills one row per UI row, so the season list needs at least as many cars as
				// there are rows. The player's row, named "You!", is shown in green and gives the
				// player a ranking position of row index plus one.
				for (int i = 0; i < panelInitPos_PosText.Length; i++)
				{
		   			panelInitPos_NameText[i].text 		= GameManager.cochesTemporada[i].nombreEquipo;
					panelInitPos_PtsTotalText[i].text 	 = GameManager.cochesTemporada[i].puntosClasificatoria.ToString();
					if(panelInitPos_NameText[i].text == "You!")
					{
						panelInitPos_PosText[i].color 		= Color.green;
						panelInitPos_NameText[i].color 		= Color.green;
						panelInitPos_PtsTotalText[i].color 	= Color.green;
						GameManager.cochesTemporada[i].posClasificatoria = i + 1;
					}else
					{	
						panelInitPos_PosText[i].color 		= Color.white;
						panelInitPos_NameText[i].color 		= Color.white;
						panelInitPos_PtsTotalText[i].color 	= Color.white;
					}
				}
				
				// The arrival list and the retry flag are cleared once the rollback above has been
				// applied, so it cannot be applied twice.
				GameManager.cochesQueYaHanLlegadoAMeta.Clear();
				GameManager.hemosDadoARetryOAbandonado = false;

				// The control panel is activated with alpha 0 here and made visible when the
				// lights go out.
				panelRakingGeneralTemporada.SetActive(true);
				DesactivaLosPanelesDeControl();
				ActivaYOcultaElPanelDeControl(GameManager.controlGuardado);
			}
		}else if((GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Normal) || (GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Online))
		{
			DesactivaLosPanelesDeControl();
			GameManager.buttonBackState = 401;
			ActivaYOcultaElPanelDeControl(GameManager.controlGuardado);
		}else{
			panelMenuSuperior.SetActive(true);
			
			if(GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Tuto1)
				GameManager.buttonBackState = 402;
			else
				GameManager.buttonBackState = 403;
			
			ActivaYOcultaElPanelDeControl(GameManager.controlGuardado);
			MuestraElPanelDeControl(GameManager.controlGuardado);
		}
		
		// Reference for the unscaled 5-second start used in scenes without an intro camera.
		StartTime = Time.unscaledTime;
		
		// Textos Traducidos del juego
		Tap_start.transform.Find("tap2Start").GetComponent<Text>().text = IdiomaManager.IdiomaKey("Toca_Empezar");
		voyAlRevesPanel.transform.Find("Text").GetComponent<Text>().text = IdiomaManager.IdiomaKey("DireccionContraria");
	}
	
	// Update is called once per frame
	void Update()
	{
		// The camera index cycles 0, 1, 2, 3, then back to 0. ChangeCamera saves it and the
		// buttons are highlighted to match.
		if(InputManager.CambioDeCamara())
		{
			camAux ++;
			if(camAux > 3)
				camAux = 0;
			ChangeCamera();
			DevuelveNumCamera(GameManager.camaraGuardada);
			
		}

		// While the result canvas is up, accept input closes it the same way as its button does.
		if(finalTorneoCanvas.activeSelf)
		{
			if(InputManager.Aceptar() > 0)
			{
				llamaA_FinCarrera();
			}
		}

        // One-time car setup, run on the first frame in which drivers exist. CambiarNeumaticos
        // sets activado, so the block does not run again; CargarValoresPlayer also loads the AI
        // stats.
        if (!activado && statistics.GetAllDrivers().Length > 0) 
		{
			CambiarNeumaticos();
			CargarValoresPlayer(GameObject.Find(loadedStettings.selectedCar + "(Clone)"));
			AsignarShadersSegunCalidad();
        }
		
		// Mientras no haya finalizado la carrera, compruebo que el efecto de transparencia se aplique o no
		if(heAcabadoCarrera)
		{
			heAcabadoCarrera = false;

			if(GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Tuto1)
			{
				Time.timeScale = 0;
				tutoScript.tuto1Final = true;
			}else if(GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Tuto2)
			{
				Time.timeScale = 0;
				tutoScript.tuto2Final = true;
			}else if(GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Tuto3)
			{
				Time.timeScale = GameManager.Escala_tiempo;
				tutoScript.iniciaTuto3 = true;
			}
		}
		else if (GameManager.camaraGuardada == 2)
		{
			CompruebaTransparencia();
		}

		// Gestion de 'voy al reves', desactivada en el caso de estar en pausa
		if(togglePause)
		{
			voyAlRevesPanel.SetActive(false);
			voyAlReves.Stop();
		}
		else if(IRDSStatistics.GetCanRace() && IRDSStatistics.GetCurrentCar() != null)
		{
			// Comprueba para mostrar el panel
			if(IRDSStatistics.GetCurrentCar().GetWrongWay())
			{
				tiempoWrongWay += Time.unscaledDeltaTime;
				
				if((tiempoWrongWay > 2f) && !voyAlReves.isPlaying)
				{
					voyAlRevesPanel.SetActive(true);
					if(GameManager.Sonido_Status == true)
						voyAlReves.Play();
				}
			}else{
				tiempoWrongWay = 0;
				voyAlRevesPanel.SetActive(false);
				voyAlReves.Stop();
			}
		}

		// Bajamos y subimos sonido cuando estamos bajo el agua.
		if(estoyEnAgua_Musica)
		{
			inGameMusicpitch -= 0.1f*Time.deltaTime;
			AudioManager.AudioM.PitchMusic(inGameMusicpitch);
			if(inGameMusicpitch <= 0)
			{
				inGameMusicpitch = 0;
				AudioManager.AudioM.PitchMusic(inGameMusicpitch);
			}
		}else if(inGameMusicpitch != 1)
		{
			inGameMusicpitch = 1;
			AudioManager.AudioM.PitchMusic(inGameMusicpitch);
		}

		// Set once, on the first frame in which the race can run.
		if(IRDSStatistics.GetCanRace() && !musicDone)
		{
			musicDone = true;
		}
		
		// Racing branch, taken while the race can run and a current car exists.
		if(IRDSStatistics.GetCanRace() && IRDSStatistics.GetCurrentCar() != null)
		{
			// Inicio cronometro para compensar el tiempo a la hora de dar los puntos a los rivales
			Total_Carrera += Time.deltaTime;
		
			// Segundos_fps holds the whole seconds of race time. Comparing it with last frame's
			// value makes the FPS recording start only on the first frame of second 3.
			OSeg_Fps = Segundos_fps;
			
			Segundos_fps = (int) (Total_Carrera);
			
			if(Segundos_fps == 3 && OSeg_Fps != Segundos_fps)
			{
				CalidadSegunFPS.grabandoFPS = true;
			}
			
			// Actualizo el HUD
			Tiempo_txt.text = (GameManager.FormatSeconds(Total_Carrera)).ToString();
			LapCont_txt.text = IRDSStatistics.GetCurrentCar().GetLap() + "/" + IRDSStatistics.GetTotalLaps();
			Poscont_txt.text = IRDSStatistics.GetCurrentCar().racePosition + "/" + statistics.GetAllDrivers().Length;

			// Recojo la posicion del coche cada pocos ticks
			if(posicionFinalDeMiCocheEnCarrera == 0)
			{
				if(ticksSinCambiarPosicion > 5)
				{
					ticksSinCambiarPosicion = 0;
					posicionActualDeMiCocheEnCarrera = IRDSStatistics.GetCurrentCar().racePosition;
				}
				else
				{
					ticksSinCambiarPosicion++;
				}
			}

			// Oculto el semaforo
			if(!Semaforo_off && (Total_Carrera > 2f))
			{
				Semaforo_off = true;
				Semaforo.transform.Find("semaforo").gameObject.SetActive(false);
			}
			
			// Llamo al método al llegar a la bandera para comprobar según el estado del juego lo que hay que hacer cuando ello ocurra.
			if(!carrera_state && IRDSStatistics.GetCurrentCar().GetEndRace())
			{
				BanderaCuadros();
			}
		}
		// Si no estoy en mitad de una carrera sigo esperando para empezar el juego
		else if(CamaraWow != null)
		{
			// Inicio cronometro para empezar la carrera
			TimeCounter += Time.deltaTime;
			
			OSeg = Segundos;
			Segundos = (int) TimeCounter;
			
			// Muestro el aviso de tocar para empezar
			if(Segundos == 20 && OSeg != Segundos)
			{
				Tap_start.SetActive(true);
			}
			
			// Al tocar la pantalla salto la intro
			if(Input.GetMouseButtonDown(0) || InputManager.Aceptar() > 0)
			{
				if(GameManager.buttonBackState != 402 && Segundos < 10000)
				{
					TimeCounter = 10000f;
					Segundos = (int) TimeCounter;
					Tap_start.SetActive(false);
					
					if(GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Temporada)
					{
						panelRakingGeneralTemporada.SetActive(false);
					}
				}
			}
			
			// Paso a la camara del coche y preparo el semaforo
			if(Segundos == 10000 && OSeg != Segundos)
			{
				CamaraWow.SetActive(false);
				GameManager.buttonBackState = 400;
				
				GameObject.Find(loadedStettings.selectedCar + "(Clone)").transform.Find("CameraViews/Camera").gameObject.SetActive(true);
				GameObject.Find(loadedStettings.selectedCar + "(Clone)").transform.Find("CameraViews/Mario").gameObject.SetActive(true);
				
				ChangeCamera();
				
				if(!Semaforo.transform.Find("semaforo").animation.isPlaying)
				{
					Semaforo.transform.Find("semaforo").animation.Play("semaforo");
				}
				
				Semaforo.transform.Find("semaforo/Semaforo_1").gameObject.SetActive(false);
				Semaforo.transform.Find("semaforo/Semaforo_2").gameObject.SetActive(false);
				Semaforo.transform.Find("semaforo/Semaforo_3").gameObject.SetActive(false);
			}
			
			// Primera luz del semaforo
			if(Segundos == 10001 && OSeg != Segundos)
			{
				Semaforo.transform.Find("semaforo/Semaforo_1").gameObject.SetActive(true);
				Semaforo.transform.Find("semaforo/Semaforo_1Off").gameObject.SetActive(false);
				
				if(GameManager.Sonido_Status == true)
					AudioManager.AudioM.PlayAudio("Semaforo", 1f, 1f);
			}
			
			// Segunda luz del semaforo
			if(Segundos == 10002 && OSeg != Segundos)
			{
				Semaforo.transform.Find("semaforo/Semaforo_2").gameObject.SetActive(true);
				Semaforo.transform.Find("semaforo/Semaforo_2Off").gameObject.SetActive(false);
				
				if(GameManager.Sonido_Status == true)
					AudioManager.AudioM.PlayAudio("Semaforo", 1f, 1f);
			}
			
			// Tercera luz del semaforo
			if(Segundos == 10003 && OSeg != Segundos)
			{
				Semaforo.transform.Find("semaforo/Semaforo_3").gameObject.SetActive(true);
				Semaforo.transform.Find("semaforo/Semaforo_3Off").gameObject.SetActive(false);
				
				if(GameManager.Sonido_Status == true)
					AudioManager.AudioM.PlayAudio("Semaforo", 1f, 1f);
			}
			
			// Salida de la carrera
			if(Segundos == 10004 && OSeg != Segundos)
			{
				if(GameManager.Sonido_Status == true)
					AudioManager.AudioM.PlayAudio("SemaforoStart", 1f, 1f);
				
				if(GameManager.Musica_Status == true)
					AudioManager.AudioM.PlayMusic("InGame", 1f, 1f);
				
				inGameMusicpitch = 1;
				AudioManager.AudioM.PitchMusic(inGameMusicpitch);
				
				Semaforo.transform.Find("semaforo/Semaforo_1").gameObject.SetActive(false);
				Semaforo.transform.Find("semaforo/Semaforo_2").gameObject.SetActive(false);
				Semaforo.transform.Find("semaforo/Semaforo_3").gameObject.SetActive(false);
				Semaforo.transform.Find("semaforo/Semaforo_1Off").gameObject.SetActive(true);
				Semaforo.transform.Find("semaforo/Semaforo_2Off").gameObject.SetActive(true);
				Semaforo.transform.Find("semaforo/Semaforo_3Off").gameObject.SetActive(true);
				
				Semaforo.transform.Find("semaforo").animation.Play("semaforoOut");
				
				panelMenuSuperior.SetActive(true);
				MuestraElPanelDeControl(GameManager.controlGuardado);
				
				if(IRDSStatistics.GetCurrentCar() != null)
				{
					Init_Timer_Race = IRDSStatistics.GetCurrentCar().GetCurrentLapTime();
				}
				
				IRDSStatistics.GO = true;
				
				Total_Carrera = 0;
				Segundos_fps = 0;
				OSeg_Fps = 0;
			}
		}else
		{
			//Reajuste para que el tiempo siempre este en refencia del tiempo en unescaled time mode
			TimeCounter = Time.unscaledTime - StartTime;
			
			OSeg = Segundos; // Para desechar los fps de cambio de un segundo
			Segundos = (int) (TimeCounter % 60);
			
			// The car camera is switched on again every frame until the race branch takes over.
			GameObject.Find(loadedStettings.selectedCar + "(Clone)").transform.Find("CameraViews/Camera").gameObject.SetActive(true);

			// Activo la camara del coche nuestro a los 5 segundos
			if(Segundos == 5 && OSeg != Segundos)
			{
				ChangeCamera();

				panelMenuSuperior.SetActive(true);
				MuestraElPanelDeControl(GameManager.controlGuardado);

				IRDSStatistics.SetCanRace(true);
			}
		}

		// Comeback achievement in rain, first lap only. Being eighth arms it, and reaching first
		// while still on lap 1 saves progress 1 for index 41, or 36 in MiniBikers, when below its
		// target. It may also mark the daily achievement as done.
		if((GameManager.lluvia == 1) && GameManager.tutorialAcabado && (IRDSStatistics.GetCurrentCar() != null) && (IRDSStatistics.GetCurrentCar().GetLap() <= 1))
		{
			if(IRDSStatistics.GetCurrentCar().racePosition == 8)
			{
				heSidoOctavo = true;
			}else if(heSidoOctavo == true)
			{
				if(IRDSStatistics.GetCurrentCar().racePosition == 1)
				{
					int logroProgresoActual = 0;

					if(!StartGame.MiniBikers)
						logroProgresoActual = StartGame.leeProgresoDelLogro(41);
					else
						logroProgresoActual = StartGame.leeProgresoDelLogro(36);
					
					if(!StartGame.MiniBikers)
					{
						if(logroProgresoActual < GameManager.listaLogros[41].objetivoProgression)
						{
							if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(41, 1);
						}
						
						if((DailyAchievement.indiceLogroDaily == 41) && !DailyAchievement.logroDailyCompletado)
						{
							if(GameManager.tutorialAcabado) PlayerPrefs.SetInt("logroDailyCompletado", 1);
						}
					}else
					{
						if(logroProgresoActual < GameManager.listaLogros[36].objetivoProgression)
						{
							if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(36, 1);
						}
						
						if((DailyAchievement.indiceLogroDaily == 36) && !DailyAchievement.logroDailyCompletado)
						{
							if(GameManager.tutorialAcabado) PlayerPrefs.SetInt("logroDailyCompletado", 1);
						}
					}
				}
			}
		}

		// Input is mapped every frame, paused or not.
		ProcesaElEstadoDeLaDireccion();

		CombruebaSiTieneQueIrABoxes();
		
		// Runs after the input mapping, so until GO is set its 0 or 1 is replaced with -1.
		if(!IRDSStatistics.GO)
			CarMain.virtual_up = -1;
	}
	
	// La funcion que comprueba los estados de los botones de izquierda, derecha, freno, gas, angulo del volante o 'acelerometro'.
	private void ProcesaElEstadoDeLaDireccion()
	{
		// Left wins when both sides are held. Inverted buttons swap which car flag each side sets.
		if (GameManager.invertedButtons == 0) 
		{
			if (GameManager.estoyPulsandoIzquierda) 
			{
				carMan.izquierda = true;
				carMan.derecha = false;
			}
			else if (GameManager.estoyPulsandoDerecha) 
			{
				carMan.izquierda = false;
				carMan.derecha = true;
			} 
			else 
			{
				carMan.izquierda = false;
				carMan.derecha = false;
			}
		} 
		else 
		{
			if (GameManager.estoyPulsandoIzquierda) 
			{
				carMan.izquierda = false;
				carMan.derecha = true;
			}
			else if (GameManager.estoyPulsandoDerecha) 
			{
				carMan.izquierda = true;
				carMan.derecha = false;
			} 
			else 
			{
				carMan.izquierda = false;
				carMan.derecha = false;
			}
		}

		
		// While touching, the wheel slider drives steering directly. After release, steering eases
		// towards 0 by a fraction deltaTime of the remaining angle each frame; for example 1.0
		// becomes 0.98 with a deltaTime of 0.02.
		if (GameManager.estoyTocandoVolante) 
		{
			CarMain.steering = sliderIzq.value;
			if (GameManager.invertedButtons == 0) 
			{
				sliderIzq.direction = Slider.Direction.LeftToRight;
			} 
			else 
			{
				sliderIzq.direction = Slider.Direction.RightToLeft;
			}
		} 
		else 
		{
			CarMain.steering = Mathf.Lerp(CarMain.steering, 0, Time.deltaTime);
		}

		// The final value is 1 while the on-screen brake is held or InputManager.Freno() is
		// negative, and 0 otherwise.
		if (GameManager.estoyPulsandoFreno) 
		{
			CarMain.virtual_up = 1;
		}

		if(!GameManager.estoyPulsandoFreno)
		{
			// Freno desde el teclado o mando
			if(GameManager.estoyPulsandoFreno == true || InputManager.Freno() < 0)
			{
				CarMain.virtual_up = 1;
			}else{
				CarMain.virtual_up = 0;
			}
		}
	}

	// La funcion que comprueba los estados de 'Transparencia'.
	private void CompruebaTransparencia()
	{
		// Casts a ray through the centre of the main camera's view. A hit on a tagged object sets
		// its transparency flag, so every tagged collider needs a Transparencia component.
		if (IRDSStatistics.GetCurrentCar() != null && Camera.main!=null)
		{
			
			Ray mainRay = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0f));

			RaycastHit hit;
			
			if (Physics.Raycast (mainRay, out hit)) 
			{
				if(hit.collider.tag=="ObjetosTransparencia")
				{
					ultimoObjetoConTransparencia = hit.collider.gameObject;
					ultimoObjetoConTransparencia.GetComponent<Transparencia>().activaTransparenciaEnObjetos = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Runs every frame. While the pit-stop flag is set it shows the Boxes button and, before the
	/// last lap, the pit route of the race line; otherwise it shows the normal route. Both branches
	/// use trazada directly, so the scene needs it assigned, and the lap read needs a current car.
	/// </summary>
	private void CombruebaSiTieneQueIrABoxes()
	{
		if(GameManager.muestraBotonBoxes)
		{
			panelMenuSuperior.transform.Find("Boxes").gameObject.SetActive(true);
			
			if(IRDSStatistics.GetCurrentCar().GetLap() < IRDSStatistics.GetTotalLaps())
			{
				trazada.transform.Find("TrazadaBox").gameObject.SetActive(true);
				trazada.transform.Find("TrazadaNoBox").gameObject.SetActive(false);
			}
		}
		else
		{
			panelMenuSuperior.transform.Find("Boxes").gameObject.SetActive(false);
			
			trazada.transform.Find("TrazadaBox").gameObject.SetActive(false);
			trazada.transform.Find("TrazadaNoBox").gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Records one car crossing the line in season mode, except after a retry or abandon. The
	/// arrival order comes from the count of times received, and every season car with that team
	/// name is updated.
	/// </summary>
	public void cocheLlegado(string nombreTeam, float timeRace)
	{
		if((GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Temporada) && !GameManager.hemosDadoARetryOAbandonado)
		{
			tiemposEnCarrera.Add(timeRace);

			// The first call gets position 1, the second 2, and so on.
			int posicionLlegada = tiemposEnCarrera.Count;
			
			int puntosTotales = 0;
			
			for(int i = 0; i < GameManager.cochesTemporada.Count; i++) 
			{
				if(GameManager.cochesTemporada[i].nombreEquipo == nombreTeam)
				{
					// The car's index is stored in arrival order so that Start can undo these
					// points after a retry.
					GameManager.cochesQueYaHanLlegadoAMeta.Add(i);
					
					// con posicionLlegada ahora mismo se puede sumar 1,2,3,4,5,6,7,8,9(que no hacen otra cosa que volver a aportar los 8 puntos) . . .
					switch (posicionLlegada)
					{
						// Positions 1 to 8 add the table value to the season total and set it as
						// the race points; for example, third place adds 15. Any later position
						// keeps the total and scores 0 for the race.
						case 1:
							GameManager.cochesTemporada[i].puntosClasificatoria += puntosPorVictoria[0];
							GameManager.cochesTemporada[i].puntosCarrera = puntosPorVictoria[0];
							break;
						case 2:
							GameManager.cochesTemporada[i].puntosClasificatoria += puntosPorVictoria[1];
							GameManager.cochesTemporada[i].puntosCarrera = puntosPorVictoria[1];
							break;
						case 3:
							GameManager.cochesTemporada[i].puntosClasificatoria += puntosPorVictoria[2];
							GameManager.cochesTemporada[i].puntosCarrera = puntosPorVictoria[2];
							break;
						case 4:
							GameManager.cochesTemporada[i].puntosClasificatoria += puntosPorVictoria[3];
							GameManager.cochesTemporada[i].puntosCarrera = puntosPorVictoria[3];
							break;
						case 5:
							GameManager.cochesTemporada[i].puntosClasificatoria += puntosPorVictoria[4];
							GameManager.cochesTemporada[i].puntosCarrera = puntosPorVictoria[4];
							break;
						case 6:
							GameManager.cochesTemporada[i].puntosClasificatoria += puntosPorVictoria[5];
							GameManager.cochesTemporada[i].puntosCarrera = puntosPorVictoria[5];
							break;
						case 7:
							GameManager.cochesTemporada[i].puntosClasificatoria += puntosPorVictoria[6];
							GameManager.cochesTemporada[i].puntosCarrera = puntosPorVictoria[6];
							break;
						case 8:
							GameManager.cochesTemporada[i].puntosClasificatoria += puntosPorVictoria[7];
							GameManager.cochesTemporada[i].puntosCarrera = puntosPorVictoria[7];
							break;
						default: // Ultima posición sólo para los 'crashados'
							GameManager.cochesTemporada[i].puntosClasificatoria = GameManager.cochesTemporada[i].puntosClasificatoria;
							GameManager.cochesTemporada[i].puntosCarrera = 0;
							break;
					}
					
					// Season total of the matched car, shown in the table; it stays 0 if no team
					// name matched.
					puntosTotales = GameManager.cochesTemporada[i].puntosClasificatoria;
					
					GameManager.cochesTemporada[i].posCarrera = posicionLlegada;
				}
			}
			
			// Only the first eight matched arrivals get a row, at index position minus one. The
			// player's row is green and every other row white.
			if(GameManager.cochesQueYaHanLlegadoAMeta.Count <= 8)
			{
				panelPos_NameText[posicionLlegada-1].text 	= nombreTeam;
				panelPos_PtsTotalText[posicionLlegada-1].text = puntosTotales.ToString();
				panelPos_TimeText[posicionLlegada-1].text		= GameManager.FormatSeconds(timeRace);
				
				if(nombreTeam == "You!")
				{
					panelPos_NameText[posicionLlegada-1].color 		= Color.green;
					panelPos_PosText[posicionLlegada-1].color 		= Color.green;
					panelPos_PtsRaceText[posicionLlegada-1].color 	= Color.green;
					panelPos_PtsTotalText[posicionLlegada-1].color 	= Color.green;
					panelPos_TimeText[posicionLlegada-1].color 		= Color.green;
				}else
				{	
					panelPos_NameText[posicionLlegada-1].color 		= Color.white;
					panelPos_PosText[posicionLlegada-1].color 		= Color.white;
					panelPos_PtsRaceText[posicionLlegada-1].color 	= Color.white;
					panelPos_PtsTotalText[posicionLlegada-1].color 	= Color.white;
					panelPos_TimeText[posicionLlegada-1].color 		= Color.white;
				}
			}
		}
	}

	/// <summary>
	/// Quality 0 gives every car the plain "Diffuse" shader, and any other quality
	/// "Reflective/Specular", on both body material slots, the helmet and both wings. Every car
	/// needs these child paths. CambioCalidad calls it again after a quality change.
	/// </summary>
	private void AsignarShadersSegunCalidad()
	{
		if(Configuracion.quality == 0) 
		{
			// Operaciones en los coches
			foreach (IRDSCarControllerAI car1 in statistics.GetAllDrivers()) 
			{
				// Carroceria y piloto
				car1.transform.Find("Mesh/Body/Coche_MASTER/Coche_Cuerpo").renderer.material.shader = Shader.Find("Diffuse");
				car1.transform.Find("Mesh/Body/Coche_MASTER/Coche_Cuerpo").renderer.materials[1].shader = Shader.Find("Diffuse");

				car1.transform.Find("Mesh/Body/Coche_MASTER/CASCO").renderer.material.shader = Shader.Find("Diffuse");

				// Las alas
				car1.transform.Find("Mesh/Body/Coche_MASTER/AleronTrasero").renderer.material.shader = Shader.Find("Diffuse");
				car1.transform.Find("Mesh/Body/Coche_MASTER/AleronFrontal").renderer.material.shader = Shader.Find("Diffuse");
			}
			
		}else
		{
			// Operaciones en los coches
			foreach (IRDSCarControllerAI car1 in statistics.GetAllDrivers())
			{
				// Carroceria y piloto
				car1.transform.Find("Mesh/Body/Coche_MASTER/Coche_Cuerpo").renderer.material.shader = Shader.Find("Reflective/Specular");
				car1.transform.Find("Mesh/Body/Coche_MASTER/Coche_Cuerpo").renderer.materials[1].shader = Shader.Find("Reflective/Specular");

				car1.transform.Find("Mesh/Body/Coche_MASTER/CASCO").renderer.material.shader = Shader.Find("Reflective/Specular");

				// Las alas
				car1.transform.Find("Mesh/Body/Coche_MASTER/AleronTrasero").renderer.material.shader = Shader.Find("Reflective/Specular");
				car1.transform.Find("Mesh/Body/Coche_MASTER/AleronFrontal").renderer.material.shader = Shader.Find("Reflective/Specular");
			}
		}
	}
	
	// La función que carga los parámetros de los coches a competir, se llama al inicio solo una vez
	private void CargarValoresPlayer(GameObject coche)
	{
		int correccionDebidaAlCambioEnEstadisticas = 1;
		
		// 1
		GameManager.Carga_Potencia(coche,   GameManager.Coche_Seleccionado.potencia + correccionDebidaAlCambioEnEstadisticas);
		// 2
		GameManager.Carga_Velocidad_maxima(coche,   GameManager.Coche_Seleccionado.velocidad + correccionDebidaAlCambioEnEstadisticas);
		// 3
		GameManager.Carga_Frenos(coche,   GameManager.Coche_Seleccionado.frenos + correccionDebidaAlCambioEnEstadisticas);
		
		// 4
		int nivelNeumatico = 0;
		// Tyre level: the dry or wet rating plus 1, with the wet one raised to at least 6,
		// averaged with handling. For example, wet 3 becomes 4, which is raised to 6, and with
		// handling 5 the average is (6+5)/2 = 5 in integer division before the rounding.
		if (GameManager.lluvia == 0)
			nivelNeumatico = GameManager.Coche_Seleccionado.neumaticoSeco + correccionDebidaAlCambioEnEstadisticas;
		else
		{
			nivelNeumatico = GameManager.Coche_Seleccionado.neumaticoMojado + correccionDebidaAlCambioEnEstadisticas;
			if(nivelNeumatico < 6)
				nivelNeumatico = 6;
		}
		GameManager.Carga_Neumaticos(coche,   Mathf.RoundToInt((nivelNeumatico + GameManager.Coche_Seleccionado.manejo) / 2));

		// 5
		GameManager.Carga_NivelTurbo(coche,   GameManager.Coche_Seleccionado.pwTurbo + correccionDebidaAlCambioEnEstadisticas);
		// 6
		GameManager.Carga_NivelApisonadora(coche,   GameManager.Coche_Seleccionado.pwApisonodora + correccionDebidaAlCambioEnEstadisticas);
		// 7
		GameManager.Carga_NivelAceite(coche,   GameManager.Coche_Seleccionado.pwAceite + correccionDebidaAlCambioEnEstadisticas);
		// 8
		GameManager.Carga_NivelSafety(coche,   GameManager.Coche_Seleccionado.pwSafety + correccionDebidaAlCambioEnEstadisticas);
		// 9
		GameManager.Carga_NivelBoomerang(coche,   GameManager.Coche_Seleccionado.pwBoomerang + correccionDebidaAlCambioEnEstadisticas);
		// 10
		GameManager.Carga_NivelRueda(coche,   GameManager.Coche_Seleccionado.pwRueda + correccionDebidaAlCambioEnEstadisticas);
		// 11
		GameManager.Carga_NivelHielo(coche,   GameManager.Coche_Seleccionado.pwHielo + correccionDebidaAlCambioEnEstadisticas);
		
		// Must follow the stat loads above.
		coche.GetComponent<carComponent>().InicializarPeak();
		
		// AI setup runs only from here, so it always comes after the player's car.
		CargarValoresIA();
	}
	
	private void CargarTexturasCoches(string nombre)
    {
		// Eliminar la parte del nombre (Clone)
		nombre = nombre.Replace("(Clone)", string.Empty);
		
		for(int i = 0;i < DragCamera.texturasCochesNombres.Length; i++)
		{
			if(DragCamera.texturasCochesNombres[i] == nombre)
			{
				break;
			}
		}
    }
	
	// La función que carga los parámetros de los IAs a competir, se llama al inicio solo una vez
	// Tomar los parametros del coche del CSV y ajustar la IA
	private void CargarValoresIA()
	{
		int indiceIA = 0;
		int i = 0;
		
		// Bonus potencia para que los coches de la IA pongan dificil ser los primeros durante toda la curva de la parrilla		
		int potenciadorValores = 2;
		
		foreach (IRDSCarControllerAI car1 in statistics.GetAllDrivers()) 
		{
			if(GameManager.datosParrilla[i].coche != "0")
			{
				int indiceCoche = 0;
				// Car ids are 1-based strings. Zero-based ids 75 and 76 reuse the stats at indices
				// 20 and 21, any id above those keeps index 0, and lower ids map directly; for
				// example "12" gives 11. Int32.Parse throws on a non-numeric id.
				if(Int32.Parse(GameManager.datosParrilla[i].coche) - 1 >= 75)
				{
					Debug.Log("Index: " + (Int32.Parse(GameManager.datosParrilla[i].coche) - 1));
				
					if(Int32.Parse(GameManager.datosParrilla[i].coche)- 1 == 75)
					{
						indiceCoche = 20;
					}
					
					if(Int32.Parse(GameManager.datosParrilla[i].coche) - 1 == 76)
					{
						indiceCoche = 21;
					}
					
					// coge hasta el coche 75 y el coche correspondiente 20 y 21 que tienen los stats generales de los cohes a partir de ese rango
					
				}else
				{
					indiceCoche = Int32.Parse(GameManager.datosParrilla[i].coche) - 1;
				}
				
				// Each stat is the car's base value plus the per-car difficulty, the general
				// difficulty and a bonus of 2.
				GameManager.Carga_Potencia(loadedStettings.CarsForRace[indiceIA],   GameManager.TodosCochesDeEsteBinario[indiceCoche].potencia + GameManager.datosDificultad[indiceIA].coche + GameManager.Dificultad_General + potenciadorValores);
				GameManager.Carga_Velocidad_maxima(loadedStettings.CarsForRace[indiceIA],   GameManager.TodosCochesDeEsteBinario[indiceCoche].velocidad + GameManager.datosDificultad[indiceIA].coche + GameManager.Dificultad_General + potenciadorValores);
				
				if (GameManager.lluvia == 0)
				{
					GameManager.Carga_Neumaticos(loadedStettings.CarsForRace[indiceIA],   GameManager.TodosCochesDeEsteBinario[indiceCoche].neumaticoSeco + GameManager.datosDificultad[indiceIA].coche + GameManager.Dificultad_General + potenciadorValores);
				}else
				{
					// Wet tyres leave out the bonus and are raised to at least 8; for example 3 +
					// 1 + 2 = 6 becomes 8.
					int nivelNeumaticoMojado = GameManager.TodosCochesDeEsteBinario[indiceCoche].neumaticoMojado + GameManager.datosDificultad[indiceIA].coche + GameManager.Dificultad_General;
					
					if(nivelNeumaticoMojado < 8)
					{
						nivelNeumaticoMojado = 8;
					}
					
					GameManager.Carga_Neumaticos(loadedStettings.CarsForRace[indiceIA],   nivelNeumaticoMojado);
				}
				
				GameManager.Carga_Frenos(loadedStettings.CarsForRace[indiceIA],   GameManager.TodosCochesDeEsteBinario[indiceCoche].frenos + GameManager.datosDificultad[indiceIA].coche + GameManager.Dificultad_General + potenciadorValores);

				GameManager.Carga_NivelTurbo(loadedStettings.CarsForRace[indiceIA],   GameManager.TodosCochesDeEsteBinario[indiceCoche].pwTurbo + GameManager.datosDificultad[indiceIA].coche + GameManager.Dificultad_General + potenciadorValores);
				GameManager.Carga_NivelApisonadora(loadedStettings.CarsForRace[indiceIA],   GameManager.TodosCochesDeEsteBinario[indiceCoche].pwApisonodora + GameManager.datosDificultad[indiceIA].coche + GameManager.Dificultad_General + potenciadorValores);
				GameManager.Carga_NivelAceite(loadedStettings.CarsForRace[indiceIA],   GameManager.TodosCochesDeEsteBinario[indiceCoche].pwAceite + GameManager.datosDificultad[indiceIA].coche + GameManager.Dificultad_General + potenciadorValores);
				GameManager.Carga_NivelSafety(loadedStettings.CarsForRace[indiceIA],   GameManager.TodosCochesDeEsteBinario[indiceCoche].pwSafety + GameManager.datosDificultad[indiceIA].coche + GameManager.Dificultad_General + potenciadorValores);
				GameManager.Carga_NivelBoomerang(loadedStettings.CarsForRace[indiceIA],   GameManager.TodosCochesDeEsteBinario[indiceCoche].pwBoomerang + GameManager.datosDificultad[indiceIA].coche + GameManager.Dificultad_General + potenciadorValores);
				GameManager.Carga_NivelRueda(loadedStettings.CarsForRace[indiceIA],   GameManager.TodosCochesDeEsteBinario[indiceCoche].pwRueda + GameManager.datosDificultad[indiceIA].coche + GameManager.Dificultad_General + potenciadorValores);
				GameManager.Carga_NivelHielo(loadedStettings.CarsForRace[indiceIA],   GameManager.TodosCochesDeEsteBinario[indiceCoche].pwHielo + GameManager.datosDificultad[indiceIA].coche + GameManager.Dificultad_General + potenciadorValores);
				
				loadedStettings.CarsForRace[indiceIA].GetComponent<carComponent>().InicializarPeak();

				// Advances only for loaded cars, keeping the packed arrays aligned with the grid.
				indiceIA++;
			}
			i++;
		}
	}
	
	// La función que cambia los neuamticos de los coches, se llama al inicio solo una vez
	private void CambiarNeumaticos()
    {
		activado = true;
		
        int numNeumatico=0;
        // Operaciones en los coches
        foreach (IRDSCarControllerAI car1 in statistics.GetAllDrivers())
        {
            // By default, dry uses index 0 and wet index 1.
            if (GameManager.lluvia == 0)
            {
                numNeumatico = 0;
            }
            else
            {
                numNeumatico = 1;
            }
			
			// Las motos de mini no cambian el tipo de neumatico segun el material
			if(!StartGame.MiniBikers)
			{
				string texturaNombre = car1.transform.Find("Mesh/Wheels/PivotFL/WheelMeshFL/WheelFL").renderer.material.name;
				
				texturaNombre = texturaNombre.Replace("(Instance)",string.Empty);
				texturaNombre = texturaNombre.Replace(" ",string.Empty);
				
				if(texturaNombre == "RUEDA_CLASSIC")
				{		
					// Carga la textura de neuamticos en el coche
					if (GameManager.lluvia == 0)
					{
						numNeumatico = 0;
                    } else
                    {
                        numNeumatico = 1;
                    }
				}else if(texturaNombre == "RUEDA_GOODMINI")
				{
					// Carga la textura de neuamticos en el coche
					if (GameManager.lluvia == 0)
					{
						numNeumatico = 2;
                    } else
                    {
                        numNeumatico = 3;
                    }
                }else if(texturaNombre == "RUEDA_MINELLI")
				{
					// Carga la textura de neuamticos en el coche
					if (GameManager.lluvia == 0)
					{
						numNeumatico = 4;
                    } else
                    {
                        numNeumatico = 5;
                    }
                }else if(texturaNombre == "RUEDA_MINELLI_CLASSIC")
				{
					// Carga la textura de neuamticos en el coche
					if (GameManager.lluvia == 0)
					{
						numNeumatico = 6;
                    } else
                    {
                        numNeumatico = 7;
                    }
                }else if(texturaNombre == "RUEDA_MINELLIN")
				{
					// Carga la textura de neuamticos en el coche
					if (GameManager.lluvia == 0)
					{
						numNeumatico = 8;
                    } else
                    {
                        numNeumatico = 9;
                    }
                }else if(texturaNombre == "RUEDA_MINILOP")
				{
					// Carga la textura de neuamticos en el coche
					if (GameManager.lluvia == 0)
					{
						numNeumatico = 10;
                    } else
                    {
                        numNeumatico = 11;
                    }
                }else if(texturaNombre == "RUEDA_MINISTONE")
				{
					// Carga la textura de neuamticos en el coche
					if (GameManager.lluvia == 0)
					{
						numNeumatico = 12;
                    } else
                    {
                        numNeumatico = 13;
                    }
                }else if(texturaNombre == "RUEDA_MINISTONE_CLASSIC")
				{
					// Carga la textura de neuamticos en el coche
					if (GameManager.lluvia == 0)
					{
						numNeumatico = 14;
                    } else
                    {
                        numNeumatico = 15;
                    }
                }
			}

			// Brillo de las ruedas segun seco o mojado
			car1.transform.Find("Mesh/Wheels/PivotFL/WheelMeshFL/WheelFL").renderer.material.SetColor("_SpecColor", GameManager.lluvia == 0 ? Color.black : Color.white);
			car1.transform.Find("Mesh/Wheels/PivotFR/WheelMeshFR/WheelFR").renderer.material.SetColor("_SpecColor", GameManager.lluvia == 0 ? Color.black : Color.white);
			car1.transform.Find("Mesh/Wheels/PivotRL/WheelMeshRL/WheelBkL").renderer.material.SetColor("_SpecColor", GameManager.lluvia == 0 ? Color.black : Color.white);
			car1.transform.Find("Mesh/Wheels/PivotRR/WheelMeshRR/WheelBkR").renderer.material.SetColor("_SpecColor", GameManager.lluvia == 0 ? Color.black : Color.white);

			// All four wheels take the same texture, so Ruedas_tipo needs an entry at every index
			// the name table can produce.
			car1.transform.Find("Mesh/Wheels/PivotFL/WheelMeshFL/WheelFL").renderer.material.SetTexture("_MainTex", Ruedas_tipo[numNeumatico]);
			car1.transform.Find("Mesh/Wheels/PivotFR/WheelMeshFR/WheelFR").renderer.material.SetTexture("_MainTex", Ruedas_tipo[numNeumatico]);
			car1.transform.Find("Mesh/Wheels/PivotRL/WheelMeshRL/WheelBkL").renderer.material.SetTexture("_MainTex", Ruedas_tipo[numNeumatico]);
			car1.transform.Find("Mesh/Wheels/PivotRR/WheelMeshRR/WheelBkR").renderer.material.SetTexture("_MainTex", Ruedas_tipo[numNeumatico]);
        }
    }
	
	/// <summary>
	/// Switches off the camera views of every car and gives all wheels the base dry or wet texture,
	/// index 0 or 1.
	/// </summary>
	private void DesActivar_camara_player()
	{
		// Operaciones en los coches
		foreach (IRDSCarControllerAI car1 in statistics.GetAllDrivers())
		{
			// Desactivamos la camara del WOW
			car1.transform.Find("CameraViews/Camera").gameObject.SetActive(false);
			car1.transform.Find("CameraViews/Mario").gameObject.SetActive(false);
			
			// Cargamos las texturas de seco (0) o mojado (1)
			if (GameManager.lluvia == 0)
			{
				//WheelFL FL
				car1.transform.Find("Mesh/Wheels/PivotFL/WheelMeshFL/WheelFL").renderer.material.SetTexture("_MainTex", Ruedas_tipo[0]);
				//WheelFR FR
				car1.transform.Find("Mesh/Wheels/PivotFR/WheelMeshFR/WheelFR").renderer.material.SetTexture("_MainTex", Ruedas_tipo[0]);
				//WheelFR FL
				car1.transform.Find("Mesh/Wheels/PivotRL/WheelMeshRL/WheelBkL").renderer.material.SetTexture("_MainTex", Ruedas_tipo[0]);
				//WheelFR FR
				car1.transform.Find("Mesh/Wheels/PivotRR/WheelMeshRR/WheelBkR").renderer.material.SetTexture("_MainTex", Ruedas_tipo[0]);
			}
			else
			{
				//WheelFL FL
				car1.transform.Find("Mesh/Wheels/PivotFL/WheelMeshFL/WheelFL").renderer.material.
					SetTexture("_MainTex", Ruedas_tipo[1]);
				//WheelFR FR
				car1.transform.Find("Mesh/Wheels/PivotFR/WheelMeshFR/WheelFR").renderer.material.
					SetTexture("_MainTex", Ruedas_tipo[1]);
				//WheelFR FL
				car1.transform.Find("Mesh/Wheels/PivotRL/WheelMeshRL/WheelBkL").renderer.material.
					SetTexture("_MainTex", Ruedas_tipo[1]);
				//WheelFR FR
				car1.transform.Find("Mesh/Wheels/PivotRR/WheelMeshRR/WheelBkR").renderer.material.
					SetTexture("_MainTex", Ruedas_tipo[1]);
			}
		}
	}
	
	// La función que gestiona el final de la carrera "recojiendo datos" y tratando los retos y logros
	private void BanderaCuadros()
	{
		// Achievement progress is saved only after the tutorial. Achievement 9 is incremented in
		// both games and saved while it does not exceed 100.
		if(GameManager.tutorialAcabado)
		{
			if(!StartGame.MiniBikers)
			{
				int logroProgresoActual = 0;
			
				logroProgresoActual = StartGame.leeProgresoDelLogro(9);

				logroProgresoActual += 1;
			
				if(logroProgresoActual <= 100)
				{
					if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(9, logroProgresoActual);
				}
			}else
			{
				int logroProgresoActual = 0;
			
				logroProgresoActual = StartGame.leeProgresoDelLogro(9);

				logroProgresoActual += 1;
			
				if(logroProgresoActual <= 100)
				{
					if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(9, logroProgresoActual);
				}
			}
			
			// Each block below reads the saved progress and stores 1 while the progress is below
			// the target. If the daily achievement has the same index and is not done yet, the
			// block also sets the logroDailyCompletado pref, which CarreraAcabada checks.
			if(logroPerfeccion && !StartGame.MiniBikers)
			{
				int logroProgresoActual = 0;
				
				logroProgresoActual = StartGame.leeProgresoDelLogro(40);

				if(logroProgresoActual < GameManager.listaLogros[40].objetivoProgression)
				{
					if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(40, 1);
				}
				
				if((DailyAchievement.indiceLogroDaily == 40) && !DailyAchievement.logroDailyCompletado)
				{
					
					if(GameManager.tutorialAcabado) PlayerPrefs.SetInt("logroDailyCompletado", 1);
				}
			}
			
			// Uses index 42 in the main game and 37 in MiniBikers.
			if(logroVenganzaHelada)
			{
				int logroProgresoActual = 0;

				if(!StartGame.MiniBikers)
					logroProgresoActual = StartGame.leeProgresoDelLogro(42);
				else
					logroProgresoActual = StartGame.leeProgresoDelLogro(37);
				
				if(!StartGame.MiniBikers)
				{
					if(logroProgresoActual < GameManager.listaLogros[42].objetivoProgression)
					{
						if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(42, 1);
					}
					
					if((DailyAchievement.indiceLogroDaily == 42) && !DailyAchievement.logroDailyCompletado)
					{
						
						if(GameManager.tutorialAcabado) PlayerPrefs.SetInt("logroDailyCompletado", 1);
					}
				}else
				{
					if(logroProgresoActual < GameManager.listaLogros[37].objetivoProgression)
					{
						if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(37, 1);
					}
					
					if((DailyAchievement.indiceLogroDaily == 37) && !DailyAchievement.logroDailyCompletado)
					{
						if(GameManager.tutorialAcabado) PlayerPrefs.SetInt("logroDailyCompletado", 1);
					}
				}
			}
			
			// Uses index 8 in both games.
			if(logroPacifista)
			{
				int logroProgresoActual = 0;

				if(!StartGame.MiniBikers)
					logroProgresoActual = StartGame.leeProgresoDelLogro(8);
				else
					logroProgresoActual = StartGame.leeProgresoDelLogro(8);
				
				if(!StartGame.MiniBikers)
				{
					if(logroProgresoActual < GameManager.listaLogros[8].objetivoProgression)
					{
						if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(8, 1);
					}
					
					if((DailyAchievement.indiceLogroDaily == 8) && !DailyAchievement.logroDailyCompletado)
					{
						
						if(GameManager.tutorialAcabado) PlayerPrefs.SetInt("logroDailyCompletado", 1);
					}
				}else
				{
					if(logroProgresoActual < GameManager.listaLogros[8].objetivoProgression)
					{
						if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(8, 1);
					}
					
					if((DailyAchievement.indiceLogroDaily == 8) && !DailyAchievement.logroDailyCompletado)
					{
						
						if(GameManager.tutorialAcabado) PlayerPrefs.SetInt("logroDailyCompletado", 1);
					}
				}
			}
			
			// Only in the main game.
			if(logroMonaco && !StartGame.MiniBikers)
			{
				int logroProgresoActual = 0;
				
				logroProgresoActual = StartGame.leeProgresoDelLogro(19);

				if(logroProgresoActual < GameManager.listaLogros[19].objetivoProgression )
				{
					if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(19, 1);
				}
				
				if((DailyAchievement.indiceLogroDaily == 19) && !DailyAchievement.logroDailyCompletado)
				{
					
					if(GameManager.tutorialAcabado) PlayerPrefs.SetInt("logroDailyCompletado", 1);
				}
			}
			
			// Uses index 17 in both games.
			if(logroBuenConductor)
			{
				int logroProgresoActual = 0;

				if(!StartGame.MiniBikers)
					logroProgresoActual = StartGame.leeProgresoDelLogro(17);
				
				else
					logroProgresoActual = StartGame.leeProgresoDelLogro(17);
				
				if(!StartGame.MiniBikers)
				{
					if(logroProgresoActual < GameManager.listaLogros[17].objetivoProgression)
					{
						if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(17, 1);
					}
					
					if((DailyAchievement.indiceLogroDaily == 17) && !DailyAchievement.logroDailyCompletado)
					{
						
						if(GameManager.tutorialAcabado) PlayerPrefs.SetInt("logroDailyCompletado", 1);
					}
				}else
				{
					if(logroProgresoActual < GameManager.listaLogros[17].objetivoProgression)
					{
						if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(17, 1);
					}
					
					if((DailyAchievement.indiceLogroDaily == 17) && !DailyAchievement.logroDailyCompletado)
					{
						
						if(GameManager.tutorialAcabado) PlayerPrefs.SetInt("logroDailyCompletado", 1);
					}
				}
			}
			
			// 20 veces pesimo
			if(logroPesimo >= 20)
			{
				int logroProgresoActual = 0;

				if(!StartGame.MiniBikers)
					logroProgresoActual = StartGame.leeProgresoDelLogro(28);
				else
					logroProgresoActual = StartGame.leeProgresoDelLogro(27);
				
				if(!StartGame.MiniBikers)
				{
					if(logroProgresoActual < GameManager.listaLogros[28].objetivoProgression)
					{
						if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(28, 1);
					}
					
					if((DailyAchievement.indiceLogroDaily == 28) && !DailyAchievement.logroDailyCompletado)
					{
						
						if(GameManager.tutorialAcabado) PlayerPrefs.SetInt("logroDailyCompletado", 1);
					}
				}else
				{
					if(logroProgresoActual < GameManager.listaLogros[27].objetivoProgression)
					{
						if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(27, 1);
					}
					
					if((DailyAchievement.indiceLogroDaily == 27) && !DailyAchievement.logroDailyCompletado)
					{
						if(GameManager.tutorialAcabado) PlayerPrefs.SetInt("logroDailyCompletado", 1);
					}
				}
				logroPesimo = 0;
			}else{
				logroPesimo = 0;
			}
		}
		
		// Whatever the tutorial state, the finish ends here: the flags stop the check in Update,
		// the motor camera comes back and the touch panels, HUD and pause menu are hidden.
		heAcabadoCarrera = true;
		
		carrera_state = true;
		
		cameraIRDS.enabled = true;
		panelControlAnalogico1.SetActive(false);
		panelControlAnalogico2.SetActive(false);
		panelMenuSuperior.SetActive(false);
		panelControlAcelerometro.SetActive(false);
		panelMenuPausa.SetActive(false);

		// The finish sound depends on the position: separate clips for 1, 2 and 3, and one shared
		// clip for anything worse.
		if(GameManager.Sonido_Status == true)
		{
			int posicionFinal = IRDSStatistics.GetCurrentCar().racePosition;
			
			if (posicionFinal == 1)
				AudioManager.AudioM.PlayAudio("Final_Primero", 1f, 1f);
			else if (posicionFinal == 2)
				AudioManager.AudioM.PlayAudio("Final_Segundo", 1f, 1f);
			else if (posicionFinal == 3)
				AudioManager.AudioM.PlayAudio("Final_Tercero", 1f, 1f);
			else
				AudioManager.AudioM.PlayAudio("Final_Peor", 1f, 1f); // Peor que
		}
		
		// Logros que dependen de la posicion final
		int miPos = IRDSStatistics.GetCurrentCar().racePosition;
		// Achievements for winning, starting with the count of different circuits won.
		if (miPos == 1)
		{
			comprobarSiHeGanadoEsteCircuito();
			// Logro: ganar el nivel 8 del campeonato 3 con este piloto
			if(GameManager.campeonato == 3 && GameManager.nivel == 8 && IRDSStatistics.GetCurrentCar().gameObject.name == "P_VETTEL(Clone)")
			{
				int logroProgresoActual = 0;
				
				logroProgresoActual = StartGame.leeProgresoDelLogro(37);


				if(!StartGame.MiniBikers && logroProgresoActual < GameManager.listaLogros[37].objetivoProgression)
				{
					if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(37, 1);
				}
			}
			
			// Uses index 30 in the main game and 28 in MiniBikers.
			if(logroGas)
			{
				int logroProgresoActual = 0;

				if(!StartGame.MiniBikers)
					logroProgresoActual = StartGame.leeProgresoDelLogro(30);
				
				else
					logroProgresoActual = StartGame.leeProgresoDelLogro(28);
				
				if(!StartGame.MiniBikers)
				{
					if(logroProgresoActual < GameManager.listaLogros[30].objetivoProgression)
					{
						if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(30, 1);
					}
					
					if((DailyAchievement.indiceLogroDaily == 30) && !DailyAchievement.logroDailyCompletado)
					{
						
						if(GameManager.tutorialAcabado) PlayerPrefs.SetInt("logroDailyCompletado", 1);
					}
				}else
				{
					if(logroProgresoActual < GameManager.listaLogros[28].objetivoProgression)
					{
						if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(28, 1);
					}
					
					if((DailyAchievement.indiceLogroDaily == 28) && !DailyAchievement.logroDailyCompletado)
					{
						
						if(GameManager.tutorialAcabado) PlayerPrefs.SetInt("logroDailyCompletado", 1);
					}
				}
			}
			
			if(!StartGame.MiniBikers)
			{
				if(logroMalaFama)
				{
					int logroProgresoActual = 0;
					
					logroProgresoActual = StartGame.leeProgresoDelLogro(43);

					if(logroProgresoActual < GameManager.listaLogros[43].objetivoProgression)
					{
						if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(43, 1);
					}
					
					if((DailyAchievement.indiceLogroDaily == 43) && !DailyAchievement.logroDailyCompletado)
					{
						
						if(GameManager.tutorialAcabado) PlayerPrefs.SetInt("logroDailyCompletado", 1);
					}
				}
				
				// CAMPEONATO 4 - NIVEL 9
				if(GameManager.campeonato == 4 && GameManager.nivel == 9 && 
				   IRDSStatistics.GetCurrentCar().gameObject.name == "P_HAMILTON(Clone)")
				{
					int logroProgresoActual = StartGame.leeProgresoDelLogro(38);
					
					if(logroProgresoActual < GameManager.listaLogros[38].objetivoProgression)
					{
						if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(38, 1);
					}
					
				}
			}
			
			if(!StartGame.MiniBikers)
			{
				// LOGRO 33: fin en primera posición en Monza
				if(Application.loadedLevelName == "13_Monza_MD")
				{
					if(IRDSStatistics.GetCurrentCar().gameObject.name == "P_KIMI(Clone)" 
					   || IRDSStatistics.GetCurrentCar().gameObject.name == "P_VETTEL(Clone)")
					{
						int logroProgresoActual = StartGame.leeProgresoDelLogro(33);
						
						if(logroProgresoActual < GameManager.listaLogros[33].objetivoProgression)
						{
							if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(33, 1);
						}
						
						if((DailyAchievement.indiceLogroDaily == 33) && !DailyAchievement.logroDailyCompletado)
						{
							
							if(GameManager.tutorialAcabado) PlayerPrefs.SetInt("logroDailyCompletado", 1);
						}
					}
				}
				
			}else
			{
				// LOGRO 31: fin en primera posición en Mugello
				if(Application.loadedLevelName == "26_Mugello_MB")
				{
					if(IRDSStatistics.GetCurrentCar().gameObject.name == "P_-DOVIZIOSO(Clone)" 
					   || IRDSStatistics.GetCurrentCar().gameObject.name == "P_-PIRRO(Clone)"
					   || IRDSStatistics.GetCurrentCar().gameObject.name == "P_-IANNONE(Clone)")
					{
						int logroProgresoActual = StartGame.leeProgresoDelLogro(31);
						
						if(logroProgresoActual < GameManager.listaLogros[31].objetivoProgression)
						{
							if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(31, 1);
						}
						
						if((DailyAchievement.indiceLogroDaily == 31) && !DailyAchievement.logroDailyCompletado)
						{
							
							if(GameManager.tutorialAcabado) PlayerPrefs.SetInt("logroDailyCompletado", 1);
						}
					}
				}
			}
			
			// Index 27 or 26 at 3 or more; the counter is cleared either way.
			if (logroAqua >= 3)
			{
				logroAqua = 0;
				int logroProgresoActual = 0;

				if(!StartGame.MiniBikers)
					logroProgresoActual = StartGame.leeProgresoDelLogro(27);
				else
					logroProgresoActual = StartGame.leeProgresoDelLogro(26);
				
				if(!StartGame.MiniBikers)
				{
					if(logroProgresoActual < GameManager.listaLogros[27].objetivoProgression)
					{
						if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(27, 1);
					}
					
					if((DailyAchievement.indiceLogroDaily == 27) && !DailyAchievement.logroDailyCompletado)
					{
						
						if(GameManager.tutorialAcabado) PlayerPrefs.SetInt("logroDailyCompletado", 1);
					}
				}else
				{
					if(logroProgresoActual < GameManager.listaLogros[26].objetivoProgression)
					{
						if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(26, 1);
					}
					
					if((DailyAchievement.indiceLogroDaily == 26) && !DailyAchievement.logroDailyCompletado)
					{
						if(GameManager.tutorialAcabado) PlayerPrefs.SetInt("logroDailyCompletado", 1);
					}
				}
			}else
			{
				logroAqua = 0;
			}
			
			// CONTEOS PARA LOGROS
	        if((GameManager.lluvia == 1) && !StartGame.MiniBikers)
			{
				int logroProgresoActual = 0;
				
				logroProgresoActual = StartGame.leeProgresoDelLogro(29);


				if(logroProgresoActual < GameManager.listaLogros[29].objetivoProgression)
				{
					if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(29, 1);
				}
				
				if((DailyAchievement.indiceLogroDaily == 29) && !DailyAchievement.logroDailyCompletado)
				{
					
					if(GameManager.tutorialAcabado) PlayerPrefs.SetInt("logroDailyCompletado", 1);
				}
			}
			
			// Index 6 for winning while going the wrong way at the finish.
			if(IRDSStatistics.GetCurrentCar().GetWrongWay())
			{
				int logroProgresoActual = 0;

				if(!StartGame.MiniBikers)
					logroProgresoActual = StartGame.leeProgresoDelLogro(6);
				else
					logroProgresoActual = StartGame.leeProgresoDelLogro(6);
				
				if(!StartGame.MiniBikers)
				{
					if(logroProgresoActual < GameManager.listaLogros[6].objetivoProgression)
					{
						if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(6, 1);
					}
					
					if((DailyAchievement.indiceLogroDaily == 6) && !DailyAchievement.logroDailyCompletado)
					{
						
						if(GameManager.tutorialAcabado) PlayerPrefs.SetInt("logroDailyCompletado", 1);
					}
				}
				else
				{
					if(logroProgresoActual < GameManager.listaLogros[6].objetivoProgression)
					{
						if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(6, 1);
					}
					
					if((DailyAchievement.indiceLogroDaily == 6) && !DailyAchievement.logroDailyCompletado)
					{
						
						if(GameManager.tutorialAcabado) PlayerPrefs.SetInt("logroDailyCompletado", 1);
					}
				}
			}
		}
		else if(miPos == 3 && GameManager.juegoConPatrocinio)
		{
			int logroProgresoActual = 0;

			if(!StartGame.MiniBikers)
				logroProgresoActual = StartGame.leeProgresoDelLogro(31);

			else
				logroProgresoActual = StartGame.leeProgresoDelLogro(29);

			if(!StartGame.MiniBikers)
			{
				if(logroProgresoActual < GameManager.listaLogros[31].objetivoProgression)
				{
					if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(31, 1);
				}

				if((DailyAchievement.indiceLogroDaily == 31) && !DailyAchievement.logroDailyCompletado)
				{
					if(GameManager.tutorialAcabado) PlayerPrefs.SetInt("logroDailyCompletado", 1);
				}
			}
			else
			{
				if(logroProgresoActual < GameManager.listaLogros[29].objetivoProgression)
				{
					if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(29, 1);
				}

				if((DailyAchievement.indiceLogroDaily == 29) && !DailyAchievement.logroDailyCompletado)
				{

					if(GameManager.tutorialAcabado) PlayerPrefs.SetInt("logroDailyCompletado", 1);
				}
			}
		}

		// Tutorials end through the flag handled in Update; every other race type goes to the
		// result screen now.
		if(GameManager.Tipo_carrera_actual != GameManager.Tipos_Carrera.Tuto1 && GameManager.Tipo_carrera_actual != GameManager.Tipos_Carrera.Tuto2 && GameManager.Tipo_carrera_actual != GameManager.Tipos_Carrera.Tuto3)
		{
			CarreraAcabada();
		}
	}
	
	//Funcion para mostrar la pantalla de estado del circuito
	public void CarreraAcabada(){
		banderaCuadrosCanvas.SetActive(false);

		// The unfinished-race counter is cleared in memory and in prefs.
		GameManager.numeroDeCursasSinAcabar = 0;
		GetSetPlayerPrefs.SetCarrerasSinAcabar(0);

		// Uses the last sampled position, which can be up to seven frames old.
		if(posicionFinalDeMiCocheEnCarrera == 0)
		{
			posicionFinalDeMiCocheEnCarrera = posicionActualDeMiCocheEnCarrera;
		}

		int pos = posicionFinalDeMiCocheEnCarrera;
		// 1-based level to 0-based index, so level 1 uses LoadParameters slot 0.
		nivel = GameManager.nivel - 1;
		float tiempoCarrera = Total_Carrera;
		GameManager.posicion = pos;
		GameManager.tiempoCarrera = tiempoCarrera;
		
		// Logros.
		if(GameManager.tutorialAcabado)
		{
			// A pending daily achievement takes precedence over the regular banner. Its banner
			// then shows logroAPagar 5 seconds later.
			logroAPagar = GameManager.muestraYPagaLogro();

			// Mostramos el diario. En el caso de estar vacío mostramos el logro.
			if((PlayerPrefs.GetInt("logroDailyCompletado") == 1) && !DailyAchievement.logroDailyCompletado)
			{
				GameManager.muestraYPagaDiario();
				DailyAchievement.logroDailyCompletado = true;

				muestraDiarioAPagar(DailyAchievement.indiceLogroDaily);
			}else if(logroAPagar >= 0)
			{
				muestraLogroAPagar(logroAPagar);
			}
			
			// MODO CARRERA -> CAMPEONATO -> TORNEO
			if(GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Normal)
            {
				Configuracion.startGame = true;
				hemosGrabadoDatos = false;
				grabarRecord 		= false;
				grabarCoins 		= false;
				grabarStars 		= false;
				
				carrera_state = true;

				monedasInicialesAntesDeFinalizarCarrera = GameManager.monedas;
				
				// Activo la barra inferior
				menuBarra.SetActive(true);

				// Activo el canvas de fin de carrera
				finalTorneoCanvas.SetActive(true);
				
				// Textos del canvas de fin de torneo
				finalTorneoCanvas.transform.Find("Image/TextPosicion").GetComponent<Text>().text = IdiomaManager.IdiomaKey("Posicion") + ": <color=#000082>" +  pos + "</color>";
				finalTorneoCanvas.transform.Find("Image/TextTiempo"	  ).GetComponent<Text>().text =  IdiomaManager.IdiomaKey("Tiempo")   + ": <color=#000082>" + GameManager.FormatSeconds(tiempoCarrera) + "</color>";
				finalTorneoCanvas.transform.Find("Image/TextEstrellas"	  ).GetComponent<Text>().text =  IdiomaManager.IdiomaKey("Estrellas_Conseguidas");
				finalTorneoCanvas.transform.Find("Image/Button/Text"	  ).GetComponent<Text>().text =  IdiomaManager.IdiomaKey("Continuar");
				
				// Texto del premio
				string textoPremio;
				
				// Record personal
				float recordPersonal = LoadParameters.record[nivel];
				
				// Estrellas obtenidas anteriormente
				int estrellasPrecio = LoadParameters.numStars[nivel];
				
				// Records
				if(recordPersonal > tiempoCarrera || recordPersonal == 0)
				{
					// La grabamos
					LoadParameters.record[nivel] = tiempoCarrera;
					
					grabarRecord = true;
					
					// Indicativo record
					finalTorneoCanvas.transform.Find("Image/ImageRecord").gameObject.SetActive(true);
				}
				else
				{
					finalTorneoCanvas.transform.Find("Image/ImageRecord").gameObject.SetActive(false);
				}
				
				// Control de victorias y derrotas, modificación de la dificultad
				if(pos == 1)
				{
					GameManager.victoriasConsecutivas++;
					GameManager.derrotasConsecutivas = 0;
				}else
				{
					GameManager.victoriasConsecutivas = 0;
					GameManager.derrotasConsecutivas++;
				}
				
				// Desbloqueo de novedades
				if(pos <= 3)
				{
					// Actualizo el desbloqueo de campeonatos
					if(GameManager.campeonato > GameManager.nivelDesbloqueoCampeonato)
					{
						GameManager.nivelDesbloqueoCampeonato = GameManager.campeonato;
						GetSetPlayerPrefs.SetGenericPlayerPref("NivelDesbloqueoCampeonato", GameManager.campeonato);
					}
					
					// Actualizo el desbloqueo de circuitos del torneo
					if(GameManager.nivel >= GameManager.nivelDesbloqueoTorneo)
					{
						GameManager.nivelDesbloqueoTorneo = GameManager.nivel;
					}
					
					grabarCoins = true;
					finalTorneoCanvas.transform.Find("Image/TextReto").GetComponent<Text>().text = IdiomaManager.IdiomaKey("Reto_Conseguido");
					miniDriversIcons[0].SetActive(true);
					miniDriversIcons[1].SetActive(false);
					
					// Bonus de premio
					if(pos == 1)
					{
						// With sponsorship and a nonzero multiplier the prize is multiplied and
						// the text shows the breakdown; for example 1000 × 3 pays 3000.
						if(GameManager.multiplicadorPatrocinio == 0 || !GameManager.juegoConPatrocinio)
						{
							monedasToSave = GameManager.premio1;
							textoPremio = IdiomaManager.IdiomaKey("Premio") + ": <color=#000082>$" + monedasToSave.ToString("0") + "</color>";
						}else
						{
							monedasToSave = (GameManager.premio1 * GameManager.multiplicadorPatrocinio);
							textoPremio = IdiomaManager.IdiomaKey("Premio") + ": <color=#000082>$" + (monedasToSave).ToString("0") + " ($" + GameManager.premio1 + " x " + GameManager.multiplicadorPatrocinio + " " + IdiomaManager.IdiomaKey("Patrocinio") + ")</color>";
						}
						
						finalTorneoCanvas.transform.Find("Image/TextPremio").GetComponent<Text>().text = textoPremio;
						// Three stars for the win; the animation needs numStars set before
						// NumStarsToSave reads it.
						numStars = 3;
						StarCoroutine = ShowStar(3, monedasToSave, NumStarsToSave(estrellasPrecio));
						StartCoroutine(StarCoroutine);
					}else if(pos == 2)
					{
						if(GameManager.multiplicadorPatrocinio == 0 || !GameManager.juegoConPatrocinio)
						{
							monedasToSave = GameManager.premio2;
							textoPremio = IdiomaManager.IdiomaKey("Premio") + ": <color=#000082>$" + monedasToSave.ToString("0") + "</color>";
						}else
						{
							monedasToSave = (GameManager.premio2 * GameManager.multiplicadorPatrocinio);
							textoPremio = IdiomaManager.IdiomaKey("Premio") + ": <color=#000082>$" + (monedasToSave).ToString("0") + " ($" + GameManager.premio2 + " x " + GameManager.multiplicadorPatrocinio + " " + IdiomaManager.IdiomaKey("Patrocinio") + ")</color>";
						}
						
						finalTorneoCanvas.transform.Find("Image/TextPremio").GetComponent<Text>().text = textoPremio;
						numStars = 2;
						StarCoroutine = ShowStar(2, monedasToSave, NumStarsToSave(estrellasPrecio));
						StartCoroutine(StarCoroutine);
					}else if(pos == 3)
					{
						if(GameManager.multiplicadorPatrocinio == 0 || !GameManager.juegoConPatrocinio)
						{
							monedasToSave = GameManager.premio3;
							textoPremio = IdiomaManager.IdiomaKey("Premio") + ": <color=#000082>$" + monedasToSave.ToString("0") + "</color>";
						}else
						{
							monedasToSave = (GameManager.premio3 * GameManager.multiplicadorPatrocinio);
							textoPremio = IdiomaManager.IdiomaKey("Premio") + ": <color=#000082>$" + (monedasToSave).ToString("0") + " ($" + GameManager.premio3 + " x " + GameManager.multiplicadorPatrocinio + " " + IdiomaManager.IdiomaKey("Patrocinio") + ")</color>";
						}
						
						finalTorneoCanvas.transform.Find("Image/TextPremio").GetComponent<Text>().text = textoPremio;

						numStars = 1;
						StarCoroutine = ShowStar(1, monedasToSave, NumStarsToSave(estrellasPrecio));
						StartCoroutine(StarCoroutine);
					}
					
					// Actualizamos las estrellas ganadas en caso de repetir el torneo
					if(numStars > estrellasPrecio)
					{
						LoadParameters.numStars[nivel] = numStars;
						grabarStars = true;
					}
				}
				else
				{
					// No animation to stop later, and no prize.
					StarCoroutine = null;
					
					finalTorneoCanvas.transform.Find("Image/TextReto").GetComponent<Text>().text	   	= IdiomaManager.IdiomaKey("Reto_NO_Conseguido");

					monedasToSave = 0;
					
					if(GameManager.multiplicadorPatrocinio == 0 || !GameManager.juegoConPatrocinio)
					{
						textoPremio = IdiomaManager.IdiomaKey("Premio") + ": $0";
					}else
					{
						textoPremio = IdiomaManager.IdiomaKey("Premio") + ": $0 ($0 x " + GameManager.multiplicadorPatrocinio + " " + IdiomaManager.IdiomaKey("Patrocinio") + ")";
					}
					
					// Textos del canvas de fin de torneo
					finalTorneoCanvas.transform.Find("Image/TextPremio"	  ).GetComponent<Text>().text =  textoPremio;
					
					miniDriversIcons[0].SetActive(false);
					miniDriversIcons[1].SetActive(true);
				}
				
				/*	DIFICULTAD ADAPTATIVA AUTOMATICA  */
				GameManager.AjustarDificultad();
				GetSetPlayerPrefs.SetDificultadGeneral(GameManager.Dificultad_General, GameManager.victoriasConsecutivas, GameManager.derrotasConsecutivas);
				
				// Coins at the finish plus the prize plus the coins from achievements; the
				// achievement coins are cleared at the end of this method.
				gameManagerMonedasAux = monedasInicialesAntesDeFinalizarCarrera + monedasToSave + GameManager.monedasPorLogros;
				
				// Grabamos los datos en caso de que alguno lo requiera
				GrabarDatosFinCarrera();

				// Index 39 or 35 for a streak of five wins.
				if(GameManager.victoriasConsecutivas >= 5)
				{
					int logroProgresoActual = 0;

					if(!StartGame.MiniBikers)
						logroProgresoActual = StartGame.leeProgresoDelLogro(39);
					else
						logroProgresoActual = StartGame.leeProgresoDelLogro(35);
					
					if(!StartGame.MiniBikers)
					{
						if(logroProgresoActual < GameManager.listaLogros[39].objetivoProgression)
						{
							if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(39, 1);
						}
					}else
					{
						if(logroProgresoActual < GameManager.listaLogros[35].objetivoProgression)
						{
							if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(35, 1);
						}
					}
				}
			}else if(GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Temporada)
			{
				// The season table was filled by cocheLlegado as cars arrived.
				DesactivaLosPanelesDeControl();
				panelRakingFinalCarreraTemporada.SetActive(true);
			}else if(GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Online)
            {
				// Online races show a loading panel while the time is posted.
				canvasLoading.SetActive(true);
				StartCoroutine(RecogerDatosPosicionPorcentaje());
            }
			else if(GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.HotRace)
			{
				// Textos del canvas de fin de torneo
				finalHotRace.transform.Find("Image/TextPosicion").GetComponent<Text>().text = IdiomaManager.IdiomaKey("Posicion") + ": " + pos;
				finalHotRace.transform.Find("Image/TextTiempo"	  ).GetComponent<Text>().text =  IdiomaManager.IdiomaKey("Tiempo")   + ": " + GameManager.FormatSeconds(tiempoCarrera);
				finalHotRace.transform.Find("Image/Button/Text"	  ).GetComponent<Text>().text =  IdiomaManager.IdiomaKey("Continuar");
				finalHotRace.transform.Find("Image/TextPremio"	  ).GetComponent<Text>().text =  IdiomaManager.IdiomaKey("Premio")   + ": $" + (pos == 1 ? GameManager.premioHotRace.ToString() : "0");
				
				if(pos == 1)
				{
					finalHotRace.transform.Find("Image/TextReto").GetComponent<Text>().text = IdiomaManager.IdiomaKey("Reto_Conseguido");
					miniDriversIcons[2].SetActive(true);
					miniDriversIcons[3].SetActive(false);
					DarPremioHotRace();
				}else
				{
					finalHotRace.transform.Find("Image/TextReto").GetComponent<Text>().text = IdiomaManager.IdiomaKey("Reto_NO_Conseguido");
					miniDriversIcons[2].SetActive(false);
					miniDriversIcons[3].SetActive(true);
				}

				finalHotRace.SetActive(true);
			}
			// Cleared for every race type once it has been counted.
			GameManager.monedasPorLogros = 0;
		}
	}
	
	/// <summary>
	/// Pays the hot race prize, saves the time of play taken from MenuEntrada and blocks the hot
	/// race until something else sets it free again.
	/// </summary>
	private void DarPremioHotRace()
	{
		// Damos el dinerito
		GameManager.monedas += GameManager.premioHotRace;
		GetSetPlayerPrefs.SetGenericPlayerPref("Monedas", GameManager.monedas);

		// Contador para el tiempo de espera
		GetSetPlayerPrefs.SetGenericPlayerPref("HotRace", MenuEntrada.MenuEntradaScript.DevuelveTiempo());
		GameManager.puedoJugarHotRace = false;
		GetSetPlayerPrefs.SetGenericPlayerPref("PuedoJugarHotRace", 0);
	}
	
	// Alerta para abandonar desde las cámaras wow
	public void CloseCamerasWOW()
	{
		// The alert reports "AbandonarCamerasWOW" as its callback key.
		AlertEventos.Alerta("Abandonar", 
		                    IdiomaManager.IdiomaKey("AbandonarTexto"),
		                    false,
		                    "Aceptar",
		                    "Cancelar",
		                    "AbandonarCamerasWOW");
	}

	/// <summary>
	/// Shows the daily achievement banner; 5 seconds later the coroutine below moves on to any
	/// regular achievement.
	/// </summary>
	private void muestraDiarioAPagar(int numLogro)
	{
		// Mostramos el número de logro
		mostrarLogroScript.rellenaDatosDeLogro(numLogro, true);
		
		// Llamamos a la función que tiene un timeout para quitarlo
		StartCoroutine(tiempoParaLosRetosDeCarrera());
	}
	
	/// <summary>
	/// Shows one regular achievement banner and schedules its removal, which in turn shows the next
	/// one.
	/// </summary>
	private void muestraLogroAPagar(int numLogro)
	{
		// Mostramos el número de logro
		mostrarLogroScript.rellenaDatosDeLogro(numLogro, false);
		
		// Llamamos a la función que tiene un timeout para quitarlo
		StartCoroutine(tiempoParaElSiguienteRetoAPagar());
	}

	/// <summary>
	/// Hides the current banner and asks for the next one. Showing it schedules this method again,
	/// so the chain goes on every 5 seconds until muestraYPagaLogro returns a negative value.
	/// </summary>
	private void EscondeLogroAPagarAntiguo()
	{
		mostrarLogroScript.outAnimation();
		
		logroAPagar = GameManager.muestraYPagaLogro();
		
		if(logroAPagar >= 0)
		{
			muestraLogroAPagar(logroAPagar);
		}
	}
	
	IEnumerator tiempoParaLosRetosDeCarrera()
	{
		// WaitForSeconds uses scaled time, so this delay stretches with the game speed.
		yield return new WaitForSeconds(5);
		
		// Llegado el caso a este punto muestro el logro de siguiente a pagar...
		// Los 5f que se utilizan en esta corrutina deberian ser los mismos que los del ShowAchievement
		if(logroAPagar >= 0)
		{
			muestraLogroAPagar(logroAPagar);
		}
		
		// Escondemos el rótulo del diario
		mostrarLogroScript.outAnimation();
	}
	
	IEnumerator tiempoParaElSiguienteRetoAPagar()
	{
		yield return new WaitForSeconds(5);
		
		EscondeLogroAPagarAntiguo();
	}
	
	/// <summary>
	/// Posts the online tournament result and shows the returned rank and percentage.
	/// </summary>
	IEnumerator RecogerDatosPosicionPorcentaje()
    {
        // The time is truncated to whole milliseconds; for example 83.4567 s becomes 83456.
        int tiempoEnMilisegundos = (int) (GameManager.tiempoCarrera * 1000);
		
		// The checksum covers the tournament id, the user id and the time, in that order; the
		// order matters because the key position carries over from one value to the next.
		List<string> crcList = new List<string>();
		
		crcList.Add(MenuEntrada.IDTorneoActual.ToString());
		crcList.Add(UsuarioOnline.User_id.ToString());
		crcList.Add(tiempoEnMilisegundos.ToString());

        WWWForm form = new WWWForm();
		form.AddField("torneo_id", MenuEntrada.IDTorneoActual);
        form.AddField("usuario_id", UsuarioOnline.User_id);
        form.AddField("nick", UsuarioOnline.User_name);
        form.AddField("coche", GameManager.Coche_Seleccionado.car);
        form.AddField("tiempo", tiempoEnMilisegundos);
        // Country and attempts are fixed values.
        form.AddField("pais", "es");
        form.AddField("intentos", 1);
        form.AddField("idDevice", SystemInfo.deviceUniqueIdentifier);
		form.AddField("crc", CalcularCRC(crcList));

		crcList.Clear();
        
		WWW www = new WWW(url_EnviarResultado, form);

        // The coroutine resumes when the request completes.
        yield return www;

		canvasLoading.SetActive(false);

        // A failed request shows a connection alert whose callback key is
        // "IrAEntradaDespuesDeError".
        if (www.error != null)
        {
            AlertEventos.Alerta("ErrorDeConexion",
                IdiomaManager.IdiomaKey("ImposibleConectarServer"),
                false,
                "",
                "Aceptar",
				"IrAEntradaDespuesDeError");
        }
		else
		{
			// The response is read as JSON: "rank" as an int and "porcentajeGenteSuperada"
			// truncated to an int.
			var N = SimpleJSON.JSON.Parse(www.text);
			
			TorneoOnline.nuestraPosicionEnElTorneo  = N["rank"].AsInt;
			TorneoOnline.nuestroPorcentajeEnElTorneo = (int) N["porcentajeGenteSuperada"].AsFloat;
			
			GetSetPlayerPrefs.SetGenericPlayerPref("UltimoTorneoJugado", MenuEntrada.IDTorneoActual);

			finalCanvasTorneo.SetActive(true);

			finalCanvasTorneo.transform.Find("Image/Titulo").GetComponent<Text>().text = IdiomaManager.IdiomaKey("Torneo_Online");
			finalCanvasTorneo.transform.Find("Aceptar/Text").GetComponent<Text>().text = IdiomaManager.IdiomaKey("Aceptar");
						
			string desc = string.Format(IdiomaManager.IdiomaKey("FinTorneo"), TorneoOnline.nuestraPosicionEnElTorneo , TorneoOnline.nuestroPorcentajeEnElTorneo);
			
			// Below the tournament's target, the text says how far short the player fell; for
			// example a target of 80 and a result of 65 gives 15. Otherwise it announces the
			// prize.
			if(TorneoOnline.nuestroPorcentajeEnElTorneo < TorneoOnline.Torneo_porcentaje)
			{
				int estamosA = TorneoOnline.Torneo_porcentaje - TorneoOnline.nuestroPorcentajeEnElTorneo;
				
				desc += string.Format(IdiomaManager.IdiomaKey("Alerta_final_desc_perdido"), estamosA.ToString(), TorneoOnline.Torneo_premio.ToString("n0"));
			}
			else
			{
				desc += string.Format(IdiomaManager.IdiomaKey("Alerta_final_desc_ganado"), TorneoOnline.Torneo_premio.ToString("n0"));
			}
						
			finalCanvasTorneo.transform.Find("Text").GetComponent<Text>().text = desc;
        }
    }
	
	/// <summary>
	/// Adds up the character code of every character of every value plus the key character at a
	/// running position. The position does not restart between values and wraps to 0 at the end of
	/// the key, so with a 3-character key the fourth character overall is paired with the first key
	/// character.
	/// </summary>
	private string CalcularCRC(List<string> param)
	{
		string clave = "CRC_KEY_PLACEHOLDER";
		int conf = 0;

		int finalCRC = 0;
		
		for (int i = 0; i < param.Count; i++)
		{
			for (int j = 0; j < param[i].Length; j ++)
			{
				// The sum is an int, so a very large total wraps around under the default
				// unchecked arithmetic; an empty list gives "0".
				finalCRC += (param[i][j] + clave[conf]);
				
				conf ++;
				if(conf >= clave.Length)
					conf = 0;
			}
		}
		return finalCRC.ToString();
	}

	/// <summary>
	/// Shows numStars stars one second apart, raising GameManager.estrellas only for the first
	/// starsToSave of them. It then counts the prize up over about 1.5 seconds.
	/// </summary>
	IEnumerator ShowStar(int numStars, int premio, int starsToSave)
	{
		for (int k = 0; k < numStars; k++)
		{
			yield return new WaitForSeconds(1f);
			
			star[k].GetComponent<Image>().sprite = starImage;
			
			if (GameManager.Sonido_Status == true)
			{
				AudioManager.AudioM.PlayAudio("Star",1,1);
			}
			
			// For example, with 3 stars shown and 1 owed, only the first star adds to the total; a
			// negative starsToSave adds none.
			if(starsToSave - k > 0)
			{
				GameManager.estrellas++;
			}

			ActualizaMenuSuperior.ActualizaMenuSuperiorScript.Actualiza_Datos();
		}
		
		// Segundos de espera
		yield return new WaitForSeconds(1f);

		// Valores para la animación numérica del dinero durante 1.5 segundos
		int nFin = GameManager.monedas + premio;
		
		// The number of steps depends on the current frame time; for example a deltaTime of 0.02
		// gives 75 steps, and a prize of 1000 then adds 13 per step.
		int numFrames = (int)(1.5f / Time.deltaTime);
		
		int intervalPremio = premio / numFrames;

		for(int j = 0; j < numFrames; j ++)
		{
			yield return new WaitForSeconds(1.5f / numFrames);

			GameManager.monedas = GameManager.monedas + intervalPremio;

			ActualizaMenuSuperior.ActualizaMenuSuperiorScript.Actualiza_Datos();
		}
		
		// The integer steps can fall short (75 × 13 = 975), so the end value is set exactly from
		// the target computed before the loop.
		GameManager.monedas = nFin;
		
		ActualizaMenuSuperior.ActualizaMenuSuperiorScript.Actualiza_Datos();
	}
	
	// Función que calcula el número real de estrellas a guardar
	private int NumStarsToSave(int stars)
	{			
		numActualStart = GameManager.estrellas;
		
		numTotalStars = GameManager.estrellas + numStars - stars;
			
		numStarsToSave = numTotalStars - numActualStart;
		
		return numStarsToSave;
	}
	
	// Función que se encarga de grabar los datos de tiempo de carrera, dinero ganado y estrellas de los diferentes torneos
	private void GrabarDatosFinCarrera()
	{
		// Accedo al campeonato actual
		string campeonatoActual = ("Campeonato_" + GameManager.campeonato.ToString());

		Debug.Log("nombreCampeonato: " + campeonatoActual);

		// Si hay algún dato específico a gardar.. lo hago.
		if(grabarStars || grabarRecord || grabarCoins)
		{
			GetSetPlayerPrefs.WriteStringPlayerPrefs(GameManager.numCircuitosPorNivel, 
				campeonatoActual, 
				LoadParameters.numStars, 
				LoadParameters.record);
			
			// Se graban también las estrellas nuevas que la animación aún no ha sumado
			GetSetPlayerPrefs.SetDatosPrincipales(Mathf.Max(GameManager.estrellas, numActualStart + numStarsToSave), GameManager.patrocinios, gameManagerMonedasAux);

			GetSetPlayerPrefs.SetGenericPlayerPref("PosNavegadorTorneos", GameManager.nivel + 1);

			GameManager.numeroEstrellasTotales = 0;
			
			// Recounts the stars of every championship before reporting the total.
			for(int i = 0; i < LoadCampeonatos.numChampionships; i++)
			{
				MenuEntrada.MenuEntradaScript.CheckNumberOfStars(i);
			}

			GameCenter.GameCenterScript.Report_LeaderBoard(GameManager.numeroEstrellasTotales);
		}
	}

	// Función que cierra el fin de carrera y muestra las alertas de valoración
	public void llamaA_FinCarrera()
	{
		// Paramos la corrutina de generar las estrellas hasta que apriete el botón de 'continuar'
		if(StarCoroutine != null)
		{
			StopCoroutine(StarCoroutine);
		}
		
		// Solo en los casos de los campeonatos debemos de actualizarnos las estrellas ganadas
		if(GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Normal)
		{
			// The coin balance and the stars are set to their final values whatever the animation
			// had reached, then saved again.
			GameManager.monedas = gameManagerMonedasAux;
			GetSetPlayerPrefs.SetGenericPlayerPref("Monedas", GameManager.monedas);

			// Las estrellas nuevas que la animación no llegó a sumar
			GameManager.estrellas = Mathf.Max(GameManager.estrellas, numActualStart + numStarsToSave);

			GrabarDatosFinCarrera();
		}
		
		// Actualiza la valoración
		if(GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Temporada)
		{
			GrabarDatosFinCarreraEnTemporada();
		}
			
		// Resetea los valores de la clase GameManager
		GameManager.Resetear();
		
		bool flagVentanaEmergente = false;
		
		// Random.Range with ints excludes 100, so the value is 0 to 99 and a percentage of 30
		// shows the ad in 30 of 100 cases.
		int nAleatorio = UnityEngine.Random.Range(0, 100);
		
		// Porcentaje de mostrar el anuncio
		if(nAleatorio < AdsManager.porcentajeAnuncios)
		{
			AdsManager.tengoAnuncioPendienteDeValidarPorPatrocinio = false;
			
			AdsManager.AdsManagerScript.PlayAIntertitial();
		}else
		{
			int posFinalCarrera = IRDSStatistics.GetCurrentCar().racePosition;
			int nivelActual = GameManager.nivel - 1;
			
			// The rating prompt is offered once, after a Normal-mode win beyond level index 8, and
			// only when the review flag allows it.
			if(GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Normal && nivelActual > 8 && posFinalCarrera == 1 && !PlayerPrefs.HasKey("ProposicionRate") && StartGame.A_pasado_revision_def_FALSE)
			{
				PlayerPrefs.SetInt("ProposicionRate", 1);
				
				flagVentanaEmergente = true;
				
				AlertEventos.Alerta("AlertaRating",
				                    IdiomaManager.IdiomaKey("AlertaRatingDesc"),
				                    false,
				                    "Valorar",
				                    "Cancelar",
				                    "AlertaRating");
			}else
			if(GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Normal && nivelActual > 15 && posFinalCarrera == 1 && !PlayerPrefs.HasKey("ProposicionFB") && StartGame.A_pasado_revision_def_FALSE)
			{
				PlayerPrefs.SetInt("ProposicionFB", 1);
				PlayerPrefs.SetInt("FechaPrimeraProposicionFB", devuelveTiempo());
				
				flagVentanaEmergente = true;
				
				AlertEventos.Alerta("AlertaFBtitulo",
		        	     			IdiomaManager.IdiomaKey("AlertaFBDesc"),
					    	 		false,
				                    "Facebook",
				                    "Cancelar",
				                    "AlertaPromoFB");
			}
		}

		// The reminder comes back when more than a week has passed since the stored time, and the
		// stored time is then renewed.
		if(PlayerPrefs.GetInt("ProposicionFB") == 1 && comparaTiempoActualConTiempoPrimerAvisoPromoFB())
		{
			PlayerPrefs.SetInt("FechaPrimeraProposicionFB", devuelveTiempo());

			flagVentanaEmergente = true;
			
			// Llamada al Recordar de FB
			if(!StartGame.MiniBikers)
			{
				AlertEventos.Alerta("AlertaFBtitulo",
		        	     			IdiomaManager.IdiomaKey("AlertaFBDescRecordar"),
						    	 	false,
						    	 	"Facebook",
						    	 	"Cancelar",
						    	 	"AlertaPromoFBRecordar");
			}else
			{
				AlertEventos.Alerta("AlertaFBtitulo",
		        	     			IdiomaManager.IdiomaKey("AlertaFBDescRecordar_MB"),
						    	 	false,
						    	 	"Facebook",
						    	 	"Cancelar",
						    	 	"AlertaPromoFBRecordar");
			}
		}

		// While an alert is open the scene stays here; otherwise tournament and season races go
		// back to TORNEO, and online and hot races to ENTRADA.
		if(!flagVentanaEmergente)
		{
			// Regresa al Navegador
			if (GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Normal || GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Temporada)
			{
				FadeScenes.FadeScenesscript.fadein("TORNEO");
			}
			else if(GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Online || GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.HotRace)
			{
				FadeScenes.FadeScenesscript.fadein("ENTRADA");
			}
		}
		
		// Inicializar los datos de logros
		StartGame.inicializarLogros();
	}

	// Comprueba si han pasado 7 días desde la última invitación. en caso afirmativo lo volvemos a invitar a ello!
	private bool comparaTiempoActualConTiempoPrimerAvisoPromoFB()
	{
		// 604800 seconds is 7 × 24 × 3600. With no stored time GetInt returns 0, which makes the
		// difference large, but the caller only asks after a prompt has been shown.
		int fechaActual = devuelveTiempo();
		int fechaPrimeraProposicion = PlayerPrefs.GetInt("FechaPrimeraProposicionFB");
		int diffFecha = (fechaActual - fechaPrimeraProposicion);
		
		// 604800 equivalent one week
		if(diffFecha > 604800)
		{
			return true;
		}
		return false;
	}

	// Segundos transcurridos desde el 9/1/1970 00:00:00
	private int devuelveTiempo()
	{
		DateTime epochStart;
		
		epochStart = new DateTime(1970, 1, 9, 0, 0, 0);
		
		DateTime dateTime = DateTime.Now;
		
		TimeSpan diferencia = dateTime - epochStart;
		
		return (int) diferencia.TotalSeconds;
	}
	
	// Función para cuando pulsamos en el aceptar del canvas de resultado en Temporada
	public void CerrarRankingTemporada()
	{
		panelRakingFinalCarreraTemporada.SetActive(false);
		
		// Metemos los valores al PlayerPrefs del dispositivo
		string clase = string.Empty;
		
		// Each car becomes eight comma-separated fields, and cars are separated by '¢'. The last
		// separator is then removed, so the list needs at least one car.
		foreach(CocheTemporadaStats c in GameManager.cochesTemporada)
		{
			clase = clase + c.nombreConductor + "," + c.posCarrera + "," + c.posClasificatoria + "," + c.nombreEquipo + "," + c.tiempoCarrera + "," + c.puntosClasificatoria + "," + c.puntosCarrera + "," + c.tiempoCarreraFloat + "¢";
		}
		
		clase = clase.Substring(0, clase.Length-1);

		PlayerPrefs.SetString("CocheTemporadaClase", clase);
		
		// After the last stage, the stage counter goes back to the last valid stage and the season
		// is marked finished.
		if(GameManager.nivelTemporada > LoadParameters.numStages)// Si es el último nivel volvemos atrás, y si no seguimos jugando
		{
			GameManager.nivelTemporada --;
			GameManager.temporadaAcabada = true;
			GetSetPlayerPrefs.SetGenericPlayerPref("TemporadaAcabada",1);

			for(int i = 0; i < GameManager.cochesTemporada.Count; i++) 
            {
				if(GameManager.cochesTemporada[i].nombreEquipo == "You!")
				{
					string puntuacionUsuario = string.Format(IdiomaManager.IdiomaKey("FinTemporada"), GameManager.cochesTemporada[i].posClasificatoria , GameManager.cochesTemporada[i].puntosClasificatoria);
					finalTemporada.SetActive(true);
					finalTemporada.transform.Find("Image/TextFelicidades").GetComponent<Text>().text = IdiomaManager.IdiomaKey("felicidades");
					
					// The champion is at index 0 after sorting, so index 1 is the runner-up; a
					// lead of 25 points or more counts index 36, or 34 in MiniBikers.
					if(GameManager.cochesTemporada[i].posClasificatoria == 1)
					{
						int diferenciaConSegundo = GameManager.cochesTemporada[i].puntosClasificatoria - GameManager.cochesTemporada[i+1].puntosClasificatoria;

						if(diferenciaConSegundo >= 25)
						{
							int logroProgresoActual = 0;

							if(!StartGame.MiniBikers)
								logroProgresoActual = StartGame.leeProgresoDelLogro(36);
							else
								logroProgresoActual = StartGame.leeProgresoDelLogro(34);
							
							if(!StartGame.MiniBikers)
							{
								if(logroProgresoActual < GameManager.listaLogros[36].objetivoProgression)
								{
									if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(36, 1);
								}
							}else
							{
								if(logroProgresoActual < GameManager.listaLogros[34].objetivoProgression)
								{
									if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(34, 1);
								}
							}
						}
						
						string puntuacionUsuarioPremio = string.Format(IdiomaManager.IdiomaKey("tempGanada"), GameManager.monedasAGanar.ToString("n0"));
						
						finalTemporada.transform.Find("Image/TextPosicion").GetComponent<Text>().text = puntuacionUsuario + puntuacionUsuarioPremio;
						// The season prize is paid and saved.
						GameManager.monedas += GameManager.monedasAGanar;
						
						GetSetPlayerPrefs.SetGenericPlayerPref("Monedas", GameManager.monedas);
						
						// Each difficulty tier credits its own index, 10, 11 or 12, and raises the
						// saved tier, provided the selected difficulty matches. Completing tier 2
						// also fills in 10 and 11 if they are still 0.
						if(PlayerPrefs.GetInt("DificultadTemporada") == 0)
						{
							int logroProgresoActual = 0;

							if(!StartGame.MiniBikers)
								logroProgresoActual = StartGame.leeProgresoDelLogro(10);
							else
								logroProgresoActual = StartGame.leeProgresoDelLogro(10);
							
							if(!StartGame.MiniBikers)
							{
								if(logroProgresoActual < GameManager.listaLogros[10].objetivoProgression)
								{
									if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(10, 1);
								}
							}else
							{
								if(logroProgresoActual < GameManager.listaLogros[10].objetivoProgression)
								{
									if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(10, 1);
								}
							}

							GetSetPlayerPrefs.SetGenericPlayerPref("DificultadTemporada", 1);
							
						}else if(PlayerPrefs.GetInt("DificultadTemporada") == 1 && PlayerPrefs.GetInt("TempDiffSeleccionada")== 1) 
						{
							int logroProgresoActual = 0;

							if(!StartGame.MiniBikers)
								logroProgresoActual = StartGame.leeProgresoDelLogro(11);
							else
								logroProgresoActual = StartGame.leeProgresoDelLogro(11);
							
							if(!StartGame.MiniBikers)
							{
								if(logroProgresoActual < GameManager.listaLogros[11].objetivoProgression)
								{
									if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(11, 1);
								}
							}else
							{
								if(logroProgresoActual < GameManager.listaLogros[11].objetivoProgression)
								{
									if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(11, 1);
								}
							}

							GetSetPlayerPrefs.SetGenericPlayerPref("DificultadTemporada", 2);
							
						}else if(PlayerPrefs.GetInt("DificultadTemporada") == 2 && PlayerPrefs.GetInt("TempDiffSeleccionada") == 2) 
						{
							int logroProgresoActual = 0;

							if(!StartGame.MiniBikers)
								logroProgresoActual = StartGame.leeProgresoDelLogro(12);
							else
								logroProgresoActual = StartGame.leeProgresoDelLogro(12);
							
							if(!StartGame.MiniBikers)
							{
								if(logroProgresoActual < GameManager.listaLogros[12].objetivoProgression)
								{
									if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(12, 1);
								}
								
								if(GameManager.tutorialAcabado)
								{
									if(StartGame.leeProgresoDelLogro(10) == 0)
									{
										StartGame.guardaProgresoDelLogro(10, 1);
									}
									
									if(StartGame.leeProgresoDelLogro(11) == 0)
									{
										StartGame.guardaProgresoDelLogro(11, 1);
									}
								}
							}else
							{
								if(logroProgresoActual < GameManager.listaLogros[12].objetivoProgression)
								{
									if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(12, 1);
								}
								
								if(GameManager.tutorialAcabado)
								{
									if(StartGame.leeProgresoDelLogro(10) == 0)
									{
										StartGame.guardaProgresoDelLogro(10, 1);
									}
									
									if(StartGame.leeProgresoDelLogro(11) == 0)
									{
										StartGame.guardaProgresoDelLogro(11, 1);
									}
								}
							}


						} 
					}else
					{
						string puntuacionUsuarioPremio = string.Format(IdiomaManager.IdiomaKey("tempPerdida"), GameManager.monedasAGanar.ToString("n0"));
						
						finalTemporada.transform.Find("Image/TextPosicion").GetComponent<Text>().text = puntuacionUsuario + puntuacionUsuarioPremio;
					}
					// Only the player's entry is handled.
					break;
				}
            }
			
		}else
		{
			// The next stage is saved and the race is closed normally.
			GetSetPlayerPrefs.SetGenericPlayerPref("NivelTemporada", GameManager.nivelTemporada);
			
			llamaA_FinCarrera();
		}
	}
	
	private void Ratear()
	{
		// The review request is reset before asking, so it can be shown again.
		EtceteraAndroid.resetAskForReview();
		EtceteraAndroid.askForReviewNow(IdiomaManager.IdiomaKey("Review_titulo"), IdiomaManager.IdiomaKey("Review_Desc"), false);
	}

	// Funcion para pausar el juego o para el text
    public void pauseGame()
    {
		// Reporduzco el sonido correspondiente
		AudioManager.AudioM.PlayAudio("Click",1,1);

		// SI NO ESTA EN PAUSA
        if (Time.timeScale != 0)
        {
			GameManager.buttonBackState = 404;
			
			// Para recoger el estado de sonido y musica
			sonidoTemp = GameManager.Sonido_Status;
			musicaTemp = GameManager.Musica_Status;
			
			// Si no hay pausa desactivo el tiempo y actaivo todo lo necesario para la ventana de pausa
            Time.timeScale = 0;
			
            togglePause = true;
			
			// Paro la musica
			AudioManager.AudioM.PauseMusic();
			
			// Muestro la ventana de pausa y oculto el HUD del juego y tambien los controles
			panelMenuPausa.SetActive(true);
			
			panelMenuSuperior.SetActive(false);

			// Oculto controles
			DesactivaLosPanelesDeControl();
			
			// Muestro anuncio si no se ha comprado nada
			if(GameManager.patrocinios < 1000000 && GameManager.numeroEstrellasTotales > 2 &&
				!GameManager.heCompradoAlgunaInApp && AdsManager.AdsManagerScript.Hay_Intertitials()) 
			{
				AdsManager.AdsManagerScript.PlayAIntertitial();
			}

        }
        else if (Time.timeScale == 0)
        {
			GameManager.buttonBackState = 400;
			
			// Desactivo la ventana de pausa
			panelMenuPausa.SetActive(false);
			
			panelMenuSuperior.SetActive(true);
			
			// Muestro controles
			ActivaYOcultaElPanelDeControl(GameManager.controlGuardado);
			MuestraElPanelDeControl(GameManager.controlGuardado);
			
			// Compruebo si el audio se ha modificando y actualizo el saveData
			if(GameManager.Sonido_Status != sonidoTemp)
			{
				if(GameManager.Sonido_Status)
				{
					GetSetPlayerPrefs.SetGenericPlayerPrefString("Sound", "ON");
				}
				else
				{
					GetSetPlayerPrefs.SetGenericPlayerPrefString("Sound", "OFF");
				}
			}
			
			if(GameManager.Musica_Status != musicaTemp)
			{
				if(GameManager.Musica_Status)
				{
					GetSetPlayerPrefs.SetGenericPlayerPrefString("Music", "ON");
				}
				else
				{
					GetSetPlayerPrefs.SetGenericPlayerPrefString("Music", "OFF");
				}
			}
			
			//Activo el 'tiempo'
            Time.timeScale = GameManager.Escala_tiempo;
			
			togglePause = false;
			
			// Sigue la musica
			if (GameManager.Musica_Status == true)
			{
				AudioManager.AudioM.PlayMusic("InGame", 1f, 1f);
				AudioManager.AudioM.ResumeMusic(); // Si no la habíamos parado cuando le de play no sonará
			}
        }
    }

	// Funcion reintentar la misma carrera
    public void retry()
    {
		CarMain.perfPeakSancion = 0;
		
		// The flag makes the next Start take back the season points already given in this race.
		if (GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Temporada)
		{
			// Lo utilizaremos para resetear los datos que ese abandona o no ha acabado una carrera
			GameManager.hemosDadoARetryOAbandonado = true;
		}

		AudioManager.AudioM.PlayAudio("Click", 1f, 1f);

		CalidadSegunFPS.Reset = true;
		
		GameManager.numeroDeCursasSinAcabar--;
		GetSetPlayerPrefs.SetCarrerasSinAcabar(0);
		
		// Lo hago solo en caso de que hayan patrocinios, sino me recargaria la escena de forma constante
		if (GameManager.juegoConPatrocinio && GameManager.patrocinios < 1000000)
		{
			// Desciendo el numero de reintentos
			GameManager.Reintentos--;
			
			if(GameManager.Reintentos >= 0)
			{
				// Reloads the current scene by build index.
				int loadlevel = Application.loadedLevel;
            
				Application.LoadLevel(loadlevel);
			}else
			{
				Alerta_reintentos.SetActive(true);
				Alerta_reintentos.transform.Find("Text").GetComponent<Text>().text = IdiomaManager.IdiomaKey("Alerta_reintentos");
				Alerta_reintentos.transform.Find("Aceptar/Text").GetComponent<Text>().text = IdiomaManager.IdiomaKey("Renovar");
				Alerta_reintentos.transform.Find("Cancelar/Text").GetComponent<Text>().text = IdiomaManager.IdiomaKey("Cancelar");
			}
		}
		else
		{
			// Primero paro y desactivo la musica, para no sentir un break ffffft en el directo
			
			AudioManager.AudioM.StopMusic(); AudioManager.AudioM.DisableListener();
			
			AudioManager.AudioM.ResumeMusic();// Si no la habíamos parado cuando le de play no sonará

			int loadlevel = Application.loadedLevel;

			Application.LoadLevel(loadlevel);
		}
    }

	// Funcion para abandonar la carrera, pide confirmacion
	public void exit()
	{
		// Tutorials ask to skip; every other race asks to abandon. The callback keys are
		// "ExitTutorial" and "Abandonar".
		AudioManager.AudioM.PlayAudio("Click", 1f, 1f);
		
		if(GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Tuto1 || GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Tuto2 || GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Tuto3)
		{
		AlertEventos.Alerta("Confirmar",
		                    IdiomaManager.IdiomaKey("Confirmacion_saltar_Tutorial"),
		                    false,
		                    "Aceptar",
		                    "Cancelar",
		                    "ExitTutorial");
		}else
		{
		AlertEventos.Alerta("Abandonar",
		                    IdiomaManager.IdiomaKey("AbandonarTexto"),
		                    false,
		                    "Aceptar",
		                    "Cancelar",
		                    "Abandonar");
		}
	}

	// Función para el Alerta + Sí a la función anterior ~ public void exit()
	public void Abandonar()
	{
		AudioManager.AudioM.PlayAudio("Back", 1f, 1f);
		
		// Back state 203 by default, and 100 for season and for online or hot races; season also
		// arms the point rollback.
		GameManager.buttonBackState = 203;
		if (GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Temporada)
		{
			GameManager.buttonBackState = 100;
			GameManager.hemosDadoARetryOAbandonado = true;
		}
		
		// Paro la carrera
		IRDSStatistics.SetCanRace(false);
		
		// Eliminación de la musica del juego
		AudioManager.AudioM.StopMusic(); AudioManager.AudioM.DisableListener();
		AudioManager.AudioM.ResumeMusic();// Si no la habíamos parado cuando le de play no sonará
		
		// RESET a todos los valores del GameManager
		GameManager.Resetear();
		
		// CARGO LA ESCENA ANTERIOR
		if(GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Online || GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.HotRace)
		{
			GameManager.buttonBackState = 100;
			FadeScenes.FadeScenesscript.fadein("ENTRADA");
		}
		else
		{
			FadeScenes.FadeScenesscript.fadein("TORNEO");
		}
	}

	// Funciones de opciones de audio: musica, sonido, controles y control de las cámaras -> Botones de la ventana de Pause
	public void musicOnOFF()
	{
		Debug.Log("MUSICA: " + GameManager.Musica_Status);
		
		// Reproduzco el sonido correspondiente
		AudioManager.AudioM.PlayAudio("Click", 1f, 1f);
		
		// Si esta on lo quito, y viceversa.
		if(GameManager.Musica_Status == true)
		{
			Music_On.SetActive(false);
			Music_Off.SetActive(true);
			GameManager.Musica_Status = false;
			
		}
		else
		{
			Music_On.SetActive(true);
			Music_Off.SetActive(false);
			GameManager.Musica_Status = true;
		}
	}

	public void soundONOFF()
	{
		// Reporduzco el sonido correspondiente
		AudioManager.AudioM.PlayAudio("Click",1,1);
		
		// Si esta on lo quito, y viceversa.
		if(GameManager.Sonido_Status == true)
		{
			Sound_On.SetActive(false);
			Sound_Off.SetActive(true);
			GameManager.Sonido_Status = false;
		}
		else
		{
			Sound_On.SetActive(true);
			Sound_Off.SetActive(false);
			GameManager.Sonido_Status = true;
		}
	}


	// Pausa el juego cuando la aplicacion pasa a segundo plano
	void OnApplicationPause(bool focusStatus)
	{	
		// Paro todo (pongo pause) en caso de que haya comenzado la carrera
		if (!togglePause && !carrera_state && IRDSStatistics.GetCanRace())
		{
			Time.timeScale = 0;
			togglePause = true;
			
			panelMenuPausa.SetActive(true);
			panelMenuSuperior.SetActive(false);
			
			// Desactivo todos los paneles de control
			DesactivaLosPanelesDeControl();
		}
		else if(!focusStatus)
        {
			// Reactivo el juego
			if(!togglePause)
			{
			  Time.timeScale = GameManager.Escala_tiempo;
			}
        }
        else
        {
			Time.timeScale = 0;
        }
	}

	// Opciones del menú de reintentos
	public void Btn_reintentos_aceptar()
	{
		// Reproduzco el sonido correspondiente
		AudioManager.AudioM.PlayAudio("Click", 1f, 1f);
		
		// Desactivo el menú
		Alerta_reintentos.SetActive(false);
		
		// An available sponsorship, or the demo flag, buys one credit and two retries, then the
		// level reloads.
		if(GameManager.patrocinios > 0 || GameManager.debug_appleDemo)
		{
			// Descuento un crédito
			GameManager.RestoPatrocinio();
			
			// Doy dos reintentos
			GameManager.Reintentos = 2;
			
			// Reinicio el nivel
			int loadlevel = Application.loadedLevel;
			
			Application.LoadLevel(loadlevel);
		}else
		{
			// Without credits a rewarded video can grant the free sponsorship pack, which is saved
			// before the reload. With no video, or a failed one, an alert offers the shop.
			if(AdsManager.AdsManagerScript.Hay_videos())
			{
				StartCoroutine (AdsManager.AdsManagerScript.PlayAVideo("null", delegate(bool value) {
					if(value)
					{
						GameManager.patrocinios += InAppManager._cantidadFreePackPatrocinios;
						
						GetSetPlayerPrefs.SetGenericPlayerPref("Patrocinios", GameManager.patrocinios);
						
						int loadlevel = Application.loadedLevel;
						
						Application.LoadLevel(loadlevel);
					}else
					{
						AlertEventos.Alerta("No_Hay_Videos_DIsponibles",
					               IdiomaManager.IdiomaKey("No_Hay_Videos_DIsponibles_Desc"),
					               false,
					               "Tienda",
					               "Continuar",
					               "NoHayPatrociniosReintentos");
					}
				})
				);
			}else
			{
					AlertEventos.Alerta("No_Hay_Videos_DIsponibles",
				               IdiomaManager.IdiomaKey("No_Hay_Videos_DIsponibles_Desc"),
				               false,
				               "Tienda",
				               "Continuar",
				               "NoHayPatrociniosReintentos");
			}
		}
	}

	public void Btn_reintentos_cancelar()
	{
		// Reproduzco el sonido correspondiente
		AudioManager.AudioM.PlayAudio("Back", 1f, 1f);
		
		// Desactivo el menú
		Alerta_reintentos.SetActive(false);
	}

	public void BanderaCuadrosFin()
	{
	}

	/// <summary>
	/// Called when the season stage result is confirmed; the stage counter is raised only on the
	/// first call.
	/// </summary>
	public void FinDeCadaNivelDeTemporada()
	{
		// En caso de tener todos coches en la meta no volveremos a guardar los datos!
		finTemporadaCancel = true;
		
		// Solo avanzo el nivel de temporada una vez
		if(!heApretadoAlCanvasDeFinalTemporada)
		{
			heApretadoAlCanvasDeFinalTemporada = true;
			
			GameManager.nivelTemporada ++;
		}
		
		StartCoroutine(delayAproximacion());
	}
	
	/// <summary>
	/// After a second the overall ranking is sorted and redrawn, and half a second later either the
	/// final ranking is shown, after the last stage, or the season data is saved and the race
	/// closed. Both waits use scaled time.
	/// </summary>
	private IEnumerator delayAproximacion()
	{
		yield return new WaitForSeconds(1);

		GameManager.cochesTemporada.Sort();

		for (int i = 0; i < panelInitPos_PosText.Length; i++)
		{
   			panelInitPos_NameText[i].text 		= GameManager.cochesTemporada[i].nombreEquipo;
			panelInitPos_PtsTotalText[i].text 	 = GameManager.cochesTemporada[i].puntosClasificatoria.ToString();
			if(panelInitPos_NameText[i].text == "You!")
			{
				panelInitPos_PosText[i].color 		= Color.green;
				panelInitPos_NameText[i].color 		= Color.green;
				panelInitPos_PtsTotalText[i].color 	= Color.green;
				GameManager.cochesTemporada[i].posClasificatoria = i + 1;
			}else
			{	
				panelInitPos_PosText[i].color 		= Color.white;
				panelInitPos_NameText[i].color 		= Color.white;
				panelInitPos_PtsTotalText[i].color 	= Color.white;
			}
		}
		
		yield return new WaitForSeconds(0.5f);
		
		if(GameManager.nivelTemporada > LoadParameters.numStages)
		{
			panelRakingFinalCarreraTemporada.SetActive(false);
			panelRakingGeneralTemporada.SetActive(true);
		}else
		{
			CerrarRankingTemporada();
		}
	}
	
	/// <summary>
	/// Stores the player's position, race points and time in the slot for this level and writes the
	/// season prefs.
	/// </summary>
	private void GrabarDatosFinCarreraEnTemporada()
	{
		Debug.Log("GRABAR");
		// Accedo al jugador para recogerme los datos
		for (int i = 0; i < GameManager.cochesTemporada.Count; i++)
		{
			if(GameManager.cochesTemporada[i].nombreEquipo == "You!")
			{
				LoadParameters.position[nivel] = GameManager.cochesTemporada[i].posCarrera;
				LoadParameters.points[nivel] = GameManager.cochesTemporada[i].puntosCarrera;
				LoadParameters.lap[nivel] = GameManager.cochesTemporada[i].tiempoCarreraFloat;
				
				GetSetPlayerPrefs.WriteTemporadaPlayerPrefs(GameManager.numCircuitosPorNivel, "Temporada", LoadParameters.position, LoadParameters.points, LoadParameters.lap);
				
				// Valor de puntos totales del jugador
				GameManager.puntosTotales = GameManager.cochesTemporada[i].puntosClasificatoria;
				GameManager.cochesTemporada[i].puntosClasificatoria = GameManager.puntosTotales;
			}
		}
	}
	
	/// <summary>
	/// Hides the given canvas and, once the season has passed its last stage, finishes it.
	/// </summary>
	public void cerrarCanvasTemporadaInit(GameObject canvas)
	{
		canvas.SetActive(false);
		if(GameManager.nivelTemporada > LoadParameters.numStages)
		{
			CerrarRankingTemporada();
		}
	}
	
	/// <summary>
	/// Polls once per second for the whole scene; a controller counts as connected while any
	/// joystick name is reported.
	/// </summary>
	IEnumerator CheckForControllers()
	{
		while(true)
		{
			string[] controllers = Input.GetJoystickNames();
			
			if(!Control_Conectado && controllers.Length > 0)
			{
				Control_Conectado = true;
			}else if(Control_Conectado && controllers.Length == 0)
			{
				Control_Conectado = false;
			}
			
			yield return new WaitForSeconds(1);
		}
	}
	
	// Funcioens para gestionar los paneles de configuración
	
	public void AbrirVentanaConfiguracion(string tipoVentana)
	{
		// Reproduzco el sonido correspondiente
		AudioManager.AudioM.PlayAudio("Click", 1f, 1f);
		
		// Desactivo el menú
		panelMenuPausa.SetActive(false);
		
		if(tipoVentana == "CAMARA")
		{
			panelConfigCamara.SetActive(true);
			
			// Textos traducidos
			panelConfigCamara.transform.Find("ventana/TextTitulo").GetComponent<Text>().text			 = IdiomaManager.IdiomaKey("Camera");
			panelConfigCamara.transform.Find("RaceLine/Text").GetComponent<Text>().text			 		 = IdiomaManager.IdiomaKey("RaceLine");
			panelConfigCamara.transform.Find("ButtonsTransparency/Text").GetComponent<Text>().text		 = IdiomaManager.IdiomaKey("TransparentButtons");
			panelConfigCamara.transform.Find("ventana/Aceptar/Text").GetComponent<Text>().text			 = IdiomaManager.IdiomaKey("Aceptar");
			
			// Textos de la calidad grafica y resolución
			panelConfigCamara.transform.Find("btnCalidad/txtCalidad").GetComponent<Text>().text		 = IdiomaManager.IdiomaKey("Graficos") + ": " + Opciones.NombreCalidad();
			panelConfigCamara.transform.Find("btnResolution/txtResolution").GetComponent<Text>().text	 = IdiomaManager.IdiomaKey("Resolution") + ": " + Opciones.resolucionActual;

			// The checkmarks show the current values, which the toggles below change directly.
			ConfiguracionControles.MarcaOpcion(panelConfigCamara.transform.Find("RaceLine"), GameManager.showRaceLine);
			ConfiguracionControles.MarcaOpcion(panelConfigCamara.transform.Find("ButtonsTransparency"), GameManager.transparencyButtons);

			GameManager.buttonBackState = 405;
			
		}else if(tipoVentana == "CONFIG")
		{
			panelConfigControles.SetActive(true);
			
			// Textos traducidos
			panelConfigControles.transform.Find("ventana/TextTitulo").GetComponent<Text>().text			 = IdiomaManager.IdiomaKey("Controls");
			panelConfigControles.transform.Find("Control_1/Buttons").GetComponent<Text>().text				 = IdiomaManager.IdiomaKey("Buttons");
			panelConfigControles.transform.Find("Control_4/Buttons").GetComponent<Text>().text				 = IdiomaManager.IdiomaKey("Tank");
			panelConfigControles.transform.Find("Control_2/Gyroscope").GetComponent<Text>().text			 = IdiomaManager.IdiomaKey("Gyroscope");
			panelConfigControles.transform.Find("Control_3/SteeringWheel").GetComponent<Text>().text		 = IdiomaManager.IdiomaKey("SteeringWheel");
			panelConfigControles.transform.Find("InvertedControls/Text").GetComponent<Text>().text			 = IdiomaManager.IdiomaKey("InvertedControls");
			panelConfigControles.transform.Find("Sensibility/Text").GetComponent<Text>().text				 = IdiomaManager.IdiomaKey("Sensibility");
			panelConfigControles.transform.Find("ShowButtonGas/Text").GetComponent<Text>().text			 = IdiomaManager.IdiomaKey("ShowButtonGas");
			panelConfigControles.transform.Find("ventana/Aceptar/Text").GetComponent<Text>().text			 = IdiomaManager.IdiomaKey("Aceptar");
			
			// The checkmark images show whether inverted controls and the gas button are on.
			if(GameManager.invertedButtons == 0)
			{
				panelConfigControles.transform.Find("InvertedControls/CheckOff").GetComponent<Image>().enabled  = true;
				panelConfigControles.transform.Find("InvertedControls/CheckOn").GetComponent<Image>().enabled  = false;
			}else
			{
				panelConfigControles.transform.Find("InvertedControls/CheckOff").GetComponent<Image>().enabled  = false;
				panelConfigControles.transform.Find("InvertedControls/CheckOn").GetComponent<Image>().enabled  = true;
			}
			
			if(GameManager.showButtonGas == 0)
			{
				panelConfigControles.transform.Find("ShowButtonGas/CheckOff").GetComponent<Image>().enabled  = true;
				panelConfigControles.transform.Find("ShowButtonGas/CheckOn").GetComponent<Image>().enabled  	= false;
			}else
			{
				panelConfigControles.transform.Find("ShowButtonGas/CheckOff").GetComponent<Image>().enabled  = false;
				panelConfigControles.transform.Find("ShowButtonGas/CheckOn").GetComponent<Image>().enabled  = true;
			}
	
			// The window's own values are loaded and the back state set to 406.
			ConfiguracionControles.ConfiguracionControlesScript.GetInitValues();
			
			GameManager.buttonBackState = 406;
		}
	}
	
	/// <summary>
	/// Closing the window without accepting restores the highlight to the saved choice, so a
	/// pending camAux or controlAux is replaced by the saved one.
	/// </summary>
	public void CerrarVentanaConfiguracion(string tipoVentana)
	{
		// Reproduzco el sonido correspondiente
		AudioManager.AudioM.PlayAudio("Back", 1f, 1f);
		
		// Desactivo el menú
		if(tipoVentana == "CAMARA")
		{
			// Oculto el panel
			panelConfigCamara.SetActive(false);
			
			// Devuelvo el valor anterior a modificar
			DevuelveNumCamera(GameManager.camaraGuardada);
			
			GameManager.buttonBackState = 404;
			
		}else if(tipoVentana == "CONFIG")
		{
			// Oculto el panel
			panelConfigControles.SetActive(false);
			
			// Devuelvo el valor anterior a modificar
			DevuelveNumControl(GameManager.controlGuardado);
			
			GameManager.buttonBackState = 404;
		}

		// Vuelvo a mostrar la ventana de pausa
		if(panelMenuPausa != null)
		{
			panelMenuPausa.SetActive(true);
		}
	}
	
	// Función que marca el botón de la cámara seleccionada
	public void DevuelveNumCamera(int numCam)
	{
		AudioManager.AudioM.PlayAudio("Click", 1f, 1f);
		
		// Resetea el color de los botones de camara y resalta el seleccionado
		for(int i = 0; i < cameraButton.Length; i ++)
		{
			cameraButton[i].color = new Color(1f,1f,1f);
		}
		
		cameraButton[numCam].color = new Color(1f, 0.82f, 0.08f);
		
		camAux = numCam;
	}
	
	/// <summary>
	/// Highlights the chosen control and hides options that do not apply: inverted controls for
	/// control 2 and the gas button option for control 3.
	/// </summary>
	public void DevuelveNumControl(int numControl)
	{
		AudioManager.AudioM.PlayAudio("Click", 1f, 1f);
		
		for(int i = 0; i < controlButton.Length; i++)
		{
			controlButton[i].color = new Color(1f, 1f, 1f);
		}
		
		controlButton[numControl].color = new Color(1f, 0.82f, 0.08f);

		controlAux = numControl;
		
		if(controlAux == 2)
		{
			panelConfigControles.transform.Find("InvertedControls").gameObject.SetActive(false);
		}else
		{
			panelConfigControles.transform.Find("InvertedControls").gameObject.SetActive(true);
		}
		
		if(controlAux == 3)
		{
			panelConfigControles.transform.Find("ShowButtonGas").gameObject.SetActive(false);
		}else
		{
			panelConfigControles.transform.Find("ShowButtonGas").gameObject.SetActive(true);
		}
	}
	
	// Función para poner los botones etc.. transparentes
	private void SetTransparencyButtons(bool isTransparent)
	{	
		if(isTransparent)
		{
			panelMenuSuperior.GetComponent<CanvasGroup>().alpha = 0.25f;
			panelControlAnalogico1.GetComponent<CanvasGroup>().alpha = 0.25f;
			panelControlAnalogico2.GetComponent<CanvasGroup>().alpha = 0.25f;
			panelControlAcelerometro.GetComponent<CanvasGroup>().alpha = 0.25f;
			panelControlVolante.GetComponent<CanvasGroup>().alpha = 0.25f;
		
		}else{
			
			panelMenuSuperior.GetComponent<CanvasGroup>().alpha = 1f;
			panelControlAnalogico1.GetComponent<CanvasGroup>().alpha = 1f;
			panelControlAnalogico2.GetComponent<CanvasGroup>().alpha = 1f;
			panelControlAcelerometro.GetComponent<CanvasGroup>().alpha = 1f;
			panelControlVolante.GetComponent<CanvasGroup>().alpha = 1f;
		}
	}
	
	// Funcion para cerrar la ventana de configuración de la cámara y aplicar los cambios
	public void CloseCamara()
	{
		ChangeCamera();
		
		if(objetosTransparentes.Length > 0)
		{
			for(int i = 0; i < objetosTransparentes.Length; i++)
			{
				if(objetosTransparentes[i].GetComponent<Transparencia>() != null)
				{
					objetosTransparentes[i].GetComponent<Transparencia>().CambiaMaterial();
				}
			}
		}

		if(GameManager.showRaceLine == 0)
		{
			if(trazada != null)
				trazada.SetActive(false);
			
			GetSetPlayerPrefs.SetGenericPlayerPref("ShowRaceLine", 0);
		}else{
			
			if(trazada != null)
				trazada.SetActive(true);
			
			GetSetPlayerPrefs.SetGenericPlayerPref("ShowRaceLine", 1);
		}
		
		// Modo transparente segun status de transparencia
		if(GameManager.transparencyButtons == 0)
		{
			SetTransparencyButtons(false);
			GetSetPlayerPrefs.SetGenericPlayerPref("TransparencyButtons", 0);
		}
		else{
			
			SetTransparencyButtons(true);
			GetSetPlayerPrefs.SetGenericPlayerPref("TransparencyButtons", 1);
		}
		
		// Aplica la misma calidad que en el menú
		Configuracion.ConfiguracionScript.ChangeQuality(Configuracion.quality);

		CerrarVentanaConfiguracion("CAMARA");
	}
	
	// Interruptores de la ventana de la cámara: cambian la opción, que CloseCamara aplica y guarda
	public void CambioRaceLine()
	{
		// Flips between 0 and 1; CloseCamara applies and saves the result.
		GameManager.showRaceLine = 1 - GameManager.showRaceLine;
		ConfiguracionControles.MarcaOpcion(panelConfigCamara.transform.Find("RaceLine"), GameManager.showRaceLine);
	}

	public void CambioTransparencia()
	{
		GameManager.transparencyButtons = 1 - GameManager.transparencyButtons;
		ConfiguracionControles.MarcaOpcion(panelConfigCamara.transform.Find("ButtonsTransparency"), GameManager.transparencyButtons);
	}

	// Función que cambia la camara 1->2->3
	public void ChangeCamera()
	{
		GameManager.camaraGuardada = camAux;
		GetSetPlayerPrefs.SetGenericPlayerPref("toggleCamera", GameManager.camaraGuardada);
		
		carMan.cambiarCamara();
	}
	
	/// <summary>
	/// Cycles the graphics quality, updates the label and reassigns the car shaders.
	/// </summary>
	public void CambioCalidad()
	{
		// Reproduzco el sonido correspondiente
		AudioManager.AudioM.PlayAudio("Click", 1f, 1f);
		
		Opciones.CambiarCalidadGrafica();
	
		panelConfigCamara.transform.Find("btnCalidad/txtCalidad").GetComponent<Text>().text = IdiomaManager.IdiomaKey("Graficos") + ": " + Opciones.NombreCalidad();
		
		// Actualizo el shader de los coches según calidad
		AsignarShadersSegunCalidad();
	}
	
	public void CambioResolucion()
	{
		// Reproduzco el sonido correspondiente
		AudioManager.AudioM.PlayAudio("Click", 1f, 1f);
		
		Opciones.ChangeResolution();
		
		panelConfigCamara.transform.Find("btnResolution/txtResolution").GetComponent<Text>().text = IdiomaManager.IdiomaKey("Resolution") + ": " + Opciones.resolucionActual;
	}
	
	//	 Funcion para cerrar el Canvas donde modifico la pantalla de contoles
	public void CloseConfiguration()
	{
		// 1.Obtenemos el control actual
		GameManager.controlGuardado = controlAux;
		GetSetPlayerPrefs.SetGenericPlayerPref("controltype", GameManager.controlGuardado);

		// 2.Obtenemos la configuracion Invertido
		if(GameManager.invertedButtons == 0)
		{
			InvertButtons(0);
			GetSetPlayerPrefs.SetGenericPlayerPref("InvertedButtons", 0);
		}else{
			InvertButtons(1);
			GetSetPlayerPrefs.SetGenericPlayerPref("InvertedButtons", 1);
		}
		
		// 3.Activar boton de gas
		if(GameManager.showButtonGas == 0)
		{
			ShowButtonGas(0);
			GetSetPlayerPrefs.SetGenericPlayerPref("ShowButtonGas", 0);
		}else{
			ShowButtonGas(1);
			GetSetPlayerPrefs.SetGenericPlayerPref("ShowButtonGas", 1);
		}
		
		// 4.Recoger valor sensibilidad del slider
		SetSensibility();
		
		// 5.Oculto el canvas de configuración
		CerrarVentanaConfiguracion("CONFIG");
		
		// CarManager is asked to rearrange for every control except 1.
		if(GameManager.controlGuardado != 1)
		{
			// 6. Lanzamos la función que mueve los paneles
			carMan.cambiarCamara();
		}
	}
	
	// Funcion para modificar la sensibilidad
	private void SetSensibility()
	{
		GameManager.controlSensibility = panelConfigControles.transform.Find("Sensibility").GetComponent<Slider>().value;
		PlayerPrefs.SetFloat("Sensibility", GameManager.controlSensibility);
	}
	
	// Funciones para modificar los controles de la interface del juego
	// (Invertir los botones, activar(o no) el boton de gas, transparencia)
	private void InvertButtons(int value)
	{
		if(value == 0)
		{
			//Modifico en X, izquierda-derecha
			panelControlAnalogico1.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
			panelControlAnalogico2.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
			panelControlAcelerometro.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
			
		}else
		{
			//Modifico en X, izquierda-derecha
			panelControlAnalogico1.GetComponent<RectTransform>().localScale = new Vector3(-1, 1, 1);
			panelControlAnalogico2.GetComponent<RectTransform>().localScale = new Vector3(-1, 1, 1);
			panelControlAcelerometro.GetComponent<RectTransform>().localScale = new Vector3(-1, 1, 1);
		}
	}
	
	/// <summary>
	/// For controls 0, 1 and 2, a visible gas button takes the lower slot and the brake the upper
	/// one. Hiding gas puts the brake back in the lower slot. Controls 3 and 4 have no case here.
	/// </summary>
	private void ShowButtonGas(int value)
	{
		switch(GameManager.controlGuardado)
		{
			case 0:
				if(value == 1)
				{
					buttonGasAnalog.SetActive(true);
					buttonGasAnalog.GetComponent<RectTransform>().localPosition = positionButtonInferior;
					buttonBreakAnalog.GetComponent<RectTransform>().localPosition = positionButtonSuperior;
				}else{
					
					buttonGasAnalog.SetActive(false);
					buttonBreakAnalog.GetComponent<RectTransform>().localPosition = positionButtonInferior;
					buttonGasAnalog.GetComponent<RectTransform>().localPosition = positionButtonSuperior;
				}
				break;
			case 1:
				if(value == 1)
				{
					buttonGasAccelerometer.SetActive(true);
					buttonGasAccelerometer.GetComponent<RectTransform>().localPosition = positionButtonInferior;
					buttonBreakAccelerometer.GetComponent<RectTransform>().localPosition = positionButtonSuperior;
				}else{
					
					buttonGasAccelerometer.SetActive(false);
					buttonBreakAccelerometer.GetComponent<RectTransform>().localPosition = positionButtonInferior;
					buttonGasAccelerometer.GetComponent<RectTransform>().localPosition = positionButtonSuperior;
				}
				break;
			case 2:
				if(value == 1)
				{
					buttonGasSteering.SetActive(true);
					buttonGasSteering.GetComponent<RectTransform>().localPosition = positionButtonInferior;
					buttonBreakSteering.GetComponent<RectTransform>().localPosition = positionButtonSuperior;
				}else{
					
					buttonGasSteering.SetActive(false);
					buttonBreakSteering.GetComponent<RectTransform>().localPosition = positionButtonInferior;
					buttonGasSteering.GetComponent<RectTransform>().localPosition = positionButtonSuperior;
				}
				break;
		}
	}
	
	// Para mostrar el control deseado y darle la transparencia seleccionada
	public void MuestraElPanelDeControl(int panel)
	{
		// Cargo los datos de control
		switch(panel)
		{
			case 0:					// Control Botones
				panelControlAnalogico1.GetComponent<CanvasGroup>().alpha = ((GameManager.transparencyButtons == 0)?1f:0.25f);
				break;
			case 3:					// Control Stick
				panelControlAnalogico2.GetComponent<CanvasGroup>().alpha = ((GameManager.transparencyButtons == 0)?1f:0.25f);
				break;
			case 1:					// Control Sensores
				panelControlAcelerometro.GetComponent<CanvasGroup>().alpha = ((GameManager.transparencyButtons == 0)?1f:0.25f);
				break;
			case 2:					// Control volante
				panelControlVolante.GetComponent<CanvasGroup>().alpha = ((GameManager.transparencyButtons == 0)?1f:0.25f);
				break;
			case 4:					// Control Standalone
				panelControlStandalone.GetComponent<CanvasGroup>().alpha = ((GameManager.transparencyButtons == 0)?1f:0.25f);
				break;
		}
	}	
	
	// Primera llamada para que no se vea el panel y recoger los datos de transparencias
	public void ActivaYOcultaElPanelDeControl(int panel)
	{
		// Cargo los datos de control
		switch(panel)
		{
			case 0:					// Control Botones
				panelControlAnalogico1.GetComponent<CanvasGroup>().alpha = 0f;
				panelControlAnalogico1.SetActive(true);
				break;
			case 3:					// Control Stick
				panelControlAnalogico2.GetComponent<CanvasGroup>().alpha = 0f;
				panelControlAnalogico2.SetActive(true);
				break;
			case 1:					// Control Sensores
				panelControlAcelerometro.GetComponent<CanvasGroup>().alpha = 0f;
				panelControlAcelerometro.SetActive(true);
				break;
			case 2:					// Control volante
				panelControlVolante.GetComponent<CanvasGroup>().alpha = 0f;
				panelControlVolante.SetActive(true);
				break;
			case 4:					// Control Standalone
				panelControlStandalone.GetComponent<CanvasGroup>().alpha = 0f;
				panelControlStandalone.SetActive(true);
				break;
		}
	}
	
	// Para ocultar los paneles en general
	public void DesactivaLosPanelesDeControl()
	{
		panelControlAnalogico1.SetActive(false);
		panelControlAnalogico2.SetActive(false);
		panelControlAcelerometro.SetActive(false);
		panelControlVolante.SetActive(false);
		panelControlStandalone.SetActive(false);
	}

	// Cuando salimos de la configuración hay que mostrar de nuevo el menú de pausa
	public void ActiveMenuPauseCanvas()
	{
		if(panelMenuPausa != null)
		{
			panelMenuPausa.SetActive(true);
		}
	}

	// Función utilizada para comprobar el número de circuitos ganados
	private void comprobarSiHeGanadoEsteCircuito()
	{
		String loadedLevelName = Application.loadedLevelName;
		
		if(!StartGame.MiniBikers)
			loadedLevelName = loadedLevelName.Replace("_MD", string.Empty);
		else
			loadedLevelName = loadedLevelName.Replace("_MB", string.Empty);
		
		int numCircuito = -1;
		
		switch (loadedLevelName)
		{
			case "01_Melbourne":
					numCircuito = 0;
				break;
			case "02_Sepang":
					numCircuito = 1;
				break;
			case "03_Shanghai":
					numCircuito = 2;
				break;
			case "04_Sakhir":
					numCircuito = 3;
				break;
			case "05_Montmelo":
					numCircuito = 4;
				break;
			case "06_Monaco":
					numCircuito = 5;
				break;
			case "07_Gillesvilleneuve":
					numCircuito = 6;
				break;
			case "08_Spielberg":
					numCircuito = 7;
				break;
			case "09_Silverstone":
					numCircuito = 8;
				break;
			case "10_Hockenheim":
					numCircuito = 9;
				break;
			case "11_Budapest":
					numCircuito = 10;
				break;
			case "12_Spa":
					numCircuito = 11;
				break;
			case "13_Monza":
					numCircuito = 12;
				break;
			case "14_Singapore":
					numCircuito = 13;
				break;
			case "15_Suzuka":
					numCircuito = 14;
				break;
			case "16_Sochi":
					numCircuito = 15;
				break;
			case "17_Austin":
					numCircuito = 16;
				break;
			case "18_Mexico":
					numCircuito = 17;
				break;
			case "19_SaoPaulo":
					numCircuito = 18;
				break;
			case "20_YasMarina":
					numCircuito = 19;
				break;
			case "21_Qatar":
					numCircuito = 20;
				break;
			case "23_Argentina":
					numCircuito = 21;
				break;
			case "24_Jerez":
					numCircuito = 23;
				break;
			case "25_Lemans":
					numCircuito = 24;
				break;
			case "26_Mugello":
					numCircuito = 25;
				break;
			case "28_Assen":
					numCircuito = 26;
				break;
			case "29_Sachenring":
					numCircuito = 27;
				break;
			case "30_Indianapolis":
					numCircuito = 28;
				break;
			case "31_Brno":
					numCircuito = 29;
				break;
			case "33_Sanmarino":
					numCircuito = 30;
				break;
			case "34_Motorland":
					numCircuito = 31;
				break;
			case "35_Motegi":
					numCircuito = 32;
				break;
			case "36_Philip_Island":
					numCircuito = 33;
				break;
			case "38_Cheste":
					numCircuito = 34;
				break;
			case "39_Baku":
					numCircuito = 35;
				break;
		}

		// A missing key or a stored 0 means a first win. The key is set to 1 and the won-circuit
		// count, index 18, goes up by one; it is saved only while it does not pass the total
		// number of circuits, so 4 becomes 5.
		if(PlayerPrefs.HasKey("Circuito_" + numCircuito.ToString()))
		{
			if(PlayerPrefs.GetInt("Circuito_" + numCircuito.ToString()) == 0)
			{
				// Es la primera vez que ganamos este circuito
				PlayerPrefs.SetInt("Circuito_" + numCircuito.ToString(), 1);
				
				int logroProgresoActual = 0;

				if(!StartGame.MiniBikers)
					logroProgresoActual = StartGame.leeProgresoDelLogro(18);
				else
					logroProgresoActual = StartGame.leeProgresoDelLogro(18);
				
				logroProgresoActual ++;
				
				if(!StartGame.MiniBikers)
				{
					if(logroProgresoActual < GameManager.numeroDeCircuitosTotales)
					{
						if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(18, logroProgresoActual);
					}
					else if(logroProgresoActual == GameManager.numeroDeCircuitosTotales)
					{
						if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(18, logroProgresoActual);
					}
				}else
				{
					if(logroProgresoActual < GameManager.numeroDeCircuitosTotales)
					{
						if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(18, logroProgresoActual);
					}
					else if(logroProgresoActual == GameManager.numeroDeCircuitosTotales)
					{
						if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(18, logroProgresoActual);
					}
				}
			}
		}else
		{
			PlayerPrefs.SetInt("Circuito_" + numCircuito.ToString(), 1);
			
			int logroProgresoActual = 0;

			if(!StartGame.MiniBikers)
				logroProgresoActual = StartGame.leeProgresoDelLogro(18);
			else
				logroProgresoActual = StartGame.leeProgresoDelLogro(18);
			
			logroProgresoActual ++;
			
			if(!StartGame.MiniBikers)
			{
				if(logroProgresoActual < GameManager.numeroDeCircuitosTotales)
				{
					if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(18, logroProgresoActual);
				}
				else if(logroProgresoActual == GameManager.numeroDeCircuitosTotales)
				{
					if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(18, logroProgresoActual);
				}
			}else
			{
				if(logroProgresoActual < GameManager.numeroDeCircuitosTotales)
				{
					if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(18, logroProgresoActual);
				}
				else if(logroProgresoActual == GameManager.numeroDeCircuitosTotales)
				{
					if(GameManager.tutorialAcabado) StartGame.guardaProgresoDelLogro(18, logroProgresoActual);
				}
			}
		}
	}
}
