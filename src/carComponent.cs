/*
 * Runs one racing vehicle, either a car or, when StartGame.MiniBikers is set, a bike. It handles
 * the whole power-up cycle: random pickup, firing, timed expiry and stacking. It also applies the
 * effects other cars cause here (crushed, burnt, butter, oil, boomerang, ice, tyre). Awake and
 * Start cache components and capture the base grip, drift, motor peak and top speed. The nivel
 * methods turn upgrade levels into multipliers. Update then runs per-frame timers for wing-loss
 * penalties, pit repairs, received effects, auto-flip and season timing. Trigger and collision
 * callbacks set the flags those timers read, and coroutines restore the captured base values when
 * an effect ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class carComponent : MonoBehaviour
{
	//variables //
	private CarVisuals carVisuals;
	private CarControl control; //reference of car controller
	private CarSound carAudio; //reference of audio control
	private shieldSpawn enableShield;

	/// <summary>
	/// AI controller on mainObject. It supplies speed, lap, end-of-race state, driver name and
	/// FlipCar, and exposes the onRespawn event that Update subscribes to once.
	/// </summary>
	private IRDSCarControllerAI controlAI;
	private IRDSCarControllInput controlInp;
	private IRDSCarControllInputEdys controlInpEddys;
	private RaceManager raceMan;
	private IRDSLevelLoadVariables loadedStettings;
	private IRDSStatistics statistics;

	private GameObject playerCar;

	public AudioClip engineClip; // Audio clip to be played while accelerating.
	public AudioClip skidClip; // Audio clip to be played while skidding.
	/// <summary>
	/// Pickup voice clips for car mode, indexed by powUpindex in RandomPowUp, so the array needs an
	/// entry for every index from 0 to 6.
	/// </summary>
	public AudioClip[] powerClips_MD;
	/// <summary>
	/// Bike-mode counterpart of powerClips_MD, indexed the same way.
	/// </summary>
	public AudioClip[] powerClips_MB;
	public AudioClip reciboHielo;
	public AudioClip reciboNeumatico;
	public AudioClip reciboApisonadora;
	public AudioClip reciboBoomerang;
	public AudioClip entroEnPitLane;
	/// <summary>
	/// Stun effect object, shown only while Estoy_chamuscado is set in bike mode.
	/// </summary>
	public GameObject aturdido;

	/// <summary>
	/// Collider bodies moved to layer 8 while shielded and back to layer 31 by offShield; Start
	/// replaces carBody0 and carBody2 with child objects in bike mode.
	/// </summary>
	public GameObject carBody0;
	public GameObject carBody2;
	public GameObject carBody1;

	/// <summary>
	/// Holds the shield Animator whose "hasShield" bool is switched on by Shield and onRespawn and
	/// off by offShield.
	/// </summary>
	public Transform shieldPref;
	public GameObject aceitePref;
	/// <summary>
	/// Spawn point for the oil and butter puddles.
	/// </summary>
	public Transform aceiteInstancia;
	/// <summary>
	/// Launcher transform used as the spawn point for ice cubes and the roller. Start rotates it
	/// 270 degrees about Y through the AI_PowerUp alias, so both names refer to the rotated object.
	/// </summary>
	public Transform Lanzador;
	public GameObject cubitoHielo;
	public GameObject neumaticoPref;
	public GameObject sensor;
	/// <summary>
	/// Mechanic object, shown while a repair is pending in the pit lane and hidden when it
	/// completes or the car leaves.
	/// </summary>
	public GameObject reparaciones;

	/// <summary>
	/// Bike body renderer. It is hidden during a crash, and its material colour is darkened while
	/// burnt and restored from originalColor_COS.
	/// </summary>
	public GameObject CosMoto;
	public GameObject SombraMoto;
	public GameObject PilotoMoto;
	public GameObject chamuscado;
	/// <summary>
	/// Trail effect shared by the butter and oil effects; each turns it off when its own timer
	/// ends.
	/// </summary>
	public GameObject trailsMantequilla;
	public GameObject electricidad;
	public GameObject mantequilla;

	/// <summary>
	/// Detached physics copy of the front wing, created by desacoplaAleronFr.
	/// </summary>
	public GameObject aleronInstanciaFr;
	public GameObject aleronFr;
	/// <summary>
	/// Front-wing hit counter; OnImpulseFr detaches the wing once it exceeds 1, and reparar resets
	/// it.
	/// </summary>
	private int hitsFr;

	public GameObject aleronInstanciaTr;
	public GameObject aleronTr;
	/// <summary>
	/// Rear-wing hit counter; OnImpulseTr detaches the wing once it exceeds 6.
	/// </summary>
	private int hitsTr;

	/// <summary>
	/// Rear-wing local rotation captured once in Update, then used by reparar to undo the twist
	/// from tuerceAleronTr.
	/// </summary>
	private Vector3 aleronTrRotacionInit;
	private bool initRotation;

	/// <summary>
	/// Car-mode collider bodies: the car uses the "with wing" body until the front wing is lost,
	/// then the "without wing" body until repaired.
	/// </summary>
	private GameObject bodyConAleron;
	private GameObject bodySinAleron;

	/// <summary>
	/// Wing-presence flags. Clearing either one starts the power penalty, the random side pushes,
	/// the pit button for the player and pit routing for AI cars.
	/// </summary>
	private bool tengoAleronFr;
	private bool tengoAleronTR;

	/// <summary>
	/// Boost particles, active during turbo and roller and hidden by their off methods.
	/// </summary>
	public GameObject turboPart;
	private Transform cubitoHieloInst;

	public GameObject Boomerang;

	/// <summary>
	/// Roller prefabs; Apisonadora uses the ...Trans variant when the saved camera is 3, the helmet
	/// view.
	/// </summary>
	public GameObject ApisonadoraPref;
	public GameObject ApisonadoraPrefTrans;

	public AudioListener carListener;
	public AudioSource carSoundSource;
	public AudioSource carEngineSource;
	public AudioSource carSkidSource;
	public AudioSource carPowerUp;
	public AudioSource carRecibirPowerUp;

	/// <summary>
	/// The four view cameras, selected by GameManager.camaraGuardada values 0 to 3 in changeCam,
	/// AccionCamaras and DameInfoDeLaCamaraActiva.
	/// </summary>
	public Camera camaraClasica;
	public Camera camaraExt;
	public SmoothFollow camaraExtScript;
	public Camera camaraCasco;
	public Transform Casco;
	public Camera camaraMario;

	/// <summary>
	/// Marks an AI car. It decides whether CarMain.recibiendoPowUp is touched, doubles the oil
	/// duration and picks the flip timing branch in Update.
	/// </summary>
	public bool soyIA;
	/// <summary>
	/// Held power-up, or -1 for none. ActivatePowUp maps 0 turbo, 1 shield, 2 oil (butter on
	/// bikes), 3 ice, 4 tyre, 5 boomerang and 6 roller (electricity on bikes).
	/// </summary>
	public int powUpindex = -1;
	/// <summary>
	/// Root vehicle object. Its name is compared with IRDSStatistics.GetCurrentCar() throughout to
	/// tell the player's car from AI cars.
	/// </summary>
	public GameObject mainObject;
	public GameObject motoRespawn;
	/// <summary>
	/// Starts true and is set again by onRespawn. While true the auto-flip in Update is skipped; it
	/// clears once the car moves faster than 1.
	/// </summary>
	private bool respawned = true;
	/// <summary>
	/// Handles of the running effect timers, kept so a new activation or a crash can stop them
	/// before their callbacks restore stats.
	/// </summary>
	private IEnumerator ShieldCorutina;
	private IEnumerator TurboCorutina;
	private IEnumerator ApiCorutina;
	private IEnumerator RespawnCorutina;
	private IEnumerator ReparacionesCorutina;
	private IEnumerator ElecCoroutina;

	/// <summary>
	/// Ensures onRespawn is added to controlAI.onRespawn only once, on the first Update that sees a
	/// current car.
	/// </summary>
	private bool onRespawnFlag;

	/// <summary>
	/// True for the three seconds of a bike crash. It blocks power-up use, AI firing, auto-flip and
	/// further crashes until EstoyAccidentado clears it.
	/// </summary>
	private bool motoResInstanciada;
	private bool hitByTire; // bool for knowing if the car has been hit with a tire
	/// <summary>
	/// Base wheel friction captured in Start and InicializarPeak. The ice, butter, oil and
	/// boomerang effects zero or override friction and restore it from these four fields.
	/// </summary>
	private float iceForwardGrip; // forward grip from the wheel collider
	private float iceSidewaysGrip; // sideways grip from the wheel collider
	private float iceForwardDrift;
	private float iceSidewaysDrift;
	/// <summary>
	/// PrfPeak is the base that turbo and roller multiply and their off methods restore.
	/// PrfPeakOrigin is the value the AI wing penalties subtract from and that bike mode resets to
	/// each frame.
	/// </summary>
	private float PrfPeak; //Motor performance original
	private float PrfPeakOrigin;
	// NITRO modificadores
	public int Nivel_Turbo; //Nivel del turbo Default ==> 1
	/// <summary>
	/// Turbo boost factor and duration in seconds, filled by nivelTurbo from Nivel_Turbo.
	/// </summary>
	private float turboMultiplicador_Power;
	private float turboMultiplicador_Time;
	// APISONADORA modificadores
	public int Nivel_Apisonadora; //Nivel de la apisonadora Default ==> 1
	/// <summary>
	/// Roller boost factor and duration, filled by NivelApisonadora.
	/// </summary>
	private float apisonadoraMultiplicador_Power;
	private float apisonadoraMultiplicador_Time;
	// OIL modificadores
	public int Nivel_Aceite; //Nivel del aceite Default ==> 1
	/// <summary>
	/// Oil puddle scale and lifetime, sent to the spawned puddle by Oil and Mantequilla.
	/// </summary>
	private float aceiteMultiplicador_Size;
	private float aceiteMultiplicador_Time;
	// SHIELD modificadores
	public int Nivel_Safety; //Nivel de la proteccion Default ==> 1
	/// <summary>
	/// Shield duration in seconds, filled by nivelSafety; bike mode uses 60% of it.
	/// </summary>
	private float safetyMultiplicador_Time;
	// BOOMERANG modificadores
	public int Nivel_Boomerang; //Nivel del boomerang Default ==> 1
	/// <summary>
	/// Boomerang parameters; Boomer uses only BooVel, BooRot and BooTm, which NivelBoomerang sets.
	/// </summary>
	private float boomerangMultiplicador_Velocity;
	private float boomerangMultiplicador_Angle;
	private float boomerangMultiplicador_Size;
	// NEUMATICOS modificadores
	public int Nivel_Rueda; //Nivel del neumatico Default ==> 1
	/// <summary>
	/// Tyre scale and bounce count, forwarded to the thrown tyre by Neumatico.
	/// </summary>
	private float neumaticoMultiplicador_Size;
	private int neumaticoMultiplicador_Number;
	// HIELO modificadores
	public int Nivel_Hielo; //Nivel del hielo Default ==> 1
	/// <summary>
	/// Ice cube count (1 to 7) that selects the switch case in Ice and Bala.
	/// </summary>
	private int hieloMultiplicador_Number;
	private float hieloMultiplicador_Size;

	/// <summary>
	/// Top speed captured at start; turbo and roller scale it, and pit-lane exit restores it.
	/// </summary>
	private float miVelocidadMaxima;

	/// <summary>
	/// True while a power-up is held. OnTriggerEnter ignores pickup boxes while it is set, and
	/// ActivatePowUp clears it.
	/// </summary>
	public bool powUp;
	private bool usandoTurbo;
	private bool usandoSafety;
	private bool usandoApisonadora;
	private bool usandoElectricidad;
	/// <summary>
	/// Plays the crushed sound once per crush; Update resets it when the crush ends.
	/// </summary>
	public bool sonidoApiDone;
	private bool sonidoBoomerDone;

	/// <summary>
	/// While true the AI does not fire power-ups. Update sets it when this car finishes, and the
	/// pit lane sets it on entry and clears it on exit.
	/// </summary>
	private bool modoPacifico; //Si el coche ha llegado a su meta
	/// <summary>
	/// Set when the player's car is on a higher lap than this one; IAPowerUp then refuses to target
	/// the player.
	/// </summary>
	private bool heSidoDoblado; //Si a mi coche lo doblan o ha terminado la carrera

	/// <summary>
	/// Pit-lane state: inside the lane, repair pending, and an entry latch that stops repeated
	/// PitLine triggers from re-running the entry logic.
	/// </summary>
	private bool estoyEnPitLine;
	private bool necesitoReparacion;
	private bool heEntradoEnPitLane_Flag;
	// Flag sanciones
	private bool sancionFr; //Activa la sancion delantera
	private bool sancionTr; //Activa la sancion trasera
	/// <summary>
	/// Random push cycle: the flag marks a running wait, RndSancion is its length in seconds,
	/// sancionCounter the elapsed unscaled time, and sancionDir the push sign.
	/// </summary>
	private bool sancionRnd_Flag;
	private int RndSancion;
	private float sancionCounter;
	private int sancionDir;
	private bool irrompible; //Al IrCaja no sancionamos
	/// <summary>
	/// Penalty percentages of motor peak: player values set in Start, AI values chosen by
	/// difficulty in dameSancionesIA.
	/// </summary>
	private int sancionFrontal;
	private int sancionTrasera;
	private int sancionFrontal_IA;
	private int sancionTrasera_IA;

	/// <summary>
	/// Time spent nearly stopped; it reaches the flip threshold in Update and then resets.
	/// </summary>
	private float counterFlip;
	private RaycastHit hit;
	/// <summary>
	/// Alias of Lanzador used for the AI forward raycast; AI_Ray_Collision keeps the last car hit.
	/// </summary>
	private Transform AI_PowerUp;
	private GameObject AI_Ray_Collision;
	private float BooVel;
	private float BooRot;
	private float BooTm;
	/// <summary>
	/// Pit repair timer in unscaled seconds; OnTriggerExit resets it.
	/// </summary>
	private float counter;

	// chafado
	public bool estoyEnAgua;
	/// <summary>
	/// Crush effect: Tm_chafado counts up while Estoy_chafado is set, and the effect ends after
	/// Tm_chafadoMax (2 s).
	/// </summary>
	public bool Estoy_chafado;
	public float Tm_chafado;
	private float Tm_chafadoMax = 2;

	/// <summary>
	/// Burn effect for bikes, lasting Tm_chamuscadoMax (6 s); other cars set it by colliding with
	/// an electrified bike.
	/// </summary>
	public bool Estoy_chamuscado;
	public float Tm_chamuscado;
	private float Tm_chamuscadoMax = 6;

	/// <summary>
	/// Butter effect: friction is zeroed for 1 s.
	/// </summary>
	public bool hePisadoMantequilla;
	public float Tm_mantequilla;
	private float Tm_mantequillaMax = 1f;

	/// <summary>
	/// Oil effect: friction is set to 2 for 1 s on the player and 2 s on AI cars.
	/// </summary>
	public bool hePisadoAceite;
	public float Tm_aceite;
	private float Tm_aceiteMax = 1f;

	//power mejorado
	private GameObject Api;

	//power mejorado
	public bool me_ha_dado_boomerang;
	/// <summary>
	/// Boomerang hit effect: friction and angular drag are zeroed for 2 s.
	/// </summary>
	public float Tm_boom;
	private float Tm_boomMax = 2f;

	/// <summary>
	/// Set while an effect or throw is in progress; each off method and most throw methods clear it
	/// again.
	/// </summary>
	public bool PowerUp_Activado = false;
	/// <summary>
	/// Ensures the season finish time is reported to raceMan only once.
	/// </summary>
	private bool heLlegadoAMetaFlag;
	private int miPosicionEnCarrera;
	private bool heCalculadoMiIdFlag;
	private int miId;
	private string nameDriver;
	private string nameTeam;
	/// <summary>
	/// This driver's season record, found by driver name in GameManager.cochesTemporada or created
	/// in Start.
	/// </summary>
	private CocheTemporadaStats miCocheDeTemporada;
	/// <summary>
	/// Accumulated race time in scaled seconds, counted until the race ends.
	/// </summary>
	private float miTiempoCarrera;
	/// <summary>
	/// Blob shadow child: hidden at quality level 0 and during a bike crash.
	/// </summary>
	private GameObject blobCoche;
	private bool desvioDerecha;
	private bool desvioIzquierda;
	/// <summary>
	/// Power-up index pools. The lists ending in 1 are used when the player's car leads; the others
	/// are used otherwise. Values are powUpindex codes.
	/// </summary>
	private List<int> PwBuenos1 = new List<int>();
	private List<int> PwRegulares1 = new List<int>();
	private List<int> PwMalos1 = new List<int>();
	private List<int> PwBuenos = new List<int>();
	private List<int> PwRegulares = new List<int>();
	private List<int> PwMalos = new List<int>();

	/// <summary>
	/// atacadoPor is the last car whose ice hit this one. venganzaHacia is the name the player's
	/// next ice cubes carry, so hitting that car back can grant an achievement.
	/// </summary>
	private string atacadoPor;
	private string venganzaHacia;

	[HideInInspector]
	public float velocitat;
	public float revolutions;
	/// <summary>
	/// True from the moment a bike crash starts until EstoyAccidentado ends. While set, Update
	/// zeroes motor peak and skips tilt and crash checks.
	/// </summary>
	private bool enCollisionEnter;
	private GameObject motoRespwn;
	/// <summary>
	/// Bike colour saved at start so it can be restored after the burn effect.
	/// </summary>
	private HSBColor originalColor_COS;
	/// <summary>
	/// Sampled every Update while not crashing, because OnCollisionEnter already sees the
	/// post-impact velocity and needs the value from before the hit.
	/// </summary>
	private Vector3 velocidadAntesDeColisionar = Vector3.zero;

	private void Awake()
	{
		// CarVisuals on the root; it is disabled while the car is inside a layer-4 trigger,
		// Unity's Water layer.
		carVisuals = transform.root.gameObject.GetComponent<CarVisuals>();
		blobCoche = transform.Find("Blob").gameObject;

		// Bike mode turns off the blob projector but keeps the object, which Accidente and
		// EstoyAccidentado still toggle.
		if(StartGame.MiniBikers && blobCoche != null && blobCoche.GetComponent<Projector>() != null)
		{
			blobCoche.GetComponent<Projector>().enabled = false;
		}

		if(QualitySettings.GetQualityLevel() == 0)
		{
			blobCoche.SetActive(false);
		}

		if(!StartGame.MiniBikers)
		{
			// The two collider bodies exist only in car mode, so bike mode leaves these null.
			bodyConAleron = mainObject.transform.Find("CollidersBody/Body0").gameObject;
			bodySinAleron = mainObject.transform.Find("CollidersBody/Body1").gameObject;
		}
	}

	private void Start()
	{
		// Bike prefabs have a different hierarchy, so the body, pilot and shadow references are
		// replaced from fixed child paths.
		if (StartGame.MiniBikers) {
			carBody0 = transform.Find ("Mesh/Body/Collider").gameObject;
			carBody2 = transform.Find ("Mesh/Body/Collider/MeshFake/Body/MNIBIKER/Pilot").gameObject;

			SombraMoto = transform.Find ("CollidersBody/Cube/AO").gameObject;
		}

		if (StartGame.MiniBikers) {
			originalColor_COS = HSBColor.FromColor (CosMoto.renderer.material.color);
		}

		// Player penalties are fixed percentages: 25% of motor peak for the front wing and 15% for
		// the rear.
		sancionFrontal = 25;
		sancionTrasera = 15;

		// Must run before any wing loss so the AI percentages are set.
		dameSancionesIA ();

		irrompible = false;
		sancionFr = false;
		sancionTr = false;
		heEntradoEnPitLane_Flag = false;
		estoyEnPitLine = false;
		necesitoReparacion = false;
		tengoAleronFr = true;
		tengoAleronTR = true;
		GameManager.muestraBotonBoxes = false;
		initRotation = false;
		hitsFr = 0;
		hitsTr = 0;

		modoPacifico = false;
		heSidoDoblado = false;
		venganzaHacia = string.Empty;

		// Fills the pools once. Calling Start again would append duplicates and change the draw
		// odds.
		PwBuenos1.Add(0);
		PwBuenos1.Add(1);
		PwBuenos1.Add(2);
		PwRegulares1.Add(6);
		PwRegulares1.Add(3);
		PwRegulares1.Add(4);
		PwMalos1.Add(3);
		PwMalos1.Add(4);
		PwMalos1.Add(5);

		PwBuenos.Add(0);
		PwBuenos.Add(3);
		PwBuenos.Add(4);
		PwBuenos.Add(5);
		PwBuenos.Add(6);
		PwRegulares.Add(5);
		PwRegulares.Add(1);
		PwRegulares.Add(4);
		PwMalos.Add(1);
		PwMalos.Add(2);

		// Component lookups. Later code uses them without null checks, so the prefab must carry
		// these components.
		statistics = FindObjectOfType (typeof(IRDSStatistics)) as IRDSStatistics;
		controlAI = mainObject.GetComponent<IRDSCarControllerAI>();
		controlInp = gameObject.GetComponent(typeof(IRDSCarControllInput)) as IRDSCarControllInput;
		controlInpEddys = gameObject.GetComponent(typeof(IRDSCarControllInputEdys)) as IRDSCarControllInputEdys;

		AI_PowerUp = Lanzador;
		// Turns the launcher 270 degrees about Y. This rotation sets the direction of the
		// IAPowerUp raycast and of every projectile spawned from Lanzador.
		AI_PowerUp.Rotate(0,270,0);
		//GAME OBJECTS
		raceMan = GameObject.Find("Logica_Juego/RaceManager").GetComponent<RaceManager> ();

		// COMPONENTS
		control = gameObject.GetComponent<CarControl>();	
		carAudio = gameObject.GetComponent<CarSound>();

		enableShield = shieldPref.GetComponent<shieldSpawn>();
		camaraExtScript = camaraExt.GetComponent<SmoothFollow>();
		// Publishes the held flag to CarManager; only the initial false is copied here.
		CarManager.CarManagerScript.powerUpCogido = powUp;
		turboPart.SetActive(false);
		//Inicializacion de parametros del coche (estadisticas iniciales)
		iceForwardGrip = control.ForwardWheelFriction.grip;
		iceSidewaysGrip = control.SidewaysWheelFriction.grip;
		iceForwardDrift = control.ForwardWheelFriction.drift;
		iceSidewaysDrift = control.SidewaysWheelFriction.drift;
		PrfPeakOrigin = control.motorPerformancePeak;
		PrfPeak = PrfPeakOrigin;
		miVelocidadMaxima = control.maxSpeed;
		//Carga niveles
		nivelTurbo();
		nivelAceite();
		nivelHielo();
		nivelSafety();
		nivelNeumatico();
		NivelBoomerang();
		NivelApisonadora();

		nameDriver = controlAI.GetDriverName();
		nameTeam = getTeamName(nameDriver);

		// In season races each driver keeps one CocheTemporadaStats entry, matched by driver name,
		// and one is added with zero values if none exists.
		if(GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Temporada)
		{
			for (int i = 0; i < GameManager.cochesTemporada.Count; i++) {
				if (GameManager.cochesTemporada[i].nombreConductor == nameDriver) {
					miCocheDeTemporada = GameManager.cochesTemporada[i];
					break;
				}
			}
			if (miCocheDeTemporada == null) {
			miCocheDeTemporada = new CocheTemporadaStats (nameDriver, 0, 0, nameTeam, "0", 0, 0, 0f);
			GameManager.cochesTemporada.Add (miCocheDeTemporada);	
			}
		}
		powUpindex = -1;

		// The listed classic car prefabs, with or without the "P_" prefix, are permanently immune
		// to wing damage. irrompible is still cleared on pit-lane exit.
		if(mainObject.name == "_CLS_1950MINIALFA(Clone)" || mainObject.name == "_CLS_1951MINIALFA(Clone)"
		   || mainObject.name == "_CLS_1953MINIRRARI(Clone)" || mainObject.name == "_CLS_1955MINICEDES(Clone)"
		   || mainObject.name == "_CLS_1959MINOOPER(Clone)" || mainObject.name == "_CLS_1962MINIRM(Clone)"
		   || mainObject.name == "_CLS_1963MINOTUS(Clone)" || mainObject.name == "_CLS_1964MINIRRARI(Clone)"
		   || mainObject.name == "_CLS_1969MINIBHAM(Clone)"
		   || mainObject.name == "P__CLS_1950MINIALFA(Clone)" || mainObject.name == "P__CLS_1951MINIALFA(Clone)"
		   || mainObject.name == "P__CLS_1953MINIRRARI(Clone)" || mainObject.name == "P__CLS_1955MINICEDES(Clone)"
		   || mainObject.name == "P__CLS_1959MINOOPER(Clone)" || mainObject.name == "P__CLS_1962MINIRM(Clone)"
		   || mainObject.name == "P__CLS_1963MINOTUS(Clone)" || mainObject.name == "P__CLS_1964MINIRRARI(Clone)"
		   || mainObject.name == "P__CLS_1969MINIBHAM(Clone)") {
			irrompible = true;
		}
	}

	/// <summary>
	/// Re-captures the base handling and reloads every level multiplier. It is meant for calls
	/// after the CarControl values or Nivel fields change once Start has run, so restores use the
	/// new values.
	/// </summary>
	public void InicializarPeak()
	{
		control = gameObject.GetComponent<CarControl>();
		//Inicializacion de parametros del coche (estadisticas iniciales)
		iceForwardGrip = control.ForwardWheelFriction.grip;
		iceSidewaysGrip = control.SidewaysWheelFriction.grip;
		iceForwardDrift = control.ForwardWheelFriction.drift;
		iceSidewaysDrift = control.SidewaysWheelFriction.drift;
		PrfPeakOrigin = control.motorPerformancePeak;
		PrfPeak = PrfPeakOrigin;
		miVelocidadMaxima = control.maxSpeed;
		//Carga niveles
		nivelTurbo();
		nivelAceite();
		nivelHielo();
		nivelSafety();
		nivelNeumatico();
		NivelBoomerang();
		NivelApisonadora();
	}

	/// <summary>
	/// Called through controlAI.onRespawn. It gives the car a 3-second shield and blocks auto-flip
	/// until it moves again.
	/// </summary>
	public void onRespawn() {
		respawned = true;
		estoyEnAgua = false;

		// Only the player's respawns count toward raceMan.logroPesimo.
		if(mainObject.name == IRDSStatistics.GetCurrentCar().gameObject.name )
		{
			raceMan.logroPesimo++;
		}

		//Usa Shield
		usandoSafety = true;
		PowerUp_Activado = true;
		//Suena Shield
		if(GameManager.Sonido_Status)
		{
			if (!StartGame.MiniBikers) {
				carSoundSource.PlayOneShot (raceMan.powerUpsSounds [1]);
			} else {
				carSoundSource.PlayOneShot (raceMan.powerUpsSounds_MB [1]);
			}
		}
		// Layer 8 is the shielded layer: collision code ignores wing damage and bike crashes
		// against it, and offShield returns these objects to layer 31.
		if (StartGame.MiniBikers) {
			carBody2.layer = 8;
			PilotoMoto.layer = 8;
			aleronFr.layer = 8;
		}

		carBody0.layer = 8;
		if(!StartGame.MiniBikers)
		{
			carBody1.layer = 8;
		}

		gameObject.layer = 8;
		if(!StartGame.MiniBikers)
		{
			aleronFr.gameObject.layer = 8;
			aleronTr.gameObject.layer = 8;
		}

		shieldPref.gameObject.GetComponent<Animator>().SetBool("hasShield",true);

		//Se activa corutina de timer
		RespawnCorutina = shieldTimer(3.0f);
		StartCoroutine(RespawnCorutina);
	}

	/// <summary>
	/// Completes a pit repair. It reactivates both wings, zeroes hit counts, undoes the rear twist,
	/// swaps back to the winged collider and lifts the penalty: the player's
	/// CarMain.perfPeakSancion goes to 0, and an AI car gets PrfPeakOrigin back.
	/// </summary>
	private void reparar()
	{
		aleronFr.SetActive(true);
		hitsFr = 0;
		aleronTr.SetActive(true);
		hitsTr = 0;
		// Uses the rotation captured in Update, so a repair before that capture would apply a zero
		// rotation.
		aleronTr.transform.localRotation = Quaternion.Euler(aleronTrRotacionInit);
		bodyConAleron.SetActive(true);
		bodySinAleron.SetActive(false);

		tengoAleronFr = true;
		tengoAleronTR = true;
		if(mainObject.name == IRDSStatistics.GetCurrentCar().gameObject.name )
		{
			CarMain.perfPeakSancion = 0f;
			GameManager.muestraBotonBoxes = false;
		}else{
			control.motorPerformancePeak = PrfPeakOrigin;
		}

		sancionFr = false;
		sancionTr = false;
	}

	/// <summary>
	/// Picks AI wing penalties by GameManager.Dificultad_General: -2 or lower gives 30/19, -1 gives
	/// 27/17, 0 gives 25/15, 1 gives 20/10, and any value of 2 or more falls through to 15/5.
	/// </summary>
	private void dameSancionesIA()
	{
		//FACIL -2, -1 --> Delanteras 30, 27 -- Traseras 19 17
		//NORMAL 0 -- Delanteras 25 -- Traseras 15
		//DIFICIL 1, 2 --> Delanteras 20, 15 -- Traseras 10 , 5
		if(GameManager.Dificultad_General <= -2)
		{
			sancionFrontal_IA = 30;
			sancionTrasera_IA = 19;
		}
		else if(GameManager.Dificultad_General == -1)
		{
			sancionFrontal_IA = 27;
			sancionTrasera_IA = 17;
		}
		else if(GameManager.Dificultad_General == 0)
		{
			sancionFrontal_IA = 25;
			sancionTrasera_IA = 15;
		}
		else if(GameManager.Dificultad_General == 1)
		{
			sancionFrontal_IA = 20;
			sancionTrasera_IA = 10;
		}
		else
		{
			sancionFrontal_IA = 15;
			sancionTrasera_IA = 5;
		}
	}

	//---------------------------------------------------------------------------//
	// UPDATE
	//---------------------------------------------------------------------------//
	private void Update () 
	{
		// Both branches clear respawned once speed exceeds 1, so the player/AI name test does not
		// change the result.
		if(IRDSStatistics.GetCanRace() && IRDSStatistics.GetCurrentCar() != null)
		{
			if(mainObject.name == IRDSStatistics.GetCurrentCar().gameObject.name && controlAI.GetCarSpeed() > 1.0f)
			{
				respawned = false;
			}else if(mainObject.name != IRDSStatistics.GetCurrentCar().gameObject.name && controlAI.GetCarSpeed() > 1.0f)
			{
				respawned = false;
			}
		}

		if(IRDSStatistics.GetCurrentCar() != null)
		{
			// On the level named here, any brake input from the player's car clears the
			// raceMan.logroMonaco achievement flag.
			if(!StartGame.MiniBikers && mainObject.name == IRDSStatistics.GetCurrentCar().gameObject.name && Application.loadedLevelName == "06_Monaco_MD" && RaceManager.RaceManagerScript.logroMonaco && InputManager.Freno() < 0 )
			{
				RaceManager.RaceManagerScript.logroMonaco = false;
			}

			// Bike mode samples the pre-collision velocity every frame and holds motor peak at
			// PrfPeakOrigin, or at 0 while crashed. This overrides any other peak change in bike
			// mode each frame.
			if(StartGame.MiniBikers) {
				if (!enCollisionEnter) {
					velocidadAntesDeColisionar = rigidbody.velocity;
					control.motorPerformancePeak = PrfPeakOrigin;
				} else {
					control.motorPerformancePeak = 0;
				}

				// Euler X in 300..330 is a pitch of -60 to -30 degrees. Unless the roller is
				// active, the bike falls off.
				if (!usandoApisonadora && !enCollisionEnter) {
					if (transform.eulerAngles.x > 300) {
						if (transform.eulerAngles.x < 330) {
							ActivarCaerDeLaMoto ();
						}
					}
				}
			}

			// Published every frame for other scripts and for UI.
			velocitat = controlAI.GetCarSpeed();
			revolutions = controlAI.GetComponent<CarSound>().engineRPM;

			//Avisamos al player que debe arreglar su coche
			if(!tengoAleronFr || !tengoAleronTR)
			{
				if (mainObject.name == IRDSStatistics.GetCurrentCar().gameObject.name)
				{

					GameManager.muestraBotonBoxes = true;
				}
			}

			//Hacemos la reparacion si estoy en pitLane
			if (estoyEnPitLine){
				
				if (necesitoReparacion) {
					// Repair progress uses unscaled time, so it advances even when the time scale
					// is changed. The level named below needs 1 s, all others 1.6 s.
					counter += Time.unscaledDeltaTime;

					if (Application.loadedLevelName == "16_Sochi_MD")
					{
						if (counter >= 1) {
							necesitoReparacion = false;
							reparaciones.SetActive(false);
							reparar();
						}
					}
					else
					{
						if (counter >= 1.6f) {
							necesitoReparacion = false;
							reparaciones.SetActive(false);
							reparar();
						}
					}
				}
				else
				{
					//Escondemos la reparacion
					reparaciones.SetActive(false);
				}
			}

			//Comprobamos faltantes de piezas y estado de la sancion
			if(!tengoAleronFr && !sancionFr){
				if (mainObject.name == IRDSStatistics.GetCurrentCar().gameObject.name)
				{
					float aPoder = sancionFrontal*CarMain.miMotorPerfPeak;
					float bPow = aPoder/100;
					CarMain.perfPeakSancion += bPow;
				}
				else
				{
					float aPoder = sancionFrontal_IA*PrfPeakOrigin;
					float bPow = aPoder/100;
					control.motorPerformancePeak -= bPow;
				}
				sancionFr = true;
			}

			// Same calculation for the rear wing with the rear percentages: at difficulty 0 the AI
			// loses 15% of PrfPeakOrigin.
			if(!tengoAleronTR && !sancionTr){
				if (mainObject.name == IRDSStatistics.GetCurrentCar().gameObject.name)
				{
					float aPoder = sancionTrasera*CarMain.miMotorPerfPeak;
					float bPow = aPoder/100;
					CarMain.perfPeakSancion += bPow;
				}
				else
				{
					float aPower = sancionTrasera_IA*PrfPeakOrigin;
					float bPower = aPower/100;
					control.motorPerformancePeak -= bPower;
				}
				sancionTr = true;
			}

			//Movemos los coches al azar si les falta una aleta
			if(!tengoAleronFr || !tengoAleronTR)
			{
				// Random.Range(1,3) on ints gives 1 or 2 seconds. Random.Range(-1,1) gives -1 or
				// 0, so 0 maps to sancionDir 1 and -1 maps to -1.
				if(!sancionRnd_Flag)
				{
					RndSancion = UnityEngine.Random.Range(1,3);

					int ChoiseDir = UnityEngine.Random.Range(-1,1);
					if(ChoiseDir >= 0) // left
					{
						sancionDir = 1;
					}else{
						sancionDir = -1;
					}
					sancionCounter = 0;
					sancionRnd_Flag = true;
				}else{
					// When the wait ends and speed is above 15, a world-space sideways impulse of
					// 10 is applied at world point (0,0,-1); the cycle then re-arms.
					sancionCounter += Time.unscaledDeltaTime;
					if(sancionCounter >= RndSancion)
					{
						if(controlAI.GetCarSpeed() > 15f)
						{
							mainObject.rigidbody.AddForceAtPosition(Vector3.right * 10f * sancionDir, -Vector3.forward, ForceMode.Impulse);
						}
						sancionCounter = 0;
						sancionRnd_Flag = false;
					}
				}
			}
			// Player firing: control schemes 0 and 3 also need buttonBackState to differ from 402,
			// scheme 2 fires on input alone, and other schemes are not handled here. The launch
			// goes through BotonesControlCoche rather than calling ActivatePowUp directly.
			if(mainObject.name == IRDSStatistics.GetCurrentCar().gameObject.name){
				//Usar powerUps
				/// //PLAYER ONLY//////
				if (GameManager.controlGuardado == 0 || GameManager.controlGuardado == 3 ) 
				{
					if (powUpindex != -1 && InputManager.PowerUp() > 0 && GameManager.buttonBackState != 402)
					{
						BotonesControlCoche.BotonesControlCocheScript.PowerUpLanzado();
					}			
				}
				else if(GameManager.controlGuardado == 2)
				{
					if (powUpindex != -1 && InputManager.PowerUp() > 0 )
					{
						BotonesControlCoche.BotonesControlCocheScript.PowerUpLanzado();
					}
				}
			}
		}

		// Captured only once a current car exists, so the wing's prefab rotation is recorded
		// before any hit twists it.
		if(initRotation == false && IRDSStatistics.GetCurrentCar() != null)
		{
			aleronTrRotacionInit = new Vector3(aleronTr.transform.localRotation.eulerAngles.x, aleronTr.transform.localRotation.eulerAngles.y, aleronTr.transform.localRotation.eulerAngles.z);
			initRotation = true;
		}

		// Deferred to Update because controlAI may not be ready to register handlers at Start.
		if(IRDSStatistics.GetCurrentCar() != null && onRespawnFlag == false)
		{
			controlAI.onRespawn += onRespawn;
			onRespawnFlag = true;
		}
		// Finishing puts this car in peaceful mode. Otherwise the car is marked lapped when the
		// player's lap number exceeds its own; the mark is never cleared here.
		if (IRDSStatistics.GetCanRace() && IRDSStatistics.GetCurrentCar() != null)
		{
			if (controlAI.GetEndRace ())
			{
				modoPacifico = true;
			}
			else if(IRDSStatistics.GetCurrentCar().GetLap() > controlAI.GetLap() )
			{
				heSidoDoblado = true;
			}
		}

		if(GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Temporada)
		{
			// If raceMan cancels the season race, the time so far is reported once as the final
			// time.
			if(raceMan.finTemporadaCancel && !heLlegadoAMetaFlag)
			{
				miCocheDeTemporada.tiempoCarrera = GameManager.FormatSeconds(miTiempoCarrera);
				for(int i = 0; i < GameManager.cochesTemporada.Count; i++)
				{
					if(GameManager.cochesTemporada[i].nombreConductor == nameDriver)
					{
						GameManager.cochesTemporada[i].tiempoCarrera = miCocheDeTemporada.tiempoCarrera;
						break;
					}
				}
				raceMan.cocheLlegado(miCocheDeTemporada.nombreEquipo, miTiempoCarrera);
				heLlegadoAMetaFlag = true;
			}

			if (IRDSStatistics.GetCanRace() && IRDSStatistics.GetCurrentCar() != null )
			{
				if (controlAI.GetEndRace () == false)
				{
					// Race time is counted in scaled seconds until controlAI reports the end. It
					// is then formatted, written into the matching season entry and reported to
					// raceMan exactly once.
					miTiempoCarrera += Time.deltaTime;
				} else 
				{
					if(!heLlegadoAMetaFlag)
					{
						miCocheDeTemporada.tiempoCarrera = GameManager.FormatSeconds(miTiempoCarrera);
						for (int i = 0; i < GameManager.cochesTemporada.Count; i++) {
							if (GameManager.cochesTemporada[i].nombreConductor == nameDriver) {
								GameManager.cochesTemporada [i].tiempoCarrera = miCocheDeTemporada.tiempoCarrera;
								GameManager.cochesTemporada [i].tiempoCarreraFloat = miTiempoCarrera;
								break;
							}
						}
						raceMan.cocheLlegado(miCocheDeTemporada.nombreEquipo, miTiempoCarrera);
						heLlegadoAMetaFlag = true;
					}
				}
			}
		}
		//chafado
		if (Estoy_chafado)
		{
			if(!soyIA) CarMain.recibiendoPowUp = true;
			desacoplaAleronFr();
			desacoplaAleronTr();
			if(GameManager.Sonido_Status && !sonidoApiDone)
			{
				carRecibirPowerUp.PlayOneShot(reciboApisonadora);
				sonidoApiDone = true;
			}

			controlInp.setBrakeInput(1f);
			rigidbody.drag = 2f;
			Tm_chafado += Time.deltaTime;
			if (Tm_chafado > Tm_chafadoMax) {

				Estoy_chafado = false;
				if(!soyIA) CarMain.recibiendoPowUp = false;
				sonidoApiDone = false;
				Tm_chafado = 0;
				if(!StartGame.MiniBikers)
				{
					rigidbody.drag = 0f;
				}
				else
				{
					rigidbody.drag = 0.3f;
				}
				Vector3 scale2 = transform.localScale;
				scale2.y = 1f;
				transform.localScale = scale2;
			}

		}

		//CHAMUSCADO

		if(StartGame.MiniBikers) {
			// The burn effect exists only in bike mode: stun and scorch objects show, the colour
			// darkens, and brake and drag apply for 6 s. The else branch restores the colour only
			// if the scorch object is still visible, so it runs once after the effect.
			if (Estoy_chamuscado)
			{
				if(!soyIA) CarMain.recibiendoPowUp = true;
				aturdido.SetActive(true);
				controlInp.setBrakeInput(1);
				rigidbody.drag = 2f;
				chamuscado.SetActive(true);
				CosMoto.renderer.material.color = HSBColor.ToColor (new HSBColor (0, 0, 0.11f));
				Tm_chamuscado += Time.deltaTime;
				if (Tm_chamuscado > Tm_chamuscadoMax) {
					Estoy_chamuscado = false;
					if(!soyIA) CarMain.recibiendoPowUp = false;
					if(!StartGame.MiniBikers)
					{
						rigidbody.drag = 0f;
					}
					else
					{
						rigidbody.drag = 0.3f;
					}
				}
			} else {
				aturdido.SetActive (false);
				if (chamuscado.activeSelf) {
					CosMoto.renderer.material.color = HSBColor.ToColor (originalColor_COS);
					chamuscado.SetActive (false);
				}
			}
		}

			//MANTEQUILLA

			if (hePisadoMantequilla)
			{
				if(!soyIA) CarMain.recibiendoPowUp = true;
				rigidbody.drag = 0.2f;
				control.ForwardWheelFriction.grip = 0f;
				control.SidewaysWheelFriction.grip = 0f;
				control.ForwardWheelFriction.drift = 0f;
				control.SidewaysWheelFriction.drift = 0f;
				trailsMantequilla.SetActive(true);
				Tm_mantequilla += Time.deltaTime;
				if (Tm_mantequilla > Tm_mantequillaMax) {
					hePisadoMantequilla = false;
					if(!soyIA) CarMain.recibiendoPowUp = false;
					if(!StartGame.MiniBikers)
					{
						rigidbody.drag = 0f;
					}else{
						rigidbody.drag = 0.3f;
					}
					control.ForwardWheelFriction.grip = iceForwardGrip;
					control.SidewaysWheelFriction.grip = iceSidewaysGrip;
					control.ForwardWheelFriction.drift = iceForwardDrift;
					control.SidewaysWheelFriction.drift = iceSidewaysDrift;
					trailsMantequilla.SetActive(false);
				}
			}

			//ACEITE

			if (hePisadoAceite)
			{
				if(!soyIA) CarMain.recibiendoPowUp = true;
				rigidbody.drag = 0.2f;
				control.ForwardWheelFriction.grip = 2f;
				control.SidewaysWheelFriction.grip = 2f;
				control.ForwardWheelFriction.drift = 2f;
				control.SidewaysWheelFriction.drift = 2f;
				trailsMantequilla.SetActive(true);
				Tm_aceite += Time.deltaTime;
				int auxMulti = 1;
				if (soyIA) {
					auxMulti = 2;
				}
				if (Tm_aceite > Tm_aceiteMax * auxMulti) {
					hePisadoAceite = false;
					if(!soyIA) CarMain.recibiendoPowUp = false;
					if(!StartGame.MiniBikers)
					{
						rigidbody.drag = 0f;
					}else{
						rigidbody.drag = 0.3f;
					}
					control.ForwardWheelFriction.grip = iceForwardGrip;
					control.SidewaysWheelFriction.grip = iceSidewaysGrip;
					control.ForwardWheelFriction.drift = iceForwardDrift;
					control.SidewaysWheelFriction.drift = iceSidewaysDrift;
					trailsMantequilla.SetActive(false);
				}
			}

			//BOOMERAN

			if (me_ha_dado_boomerang)
			{
				if(!soyIA) CarMain.recibiendoPowUp = true;
				if(GameManager.Sonido_Status && !sonidoBoomerDone)
				{
					carRecibirPowerUp.PlayOneShot(reciboBoomerang);
					sonidoBoomerDone = true;
				}
				rigidbody.drag = 0.2f;
				rigidbody.angularDrag = 0f;
				control.ForwardWheelFriction.grip = 0;
				control.SidewaysWheelFriction.grip = 0;
				control.ForwardWheelFriction.drift = 0;
				control.SidewaysWheelFriction.drift = 0;
				Tm_boom += Time.deltaTime;
				if (Tm_boom > Tm_boomMax) {
					Tm_boom = 0;
					if(!StartGame.MiniBikers)
					{
						rigidbody.drag = 0f;
					}else{
						rigidbody.drag = 0.3f;
					}
					rigidbody.angularDrag = 0.55f;
					control.ForwardWheelFriction.grip = iceForwardGrip;
					control.SidewaysWheelFriction.grip = iceSidewaysGrip;
					control.ForwardWheelFriction.drift = iceForwardDrift;
					control.SidewaysWheelFriction.drift = iceSidewaysDrift;
					me_ha_dado_boomerang = false;
					if(!soyIA) CarMain.recibiendoPowUp = false;
					sonidoBoomerDone = false;
				}
				if (StartGame.MiniBikers && !enCollisionEnter)
				{
					ActivarCaerDeLaMoto ();
				}
			}

			//Sistema encender vuelta al coche

		if (soyIA) {		
				if (IRDSStatistics.GetCanRace () && !respawned) {
				if (controlAI.GetCarSpeed () <= 0.5f) {
					counterFlip += Time.deltaTime;
					if (counterFlip > 1.25f) {
						counterFlip = 0;
						if(!motoResInstanciada)
						{
							controlAI.FlipCar ();
						}
					}
				}
			}
		} else {
			if (IRDSStatistics.GetCanRace () && !respawned) {
				if (controlInp.GetCarSpeed () <= 0.5f) {
					counterFlip += Time.deltaTime;
					if (CarMain.enAgua) {
						if (counterFlip > 2f) {
							counterFlip = 0;
							if(!motoResInstanciada)
							{
								controlAI.FlipCar ();
							}
						}
					}else{
						if (counterFlip > 1.25f) {
							counterFlip = 0;
							if(!motoResInstanciada)
							{
								controlAI.FlipCar ();
							}
						}
					}
				}
			}
		}

		//Sonidos en pause
		if (raceMan.togglePause) {
			carSoundSource.enabled = false;
			carEngineSource.enabled = false;
			carSkidSource.enabled = false;
		} else {
			if(!GameManager.Sonido_Status)
			{
				carSoundSource.enabled = false;
				carEngineSource.enabled = false;
				carSkidSource.enabled = false;
			}else{
				carSoundSource.enabled = true;
				carEngineSource.enabled = true;
				carSkidSource.enabled = true;
				carAudio.impactMinVolume = 0.5f;
				carAudio.impactMaxVolume = 0.8f;
			}
		}

		// In water the engine and skid clips are cleared. On leaving water they are restored if
		// sound is on and the clip differs.
		if (CarMain.enAgua) {
			if (carAudio.EngineAudio.clip != null) {
				carAudio.EngineAudio.clip = null;
				carAudio.SkidAudio.clip = null;
			}
		} else if (carAudio.EngineAudio.clip != engineClip && GameManager.Sonido_Status) 
		{
			carAudio.EngineAudio.clip = engineClip;
			carAudio.SkidAudio.clip = skidClip;
		}

		//Permite adelantamientos a coches que ataca powerup a boxes
		if (!tengoAleronFr || !tengoAleronTR) {
			if (mainObject.name != IRDSStatistics.GetCurrentCar().gameObject.name) {
				if (controlAI.GetLap () < IRDSStatistics.GetTotalLaps ()) {
					controlInp.SetGoPits (true);
					controlAI.driveThroughPits = true;
				}
			}
		}
	}

	/// <summary>
	/// Maps a driver display name to a team label using two hard-coded tables, one for bike mode
	/// and one for car mode. "Player" gives "You!". An unknown name gives "NAME NOT FOUND" in bike
	/// mode but "You!" in car mode.
	/// </summary>
	private string getTeamName(string driverName)
	{
		string teamName;
		if (StartGame.MiniBikers) {
			switch (driverName) {

			case "Karel Abraham":
				teamName = "Daddy's Boy #17";
				return teamName;
			case "Alvaro Bautista":
				teamName = "Black Bullet #19";
				return teamName;
			case "Stefan Bradl":
				teamName = "Black Bullet #6";
				return teamName;

			case "Hector Barbera":
				teamName = "Team Fiesta #8";
				return teamName;
			case "Mike di Meglio":
				teamName = "Team Fiesta #63";
				return teamName;

			case "Cal Crutchlow":
				teamName = "Givana Team #35";
				return teamName;
			case "Jack Miller":
				teamName = "Givana Team #43";
				return teamName;

			case "Nicky Hayden":
				teamName = "Silver Dream #69";
				return teamName;
			case "Eugene Laverty":
				teamName = "Silver Dream #50";
				return teamName;

			case "Andrea Dovizioso":
				teamName = "Red Rocket #04";
				return teamName;
			case "Andrea Iannone":
				teamName = "Red Rocket #29";
				return teamName;
			case "Scott Redding":
				teamName = "Safety 0.0 Team #45";
				return teamName;

			case "Loris Baz":
				teamName = "Orange #76";
				return teamName;
			case "Toni Elias":
				teamName = "Orange #24";
				return teamName;

			case "Pol Espargaro":
				teamName = "Nightmare in Green #44";
				return teamName;
			case "Bradley Smith":
				teamName = "Nightmare in Green #38";
				return teamName;

			case "Valentino Rossi":
				teamName = "Blue Missile #46";
				return teamName;
			case "Jorge Lorenzo":
				teamName = "Blue Missile #99";
				return teamName;

			case "Alex de Angelis":
				teamName = "Wars of the Stars #15";
				return teamName;
			case "Yonny Hernandez":
				teamName = "Little Red Brother #68";
				return teamName;
			case "Danilo Petrucci":
				teamName = "Little Red Brother #9";
				return teamName;

			case "Marc Marquez":
				teamName = "Spirit Ball #93";
				return teamName;
			case "Dani Pedrosa":
				teamName = "Spirit Ball #26";
				return teamName;

			case "Aleix Espargaro":
				teamName = "Blue Spirit #41";
				return teamName;
			case "Maverick Vinales":
				teamName = "Blue Spirit #25";
				return teamName;

			case "Marco Melandri":
				teamName = "Black Bullet #33";
				return teamName;
			case "Michael Laverty":
				teamName = "Black Bullet #70";
				return teamName;

			case "Michele Pirro":
				teamName = "Red Rocket #51";
				return teamName;
			case "Player":
				teamName = "You!";
				return teamName;


			default:
				teamName = "NAME NOT FOUND";
				return teamName;
			}
		}

		// Car-mode table; reached only when bike mode is off.
		switch(driverName)
		{
		case "Lewis Hamilton":
			teamName = "Silver star #1";
			return teamName;
		case "Nico Rosberg":
			teamName = "Silver star #2";
			return teamName;
		case "Daniel Ricciardo":
			teamName = "Blue lightning #1";
			return teamName;
		case "Daniil Kvyat":
			teamName = "Blue lightning #2";
			return teamName;
		case "Felipe Massa":
			teamName = "Pure white #1";
			return teamName;
		case "Valtteri Bottas":
			teamName = "Pure white #2";
			return teamName;
		case "Kimi Raikkonen":
			teamName = "Red Rocket #2";
			return teamName;
		case "Sebastian Vettel":
			teamName = "Red Rocket #1";
			return teamName;
		case "Jenson Button":
			teamName = "Dark nightmare #2";
			return teamName;
		case "Fernando Alonso":
			teamName = "Dark nightmare #1";
			return teamName;
		case "Sergio Pérez":
			teamName = "Indian club #2";
			return teamName;
		case "Nico Hulkenberg":
			teamName = "Indian club #1";
			return teamName;
		case "Max Verstappen":
			teamName = "Baby blue #1";
			return teamName;
		case "Carlos Sainz Jr":
			teamName = "Baby blue #2";
			return teamName;
		case "Jolyon Palmer":
			teamName = "Yelloui team #1";
			return teamName;
		case "Kevin Magnussen":
			teamName = "Yelloui team #2";
			return teamName;
		case "Marcus Ericsson":
			teamName = "Swiss Team #1";
			return teamName;
		case "Felipe Nasr":
			teamName = "Swiss Team #2";
			return teamName;
		case "Rio Haryanto":
			teamName = "Little hope #2";
			return teamName;
		case "Pascal Wehrlein":
			teamName = "Little hope #1";
			return teamName;
		case "Esteban Gutierrez":
			teamName = "Team Murica #2";
			return teamName;
		case "Romain Grosjean":
			teamName = "Team Murica #1";
			return teamName;
		case "Player":			
			teamName = "You!";
			return teamName;
		default :
			teamName = "You!";
			return teamName;
		}
	}

	/// <summary>
	/// AI firing check, called from outside this class. It casts a ray along the launcher's forward
	/// direction and fires the held power-up when it hits an object on "Car_Layer". It skips the
	/// player when this car is lapped and never fires in peaceful mode or during a crash.
	/// </summary>
	public void IAPowerUp()
	{
		if (modoPacifico == false) {
			Vector3 fwd = AI_PowerUp.TransformDirection (Vector3.forward);
			Debug.DrawRay(AI_PowerUp.position, fwd * 50, Color.red);
			if (Physics.Raycast (AI_PowerUp.position, fwd, out hit)){
				if(hit.transform.gameObject.layer == LayerMask.NameToLayer("Car_Layer"))
				{
					if (IRDSStatistics.GetCurrentCar () != null) {
						if (hit.transform.gameObject.name == IRDSStatistics.GetCurrentCar ().gameObject.name) {
							if (heSidoDoblado) {	
								return;
							}
						}
						AI_Ray_Collision = hit.transform.gameObject;
						if (powUp && !motoResInstanciada) {
							ActivatePowUp (powUpindex);
						}
					}
				}
			}

			// Index 2 (oil or butter) is fired without any target hit.
			if (powUp && powUpindex == 2) {
				ActivatePowUp(powUpindex);
			}
		}
	}
		//---------------------------------------------------------------------------//
		// FIXED UPDATE
		//---------------------------------------------------------------------------//
		private void FixedUpdate () 
	{
		// Shares the player's water flag with RaceManager for the music.
		if(IRDSStatistics.GetCurrentCar()!=null && mainObject.name == IRDSStatistics.GetCurrentCar().gameObject.name)
		{
			RaceManager.RaceManagerScript.estoyEnAgua_Musica = estoyEnAgua;
		}

		if(hitByTire)
		{
			// Applies a large yaw torque every physics step while hitByTire is set, which
			// tireTimer clears after 1.5 s.
			gameObject.rigidbody.AddTorque(Vector3.up * 500000f);
		}

		if(StartGame.MiniBikers) {
			// Bike mode caps upward bounces: any vertical velocity above 6 is set to 0, and
			// horizontal velocity is kept.
			if (transform.rigidbody.velocity.y > 6) {
				transform.rigidbody.velocity = new Vector3 (transform.rigidbody.velocity.x, 0, transform.rigidbody.velocity.z);
			}
		}
	}

	//---------------------------------------------------------------------------//
	// ON TRIGGER ENTER
	//---------------------------------------------------------------------------//
	private void OnTriggerEnter (Collider other)
	{
		// A pickup box gives a power-up only when none is held. Only an object tagged "Player"
		// hears the box sound for the drawn index.
		if (other.tag == "PowerUp" && powUp == false) { // if right box collected for powerUp awarding						
			RandomPowUp ();
			if(transform.tag == "Player")
			{
				other.GetComponent<powUpCube>().SonidoPw(powUpindex);
			}
		}
		// Layer 4 is Unity's Water layer. Entering it hides CarVisuals, and in bike mode throws
		// the rider.
		if (other.gameObject.layer == 4) {
			carVisuals.enabled = false;
			if(StartGame.MiniBikers && !enCollisionEnter)
			{
				ActivarCaerDeLaMoto();
			}
		}
		// Car-mode pit lane entry, processed once until exit. Speed is capped at 20, the car
		// becomes immune and peaceful, and if a wing is missing the repair starts and motor input
		// is cut to 80%.
		if (!StartGame.MiniBikers && other.tag == "PitLine") { //Fat arrows detectan el inicio/fin de la zona de Pitstops
			if(heEntradoEnPitLane_Flag) 
				return;

			heEntradoEnPitLane_Flag = true;
			estoyEnPitLine = true;
			control.maxSpeed = 20;
			irrompible = true;
			modoPacifico = true;

			if (!tengoAleronFr || !tengoAleronTR) { //Mira si el coche está sancionado
				if(GameManager.Sonido_Status)
				{
					carSoundSource.PlayOneShot(entroEnPitLane);
				}
				necesitoReparacion = true;
				control.motorInput *= 0.8f;
				reparaciones.SetActive(true);//Activa el mecanico
			}
		}
	}

	private void OnTriggerExit (Collider other)
	{
		// Leaving the pit lane undoes the entry state: top speed, immunity, peaceful mode, the
		// repair timer and the mechanic object. A repair not finished by then is abandoned.
		if (!StartGame.MiniBikers && other.tag == "PitLine") {
			estoyEnPitLine = false;
			counter = 0;
			heEntradoEnPitLane_Flag = false;
			control.maxSpeed = miVelocidadMaxima;
			reparaciones.SetActive(false);
			irrompible = false; //Al salir del pitlane, vuelve a ser sancionable
			modoPacifico = false;
		}
		if (other.gameObject.layer == 4) {		
			carVisuals.enabled = true;
		}
	}

	/// <summary>
	/// Draws a power-up index weighted by difficulty and race position. The position comes from
	/// IRDSStatistics.GetCurrentCar(), the car treated elsewhere as the player's, not from this
	/// car.
	/// </summary>
	private int Dame_PowerUp()
	{
		int powerup = 0;
		int miPosicionCarrera = 0;
		if ( IRDSStatistics.GetCurrentCar() != null ) {
			miPosicionCarrera = IRDSStatistics.GetCurrentCar().racePosition;
		}						
         // The leading car mostly gets entries from PwMalos1. Only the first two weights are used:
         // with difficulty 1, a roll of 0..70 takes PwMalos1, 71..90 takes PwRegulares1, and
         // 91..99 takes PwBuenos1. Negative difficulty keeps the 25/50 default.
         if (miPosicionCarrera == 1){
			//dificultad
			int extremosrng = 25; //Malo por defecto
			int regularrng = 50; //Regular por defecto (media)
			int buenosrng = 25;
			if(GameManager.Dificultad_General >= 2)
			{
				extremosrng = 90; //en dificil aumentamos los malos a 90% y dejamos los buenos en 5 y medios 5%
				regularrng = 5;
				buenosrng = 5;
			}
			else if(GameManager.Dificultad_General == 1)
			{
				extremosrng = 70;
				regularrng = 20;
				buenosrng = 10;
			}
			else if(GameManager.Dificultad_General == 0)
			{
				extremosrng = 60;
				regularrng = 25;
				buenosrng = 15;
			}
		 
			int tirada = UnityEngine.Random.Range(0,100);
			if(tirada <= extremosrng)
			{
				int malos_index = UnityEngine.Random.Range(0,PwMalos1.Count);
				powerup = PwMalos1[malos_index];
			}
			else if(tirada <= regularrng + extremosrng)
			{
				int regular_index = UnityEngine.Random.Range(0,PwRegulares1.Count);
				powerup = PwRegulares1[regular_index];
			}
			else
			{
				int buenos_index = UnityEngine.Random.Range(0,PwBuenos1.Count);
				powerup = PwBuenos1[buenos_index];
			}
		}else{
			//dificultad
			int extremosrng = 25; //Malo por defecto
			int regularrng = 50; //Regular por defecto (media)
			int buenosrng = 25;
			
			// When not leading, low difficulty favours the good pool: at -2, rolls 0..5 take
			// PwMalos, 6..10 PwRegulares and 11..99 PwBuenos. Difficulty 1 or higher keeps the
			// 25/50 default.
			if(GameManager.Dificultad_General <= -2)
			{
				extremosrng = 5;
				regularrng = 5;
				buenosrng = 90;
			}
			else if(GameManager.Dificultad_General == -1)
			{
				extremosrng = 10;
				regularrng = 20;
				buenosrng = 70;
			}
			else if(GameManager.Dificultad_General == 0)
			{
				extremosrng = 15;
				regularrng = 25;
				buenosrng = 60;
			}

			int tirada = UnityEngine.Random.Range(0,100);
			if(tirada <= extremosrng)
			{
				int malos_index = UnityEngine.Random.Range(0,PwMalos.Count);
				powerup = PwMalos[malos_index];
			}
			else if(tirada <= regularrng + extremosrng)
			{
				int regular_index = UnityEngine.Random.Range(0,PwRegulares.Count);
				powerup = PwRegulares[regular_index];
			}
			else
			{
				int buenos_index = UnityEngine.Random.Range(0,PwBuenos.Count);
				powerup = PwBuenos[buenos_index];
			}
		}
		return powerup;
	}

	private void RandomPowUp () {
		// GameManager.debug_powerUp 0 draws normally, except that quick races with
		// raceMan.soloTurbos always give turbo. Values 1 to 7 force index value-1. Other values
		// leave powUpindex as it was.
		switch(GameManager.debug_powerUp)
		{
			case 0:
			if(GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Rapida && raceMan.soloTurbos)
			{
				powUpindex = 0;
			}
			else
			{
				powUpindex = Dame_PowerUp ();
			}

			break;
			
			case 1:
			powUpindex = 0;
			break;
			
			case 2:
			powUpindex = 1;
			break;
			
			case 3:
			powUpindex = 2;
			break;

			case 4:
			powUpindex = 3;
			break;

			case 5:
			powUpindex = 4;
			break;

			case 6:
			powUpindex = 5;
			break;

			case 7:
			powUpindex = 6;
			break;
		}

		// Marks the power-up as held, which blocks further pickups until ActivatePowUp clears it.
		powUp = true;

		if(GameManager.Sonido_Status && transform.tag == "Player")
		{
			if (!StartGame.MiniBikers) {
				carPowerUp.PlayOneShot (powerClips_MD [powUpindex]);
			} else {
				carPowerUp.PlayOneShot (powerClips_MB [powUpindex]);
			}
		}
	}


	/// <summary>
	/// Used when a bike crash starts. It stops the turbo, shield and roller timers and runs their
	/// off methods so stats and layers return to base; electricity is stopped only in bike mode.
	/// </summary>
	private void PararTodosLosPowersUps()
	{
		if (TurboCorutina != null) {
			StopCoroutine (TurboCorutina);
		}
		offTurbo();
		if (ShieldCorutina != null) {
			StopCoroutine (ShieldCorutina);
		}
		offShield();
		if (ApiCorutina != null) {
			StopCoroutine (ApiCorutina);
		}
		offApisonadora();
		if (StartGame.MiniBikers) {
			if (ElecCoroutina != null) {
				StopCoroutine (ElecCoroutina);
			}
			offElectricidad();
		}
	}

	//---------------------------------------------------------------------------//
	// ACTIVATE POWERUPS
	//---------------------------------------------------------------------------//    
	public void ActivatePowUp(int index )
	{
		// Nothing can be used during a crash. The held power-up is cleared before the effect
		// starts, so input during the effect cannot fire it again.
		if (motoResInstanciada) {
			return;
		}
		powUpindex = -1;
		// Any use by the player clears the raceMan.logroPacifista achievement flag.
		if (mainObject.name == IRDSStatistics.GetCurrentCar().gameObject.name) {
			raceMan.logroPacifista = false;
		}

		// For each active timed effect the timer is stopped. The effect is turned off only if the
		// new index is of a different kind; a second turbo keeps the boost and restarts the timer
		// with a fresh duration.
		if(usandoTurbo)
		{
			if (TurboCorutina != null) {
				StopCoroutine (TurboCorutina);
			}
			if (index != 0) {
				offTurbo ();
			}
		}
		// The shield check also stops the respawn shield timer, so a new shield fully replaces the
		// respawn one.
		if(usandoSafety)
		{
			if (ShieldCorutina != null) {
				StopCoroutine (ShieldCorutina);
			}
			if (RespawnCorutina != null) {
				StopCoroutine (RespawnCorutina);
			}
			if (index != 1) {
				offShield ();
			}
		}
		// The roller and electricity both use index 6, so using 6 again keeps the running effect
		// and only its timer is replaced.
		if(usandoApisonadora)
		{
			if (ApiCorutina != null) {
				StopCoroutine (ApiCorutina);
			}
			if (index != 6) {
				offApisonadora ();
			}
		}
		if(usandoElectricidad)
		{
			if (ElecCoroutina != null) {
				StopCoroutine (ElecCoroutina);
			}
			if (index != 6) {
				offElectricidad ();
			}
		}

		switch (index) 
		{
		case 0:
			Turbo ();
			//Si soy el player:::
			if (mainObject.name == IRDSStatistics.GetCurrentCar().gameObject.name) {
				// Achievement counter pattern repeated in every case: read the stored progress for
				// this mode's id, add 1, and save while the result is at most 50. For example, 49
				// becomes 50 and is saved, while 50 becomes 51 and is not saved, so the counter
				// stays at 50.
				int progreso = 0;
				if (StartGame.MiniBikers) {
					progreso = StartGame.leeProgresoDelLogro (19);
				} else {
					progreso = StartGame.leeProgresoDelLogro (20);
				}
				progreso ++;
				if (progreso < 50) {
					if (StartGame.MiniBikers) {
						StartGame.guardaProgresoDelLogro(19, progreso);
					} else {
						StartGame.guardaProgresoDelLogro(20, progreso);
					}
				} else if (progreso == 50) {
					if (StartGame.MiniBikers) {
						StartGame.guardaProgresoDelLogro(19, progreso);
					} else {
						StartGame.guardaProgresoDelLogro(20, progreso);
					}
				}
			}
			break;

		case 1:
			Shield();
			//Si soy el player:::
			if (mainObject.name == IRDSStatistics.GetCurrentCar().gameObject.name) {
				int progreso = 0;
				if (StartGame.MiniBikers) {
					progreso = StartGame.leeProgresoDelLogro (23);
				} else {
					progreso = StartGame.leeProgresoDelLogro (24);
				}
				progreso ++;
				if (progreso < 50) {
					if (StartGame.MiniBikers) {
						StartGame.guardaProgresoDelLogro(23, progreso);
					} else {
						StartGame.guardaProgresoDelLogro(24, progreso);
					}
				} else if (progreso == 50) {
					if (StartGame.MiniBikers) {
						StartGame.guardaProgresoDelLogro(23, progreso);
					} else {
						StartGame.guardaProgresoDelLogro(24, progreso);
					}				
				}
			}
			break;
		case 2:
			// Index 2 spawns butter in bike mode and oil in car mode, with separate achievement
			// ids.
			if (StartGame.MiniBikers) {
				Mantequilla ();
			} else {
				Oil ();
			}
				//Si soy el player:::
				if (mainObject.name == IRDSStatistics.GetCurrentCar().gameObject.name) {
					int progreso = 0;
					if (StartGame.MiniBikers) {
						progreso = StartGame.leeProgresoDelLogro (21);
					} else {
						progreso = StartGame.leeProgresoDelLogro (22);
					}
					progreso ++;
					if (progreso < 50) {
						if (StartGame.MiniBikers) {
							StartGame.guardaProgresoDelLogro(21, progreso);
						} else {
							StartGame.guardaProgresoDelLogro(22, progreso);
						}
					} else if (progreso == 50) {
						if (StartGame.MiniBikers) {
							StartGame.guardaProgresoDelLogro(21, progreso);
						} else {
							StartGame.guardaProgresoDelLogro(22, progreso);
						}
					}
				}
			break;
		case 3:
			Ice();
			//Si soy el player:::
			if (mainObject.name == IRDSStatistics.GetCurrentCar().gameObject.name) {
				int progreso = 0;
				if (StartGame.MiniBikers) {
					progreso = StartGame.leeProgresoDelLogro (24);
				} else {
					progreso = StartGame.leeProgresoDelLogro (25);
				}
				progreso ++;
				if (progreso < 50) {
					if (StartGame.MiniBikers) {
						StartGame.guardaProgresoDelLogro(24, progreso);
					} else {
						StartGame.guardaProgresoDelLogro(25, progreso);
					}
				} else if (progreso == 50) {
					if (StartGame.MiniBikers) {
						StartGame.guardaProgresoDelLogro(24, progreso);
					} else {
						StartGame.guardaProgresoDelLogro(25, progreso);
					}
				}
			}
			break;
		case 4:
			Neumatico();
			//Si soy el player:::
			if (mainObject.name == IRDSStatistics.GetCurrentCar().gameObject.name) {
				int progreso = 0;
				if (StartGame.MiniBikers) {
					progreso = StartGame.leeProgresoDelLogro (25);
				} else {
					progreso = StartGame.leeProgresoDelLogro (26);
				}
				progreso ++;
				if (progreso < 50) {
					if (StartGame.MiniBikers) {
						StartGame.guardaProgresoDelLogro(25, progreso);
					} else {
						StartGame.guardaProgresoDelLogro(26, progreso);
					}
				} else if (progreso == 50) {
					if (StartGame.MiniBikers) {
						StartGame.guardaProgresoDelLogro(25, progreso);
					} else {
						StartGame.guardaProgresoDelLogro(26, progreso);
					}
				}
			}
			break;
		case 5:
			Boomer();
			//Si soy el player:::
			if (mainObject.name == IRDSStatistics.GetCurrentCar().gameObject.name) {
				int progreso = 0;
				if (StartGame.MiniBikers) {
					progreso = StartGame.leeProgresoDelLogro (22);
				} else {
					progreso = StartGame.leeProgresoDelLogro (23);
				}
				progreso ++;
				if (progreso < 50) {
					if (StartGame.MiniBikers) {
						StartGame.guardaProgresoDelLogro(22, progreso);
					} else {
						StartGame.guardaProgresoDelLogro(23, progreso);
					}
				} else if (progreso == 50) {
					if (StartGame.MiniBikers) {
						StartGame.guardaProgresoDelLogro(22, progreso);
					} else {
						StartGame.guardaProgresoDelLogro(23, progreso);
					}
				}
			}
			break;
		case 6: // electricidad u apisonadora
			// Index 6 is electricity in bike mode and the roller in car mode. The nested mode
			// checks always take the same branch as this outer test.
			if (StartGame.MiniBikers) {
				Electricidad();
				//Si soy el player:::
				if (mainObject.name == IRDSStatistics.GetCurrentCar().gameObject.name) {
					int progreso = 0;
					if (StartGame.MiniBikers) {
						progreso = StartGame.leeProgresoDelLogro (20);
					} else {
						progreso = StartGame.leeProgresoDelLogro (21);
					}
					progreso ++;
					if (progreso < 50) {
						if (StartGame.MiniBikers) {
							StartGame.guardaProgresoDelLogro(20, progreso);
						} else {
							StartGame.guardaProgresoDelLogro(21, progreso);
						}
					} else if (progreso == 50) {
						if (StartGame.MiniBikers) {
							StartGame.guardaProgresoDelLogro(20, progreso);
						} else {
							StartGame.guardaProgresoDelLogro(21, progreso);
						}
					}
				}
			} else {
				Apisonadora ();
				//Si soy el player:::
				if (mainObject.name == IRDSStatistics.GetCurrentCar().gameObject.name) {
					int progreso = 0;
					if (StartGame.MiniBikers) {
						progreso = StartGame.leeProgresoDelLogro (20);
					} else {
						progreso = StartGame.leeProgresoDelLogro (21);
					}
					progreso ++;
					if (progreso < 50) {
						if (StartGame.MiniBikers) {
							StartGame.guardaProgresoDelLogro(20, progreso);
						} else {
							StartGame.guardaProgresoDelLogro(21, progreso);
						}
					} else if (progreso == 50) {
						if (StartGame.MiniBikers) {
							StartGame.guardaProgresoDelLogro(20, progreso);
						} else {
							StartGame.guardaProgresoDelLogro(21, progreso);
						}
					}
				}
			}
			break;
		}
		// Cleared last so pickups become possible again only after the effect has started.
		powUp = false;
	}

	public void changeCam(){
		
		// Enables exactly one of the four cameras for the saved view and moves it to
		// CamaraWOw.campos (the helmet view is not moved). The helmet mesh is hidden only in
		// helmet view. The helmet camera pitch is reset to 14 degrees except in helmet view with
		// control scheme 1.
		switch (GameManager.camaraGuardada)
			  {
				case 0:  //MarioKart
					camaraCasco.transform.localRotation = Quaternion.Euler(14,0,0);
					camaraMario.enabled = true;
					camaraClasica.enabled = false;
					camaraMario.transform.position = CamaraWOw.campos;
					camaraCasco.enabled = false;
					Casco.renderer.enabled = true;
					camaraExt.enabled = false;
					break;
				case 1:  //Clasico - Streem 
					camaraCasco.transform.localRotation = Quaternion.Euler(14,0,0);
					camaraMario.enabled = false;
					camaraClasica.enabled = true;
					camaraClasica.transform.position = CamaraWOw.campos;
					camaraCasco.enabled = false;
					Casco.renderer.enabled = true;
					camaraExt.enabled = false;
					break;
				case 2:  //Externa
					camaraMario.enabled = false;
					camaraClasica.enabled = false;
					camaraCasco.enabled = false;
					Casco.renderer.enabled = true;
					camaraExt.enabled = true;
					camaraExt.transform.position = CamaraWOw.campos;
					camaraCasco.transform.localRotation = Quaternion.Euler(14,0,0);
					break;
				case 3:  //Casco
					if(GameManager.controlGuardado != 1)
					{
						camaraCasco.transform.localRotation = Quaternion.Euler(14,0,0);
					}
					camaraMario.enabled = false;
					camaraClasica.enabled = false;
					camaraExt.enabled = false;
					Casco.renderer.enabled = false;
					camaraCasco.enabled = true;
					break;
			 }
	}

	// ---------------------------------------- APISONADORA---------------------------------------- // 
	private void Apisonadora() {
		// The roller acts as a turbo plus a visible roller object. It scales top speed and motor
		// peak from the base values, so it never compounds with an earlier boost.
		usandoApisonadora = true;
		PowerUp_Activado = true;
		if(GameManager.Sonido_Status)
		{
			if (!StartGame.MiniBikers) {
				carSoundSource.PlayOneShot (raceMan.powerUpsSounds [6]);
			} else {
				carSoundSource.PlayOneShot (raceMan.powerUpsSounds_MB [6]);
			}
		}
		// DestroyImmediate removes a leftover roller from an earlier use before a new one is
		// created.
		if (Api != null) {
			DestroyImmediate (Api);
		}
		if (GameManager.camaraGuardada == 3) {
			Api = Instantiate (ApisonadoraPrefTrans, Lanzador.transform.position, Lanzador.transform.rotation) as GameObject;
			// The spawned roller is told who launched it through SendMessage, which needs a
			// "lanzadoPor" receiver on the prefab.
			Api.SendMessage("lanzadoPor", mainObject.name);
		} else {
			Api = Instantiate (ApisonadoraPref, Lanzador.transform.position, Lanzador.transform.rotation) as GameObject;
			Api.SendMessage("lanzadoPor", mainObject.name);
		}
	    
		// Parented to the launcher at a fixed local offset and tilt, so it moves with the car
		// until offApisonadora destroys it.
		Api.transform.parent = Lanzador.transform;
		Api.transform.localPosition = new Vector3(0,-0.42f,-4.2f);
		Api.transform.localEulerAngles = new Vector3(56f, 0, 0);
		Api.animation.Play();
		//Corutina de timer para activar la velocidad durante el tiempo
		control.maxSpeed = miVelocidadMaxima*apisonadoraMultiplicador_Power;
		control.motorPerformancePeak = PrfPeak*apisonadoraMultiplicador_Power;
		turboPart.SetActive(true);
		ApiCorutina = ApisonadoraTimer(apisonadoraMultiplicador_Time);
		StartCoroutine(ApiCorutina);
	}

	// ---------------------------------------- ELÉCTRICIDAD---------------------------------------- // 
	private void Electricidad() {
		// Electricity lasts a fixed 10 s regardless of level. While active, collisions with
		// layer-31 cars burn them instead of throwing this rider.
		usandoElectricidad = true;
		PowerUp_Activado = true;
		if(GameManager.Sonido_Status)
		{
			if (!StartGame.MiniBikers) {
				carSoundSource.PlayOneShot (raceMan.powerUpsSounds [6]);
			} else {
				carSoundSource.PlayOneShot (raceMan.powerUpsSounds_MB [6]);
			}
		}

		electricidad.SetActive(true);
		ElecCoroutina = ElectricidadTimer(10.0f);
		StartCoroutine(ElecCoroutina);
	}

	//---------------------------------------- BOOMERANG---------------------------------------- // 

	private void Boomer() {
		// The boomerang is spawned at the "PowerUp/Lanzador" child and flagged by whether
		// mainObject is tagged "Player".
		PowerUp_Activado = true;

		GameObject bom = Instantiate (Boomerang, transform.Find ("PowerUp/Lanzador").transform.position, transform.Find ("PowerUp/Lanzador").transform.rotation) as GameObject;
		if (mainObject.tag == "Player")
		{
			bom.transform.Find ("Boomerang").GetComponent<RotaBoomerang>().lanzadoPorPlayer = true;
		}else{
			bom.transform.Find ("Boomerang").GetComponent<RotaBoomerang>().lanzadoPorPlayer = false;
		}

		if(GameManager.Sonido_Status)
		{
			if (!StartGame.MiniBikers) {
				carSoundSource.PlayOneShot (raceMan.powerUpsSounds [5]);
			} else {
				carSoundSource.PlayOneShot (raceMan.powerUpsSounds_MB [5]);
			}
		}

		// Lifetime is BooTm × 0.3: level 1 gives 0.3 s and the default level gives 8 × 0.3 = 2.4
		// s.
		Destroy(bom, BooTm *0.3f );
		// Target is the car one place ahead of the player's car, or null when the player leads.
		bom.GetComponent<Boomerang>().Target = Dame_Mi_pos();
		if(!StartGame.MiniBikers)
		{
			// Launch speed adds the car's current speed: at level 4 (BooVel 20) and speed 30,
			// vel_pos is 20 + 30 + 10 = 60.
			bom.GetComponent<Boomerang>().vel_pos = BooVel + gameObject.rigidbody.velocity.magnitude + 10;
		}else{
			bom.GetComponent<Boomerang>().vel_pos = BooVel + gameObject.rigidbody.velocity.magnitude + 10;
		}
		bom.GetComponent<Boomerang>().vel_rot = BooRot;
		PowerUp_Activado = false;
	}

	/// <summary>
	/// Finds the driver whose racePosition is one less than the player's car. If several match, the
	/// last one found in the list wins; position 1 returns null.
	/// </summary>
	private GameObject Dame_Mi_pos()
	{

		GameObject adversario = null;
		int miPosicion = IRDSStatistics.GetCurrentCar().racePosition;
		if (miPosicion > 1) {
			foreach(IRDSCarControllerAI item in statistics.GetAllDrivers()) 
			{
				if(item.racePosition == miPosicion - 1 )
				{
					adversario = item.gameObject;
				}
			}
		}
		return adversario;
	}

	//METODO PARA USAR EN LAS CAMARAS CUANDO ESTAMOS CONTROLADOS POR LA IA SOBRE NO SALTEN
	private Transform DameInfoDeLaCamaraActiva()
	{
		// Returns the transform of the camera for the saved view, or null for values outside 0 to
		// 3; Accidente relies on it for the crash camera start pose.
		if (GameManager.camaraGuardada == 0) {
			return camaraMario.transform;
		} else if (GameManager.camaraGuardada == 1) {
			return camaraClasica.transform;
		} else if (GameManager.camaraGuardada == 2) {
			return camaraExt.transform;
		} else if (GameManager.camaraGuardada == 3) {
			return camaraCasco.transform;
		}

		return null;
	}
	//metodo para los coches sin camaras IA ON/OFF
	private void AccionCamaras(bool estado)
	{
		// true enables only the saved view's camera and false disables all four. Used to hand the
		// view to the temporary crash camera and back.
		if (estado) {
			if (GameManager.camaraGuardada == 0) {
				camaraMario.enabled = true;
				camaraClasica.enabled = false;
				camaraCasco.enabled = false;
				camaraExt.enabled = false;
			} else if (GameManager.camaraGuardada == 1) {
				camaraMario.enabled = false;
				camaraClasica.enabled = true;
				camaraCasco.enabled = false;
				camaraExt.enabled = false;
			} else if (GameManager.camaraGuardada == 2) {
				camaraMario.enabled = false;
				camaraClasica.enabled = false;
				camaraCasco.enabled = false;
				camaraExt.enabled = true;
			} else if (GameManager.camaraGuardada == 3) {
				camaraMario.enabled = false;
				camaraClasica.enabled = false;
				camaraCasco.enabled = true;
				camaraExt.enabled = false;
			}
		} else {
			camaraMario.enabled = false;
			camaraClasica.enabled = false;
			camaraCasco.enabled = false;
			camaraExt.enabled = false;
		}

	}

	/// <summary>
	/// Bike crash. It stops every power-up, zeroes motor peak, hides the bike and rider and makes
	/// the parts shielded. It then spawns a ragdoll copy launched with the pre-impact velocity;
	/// EstoyAccidentado restores everything after 3 s.
	/// </summary>
	private void Accidente(Vector3 velocidad, bool agua) {
		if(GameManager.Sonido_Status)
		{
			carRecibirPowerUp.PlayOneShot (reciboBoomerang);
		}
		PararTodosLosPowersUps();
		motoResInstanciada = true;
		GameObject motoRes = null;

		control.motorPerformancePeak = 0;

		// On land the bike stops dead; in water it keeps moving.
		if (!estoyEnAgua) {
			gameObject.rigidbody.velocity = Vector3.zero;
		}

		//Usamos Shield
		usandoSafety = true;
		PowerUp_Activado = true;
		carBody2.layer = 8;
		PilotoMoto.layer = 8;
		aleronFr.layer = 8;
		carBody0.layer = 8;
		gameObject.layer = 8;

		CosMoto.gameObject.SetActive(false);
		if (SombraMoto != null) {
			SombraMoto.gameObject.SetActive (false);
		}
		PilotoMoto.gameObject.GetComponent<SkinnedMeshRenderer> ().enabled = false;

		blobCoche.SetActive(false);

			// The ragdoll copy gets the pre-impact velocity, its pelvis twice that, and a tumble
			// torque about the bike's right axis.
			motoRes = (GameObject)Instantiate(motoRespawn, CosMoto.transform.position, CosMoto.transform.rotation);
		motoRes.transform.Find("MINIBIKER_RAGDOLL/+Pelvis").rigidbody.velocity = velocidad*2;
		motoRes.rigidbody.velocity = velocidad;
		motoRes.rigidbody.AddTorque(transform.right * 200);

		// Copies the three body material textures so the wreck matches this bike's livery.
		motoRes.renderer.materials[0].mainTexture = CosMoto.renderer.materials[0].mainTexture; //Nos llevamos la textura de main CosMoto hacia la motoRes
		motoRes.renderer.materials[1].mainTexture = CosMoto.renderer.materials[1].mainTexture; //Nos llevamos la textura de main CosMoto hacia la motoRes
		motoRes.renderer.materials[2].mainTexture = CosMoto.renderer.materials[2].mainTexture; //Nos llevamos la textura de main CosMoto hacia la motoRes
		// In water the ragdoll is removed and the swimming rider is kept and detached; on land the
		// swimmer is removed. The pilot material slots are copied in the order written, crosswise
		// on land.
		if (estoyEnAgua) {
			Destroy(motoRes.transform.Find("MINIBIKER_RAGDOLL").gameObject);
			motoRes.transform.Find("MINIBIKER_SWIM/SWIM/Pilot").renderer.materials[0].mainTexture = PilotoMoto.renderer.materials[0].mainTexture; //Nos llevamos la textura de main PilotoMoto hacia la motoRes
			motoRes.transform.Find("MINIBIKER_SWIM/SWIM/Pilot").renderer.materials[1].mainTexture = PilotoMoto.renderer.materials[1].mainTexture; //Nos llevamos la textura de main PilotoMoto hacia la motoRes
			motoRes.transform.Find("MINIBIKER_SWIM").rigidbody.velocity = velocidad;
			motoRes.transform.Find("MINIBIKER_SWIM").parent = null;
		} else {
			Destroy(motoRes.transform.Find("MINIBIKER_SWIM").gameObject);
			motoRes.transform.Find("MINIBIKER_RAGDOLL/Pilot").renderer.materials[0].mainTexture = PilotoMoto.renderer.materials[1].mainTexture; //Nos llevamos la textura de main PilotoMoto hacia la motoRes
			motoRes.transform.Find("MINIBIKER_RAGDOLL/Pilot").renderer.materials[1].mainTexture = PilotoMoto.renderer.materials[0].mainTexture; //Nos llevamos la textura de main PilotoMoto hacia la motoRes
			motoRes.transform.Find("MINIBIKER_RAGDOLL/+Pelvis/+Spine1/+Spine2/+Ribcage/+Neck/+Head/CABEZA").renderer.material.mainTexture = PilotoMoto.renderer.materials[0].mainTexture; //Nos llevamos la textura de main PilotoMoto hacia la motoRes
		}
		// The wreck lives 3 s, matching the wait in EstoyAccidentado.
		Destroy (motoRes, 3);

		// For the player, a temporary camera starts at the active view's pose and follows the
		// wreck for 3 s while the normal cameras are off.
		if(transform.tag == "Player"){
			GameObject cam = new GameObject("Camera");
			cam.AddComponent<Camera>();
			cam.AddComponent<SmoothLookAt>();
			cam.transform.position = DameInfoDeLaCamaraActiva().position;
			cam.transform.rotation = DameInfoDeLaCamaraActiva().rotation;

			cam.GetComponent<SmoothLookAt>().target = motoRes.transform;

			Destroy(cam, 3);
			AccionCamaras (false);

		}
		StartCoroutine(EstoyAccidentado());
	}

	/// <summary>
	/// Ends a crash after 3 s: it clears enCollisionEnter so motor peak returns, restores the
	/// player's camera and the hidden meshes, clears motoResInstanciada and uses FlipCar to put the
	/// bike back upright.
	/// </summary>
	IEnumerator EstoyAccidentado() {
		yield return new WaitForSeconds (3.0f);

		enCollisionEnter = false;

		if (transform.tag == "Player"){
			AccionCamaras(true);
		}

		CosMoto.gameObject.SetActive(true);
		if (SombraMoto != null) {
			SombraMoto.gameObject.SetActive (true);
		}
		PilotoMoto.gameObject.GetComponent<SkinnedMeshRenderer>().enabled = true;

		blobCoche.SetActive(true);
		motoResInstanciada = false;
		controlAI.FlipCar ();
	}

	private void ActivarCaerDeLaMoto() {
		// Sets the crash flag before calling Accidente, so Update's zero-peak branch and every
		// crash check see it at once. Both branches pass the same velocity.
		enCollisionEnter = true;
		if (estoyEnAgua) {
			Accidente(velocidadAntesDeColisionar, true);
		} else {
			Accidente(velocidadAntesDeColisionar, false);
		}
	}

	//---------------------------------------------------------------------------//
	// COLLISION ENTER
	//---------------------------------------------------------------------------//
	private void OnCollisionEnter(Collision other){
		// Bike crash rule: the squared velocity change must exceed 5. Before (10,0,0) and after
		// (7,0,0) gives 9, so the rider falls. Contacts with untagged, "piano" or layer-8 objects
		// are ignored, and a car on layer 31 causes a crash only when neither electricity nor the
		// roller is active.
		if(StartGame.MiniBikers) {
			if (IRDSStatistics.GetCurrentCar () != null) {
				Vector3 difVel = velocidadAntesDeColisionar - rigidbody.velocity;
				if(difVel.sqrMagnitude > 5){
					if (!motoResInstanciada) {
						if (!enCollisionEnter && other.transform.tag != "Untagged" && other.transform.tag != "piano" && other.gameObject.layer != 8) {
							if (other.gameObject.layer == 31) {
								if (!usandoElectricidad && !usandoApisonadora) {
									enCollisionEnter = true;
									Accidente(velocidadAntesDeColisionar, false);
								}
							} else {
								enCollisionEnter = true;
								Accidente(velocidadAntesDeColisionar, false);
							}
						}
					}
				}
			}
		}

		if (IRDSStatistics.GetCurrentCar () != null) {
			// Touching "scenario" on the level named here clears the raceMan.logroPerfeccion
			// achievement flag.
			if(Application.loadedLevelName == "06_Monaco_MD" && other.transform.tag == "scenario" )
			{
				raceMan.logroPerfeccion = false;
			}

			// An electrified bike burns any car it touches, resetting that car's burn timer so the
			// effect restarts.
			if(other.gameObject.layer == 31)
			{
				if(usandoElectricidad && other.transform.GetComponent<carComponent>())
				{
					other.transform.GetComponent<carComponent>().Estoy_chamuscado = true;
					other.transform.GetComponent<carComponent>().Tm_chamuscado = 0;
				}
			}
			if(mainObject.name == IRDSStatistics.GetCurrentCar().gameObject.name ){
				// For the two car prefabs named here, each distinct opponent the player hits is
				// added to raceMan.oponentesGolpeados, and hitting all of them sets
				// raceMan.logroMalaFama. The loop repeats the same check, so at most one name is
				// added per collision.
				if(mainObject.name == "P_MAGNUSSEN(Clone)" || mainObject.name == "P_PALMER(Clone)" ){
					if(other.gameObject.layer == 31)
					{
						for(int i = 0; i < raceMan.oponentes; i++)
						{
							if(raceMan.oponentesGolpeados.Contains(other.gameObject.name) == false)
							{
								raceMan.oponentesGolpeados.Add(other.gameObject.name);
								if(raceMan.oponentes - raceMan.oponentesGolpeados.Count <= 0)
								{
									raceMan.logroMalaFama = true;
								}
							}

						}
					}
				}
			}



			// The quadrant logic below reads contacts[0], so contactless collisions stop here.
			if (other.contacts.Length == 0) {
				return;
			}

			if (mainObject.name != IRDSStatistics.GetCurrentCar().gameObject.name) {
				
				// For an AI car hitting another car, the contact is measured in the other car's
				// local space: z < 0 means this car struck it from behind with its front wing, and
				// z > 0 means it was struck on the rear. A left or right side also starts a
				// one-second steer-away in desviate.
				if (other.gameObject.layer == 31 || other.gameObject.layer == 11 || other.gameObject.layer == 17) {
					ContactPoint contact = other.contacts [0];
					Vector3 puntoLocal = other.transform.InverseTransformPoint (contact.point);
						if (puntoLocal.x < 0 && puntoLocal.z < 0) {
						StartCoroutine(desviate(false, false));
						if (!StartGame.MiniBikers) {
							// A wing takes damage only when it is not shielded (layer 8) and the
							// car is not immune; the hit count is raised after the coroutine
							// starts.
							if (aleronFr.gameObject.layer != 8 && !irrompible) {
								StartCoroutine (OnImpulseFr ());
								hitsFr++;
							}
						}

					} else if (puntoLocal.x > 0 && puntoLocal.z < 0) {
						StartCoroutine(desviate(true, false));
						if (!StartGame.MiniBikers) {
							if (aleronFr.gameObject.layer != 8 && !irrompible) {
								StartCoroutine (OnImpulseFr ());
								hitsFr++;
							}
						}
					} else if (puntoLocal.x < 0 && puntoLocal.z > 0) {
						StartCoroutine(desviate(false, true));
						if (!StartGame.MiniBikers) {
							if (aleronTr.gameObject.layer != 8 && !irrompible) {
								StartCoroutine (OnImpulseTr ());
								hitsTr++;
							}
						}
					} else if (puntoLocal.x > 0 && puntoLocal.z > 0) {
						StartCoroutine(desviate(true, true));
						if (!StartGame.MiniBikers) {
							if (aleronTr.gameObject.layer != 8 && !irrompible) {
								StartCoroutine (OnImpulseTr ());
								hitsTr++;
							}
						}
					}
					return;
				}	
			} else 
			{
				// The player's car uses the same quadrant rules but gets no automatic steer-away.
				if (other.gameObject.layer == 31 || other.gameObject.layer == 11 || other.gameObject.layer == 17) {
					ContactPoint contact = other.contacts [0];
					Vector3 puntoLocal = other.transform.InverseTransformPoint (contact.point);
					if (puntoLocal.x < 0 && puntoLocal.z < 0) {
						if (!StartGame.MiniBikers) {
							if (aleronFr.gameObject.layer != 8 && !irrompible) {
								StartCoroutine (OnImpulseFr ());
								hitsFr++;
							}
						}
					} else if (puntoLocal.x > 0 && puntoLocal.z < 0) {
						if (!StartGame.MiniBikers) {
							if (aleronFr.gameObject.layer != 8 && !irrompible) {
								StartCoroutine (OnImpulseFr ());
								hitsFr++;
							}
						}
					} else if (puntoLocal.x < 0 && puntoLocal.z > 0) {
						if (!StartGame.MiniBikers) {
							if (aleronTr.gameObject.layer != 8 && !irrompible) {
								StartCoroutine (OnImpulseTr ());
								hitsTr++;
							}
						}
					} else if (puntoLocal.x > 0 && puntoLocal.z > 0) {
						if (!StartGame.MiniBikers) {
							if (aleronTr.gameObject.layer != 8 && !irrompible) {
								StartCoroutine (OnImpulseTr ());
								hitsTr++;
							}
						}
					}
					return;
				}
			}
			// Scenery hits use this car's own local space instead: z < 0 means the rear of the car
			// touched and hits the rear wing, and z > 0 hits the front wing. Car-layer collisions
			// returned above, so only other objects reach here.
			if(other.gameObject.tag == "scenario")
			{
				ContactPoint contact = other.contacts [0];
				Vector3 puntoLocal = gameObject.transform.InverseTransformPoint (contact.point);
				if (puntoLocal.x < 0 && puntoLocal.z < 0) {
					if (!StartGame.MiniBikers) {
						if (aleronTr.gameObject.layer != 8 && !irrompible) {
							StartCoroutine (OnImpulseTr ());
							hitsTr++;
						}
					}
				} else if (puntoLocal.x > 0 && puntoLocal.z < 0) {
					if (!StartGame.MiniBikers) {
						if (aleronTr.gameObject.layer != 8 && !irrompible) {
							StartCoroutine (OnImpulseTr ());
							hitsTr++;
						}
					}
				} else if (puntoLocal.x < 0 && puntoLocal.z > 0) {
					if (!StartGame.MiniBikers) {
						if (aleronFr.gameObject.layer != 8 && !irrompible) {
							StartCoroutine (OnImpulseFr ());
							hitsFr++;
						}
					}
				} else if (puntoLocal.x > 0 && puntoLocal.z > 0) {
					if (!StartGame.MiniBikers) {
						if (aleronFr.gameObject.layer != 8 && !irrompible) {
							StartCoroutine (OnImpulseFr ());
							hitsFr++;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Compares velocity now with velocity three frames later. The hit count already includes this
	/// hit by then, so the first hit detaches the front wing only if speed dropped by more than 2,
	/// and any second hit always detaches it.
	/// </summary>
	private IEnumerator OnImpulseFr()
	{
		Vector3 initialVelocity = transform.rigidbody.velocity;
		
		yield return null;
		yield return null;
		yield return null;
		
		Vector3 newVelocity = transform.rigidbody.velocity;
		Vector3 result = initialVelocity - newVelocity;
		
		if (result.magnitude > 2 || hitsFr > 1) {
			desacoplaAleronFr ();
		}
	}
	
	private IEnumerator OnImpulseTr()
	{
		// Each rear hit twists the wing immediately. Detachment needs a velocity drop above 15 or
		// more than 6 hits, that is the seventh hit.
		tuerceAleronTr();
		Vector3 initialVelocity = transform.rigidbody.velocity;
		
		yield return null;
		yield return null;
		yield return null;
		
		Vector3 newVelocity = transform.rigidbody.velocity;
		Vector3 result = initialVelocity - newVelocity;

		if (result.magnitude > 15 || hitsTr > 6) {
			desacoplaAleronTr ();
		}
	}

	/// <summary>
	/// Detaching the front wing hides the real wing, swaps to the wingless collider body and spawns
	/// a free copy. The copy gets a collider, a rigidbody and a timed destroy, and sits on layer 0
	/// so it behaves as ordinary scenery. The activeSelf check makes repeat calls do nothing.
	/// </summary>
	private void desacoplaAleronFr(){
		if (aleronFr.activeSelf) {
			tengoAleronFr = false;
			aleronInstanciaFr = (GameObject)Instantiate (aleronFr, aleronFr.transform.position, aleronFr.transform.rotation);
			aleronFr.SetActive (false);
			bodyConAleron.SetActive (false);
			bodySinAleron.SetActive (true);
			aleronInstanciaFr.gameObject.AddComponent<DestroyThisTimed> ();
			aleronInstanciaFr.AddComponent<BoxCollider> ();
			aleronInstanciaFr.gameObject.AddComponent<Rigidbody> ();
			aleronInstanciaFr.transform.parent = null;
			aleronInstanciaFr.layer = 0; //El aleron es IGNORE RAYCAST - Al caerse, le ponemos en default (ground)
		}
	}

	/// <summary>
	/// Same as the front detach but without a collider swap, since the rear wing has no separate
	/// body variant.
	/// </summary>
	private void desacoplaAleronTr(){
		if (aleronTr.activeSelf) {
			tengoAleronTR = false;
			aleronInstanciaTr = (GameObject)Instantiate (aleronTr, aleronTr.transform.position, aleronTr.transform.rotation);
			aleronTr.SetActive (false);
			aleronInstanciaTr.gameObject.AddComponent<DestroyThisTimed> ();
			aleronInstanciaTr.AddComponent<BoxCollider>();
			aleronInstanciaTr.gameObject.AddComponent<Rigidbody>();
			aleronInstanciaTr.transform.parent = null; 
			aleronInstanciaTr.layer = 0; //El aleron es IGNORE RAYCAST - Al caerse, le ponemos en default (ground)
		}
	}

	private void tuerceAleronTr(){
		//Rotamos aleron trasero - X 4 a 10 - Z 7 a 16
		float angZ = 7 + (UnityEngine.Random.Range(0, 10) * UnityEngine.Random.Range(-1, 1));
		float angX = 4 + (UnityEngine.Random.Range(0, 6) * UnityEngine.Random.Range(-1, 1));
		aleronTr.transform.localRotation = Quaternion.Euler (new Vector3 (angX, aleronTr.transform.localEulerAngles.y, angZ));
	}

	private IEnumerator timerAleronFR()
	{
		// Two-second delays that move a detached wing copy to layer 31, the vehicle layer.
		yield return new WaitForSeconds(2.0f);
		OffAleronFR();
	}

	private IEnumerator timerAleronTR()
	{
		yield return new WaitForSeconds(2.0f);
		OffAleronTR();
	}

	void OffAleronFR(){
		aleronInstanciaFr.layer = 31;
	}

	void OffAleronTR(){
		aleronInstanciaTr.layer = 31;
	}


	//---------------------------------------------------------------------------//
	// COLLISION STAY
	//---------------------------------------------------------------------------//
	private void OnCollisionStay(Collision other)
	{
		// AI cars only, identified by comparing their name with the current car name plus
		// "(Clone)". While touching a layer-31 car behind its left or right side, steering is
		// nudged by -0.1 or 0.1 and controlInpEddys is told a deviation is in progress.
		if(IRDSStatistics.GetCurrentCar() != null 
		   && other.contacts != null
		   && other.contacts.Length > 0
		   && gameObject.name != IRDSStatistics.GetCurrentCar().GetCarName() + "(Clone)"
		   && other.gameObject.layer == 31){
			ContactPoint contact = other.contacts[0];
			Vector3 puntoLocal = other.transform.InverseTransformPoint(contact.point);
				if(puntoLocal.x < 0  && puntoLocal.z  < 0)
				{
					controlInpEddys.estoyDesviandome = true;
					control.steerInput = -0.1f;
				}else if(puntoLocal.x > 0 && puntoLocal.z < 0)
				{
					controlInpEddys.estoyDesviandome = true;
					control.steerInput = 0.1f;
				}
		}
	}

	private void OnCollisionExit(Collision other)
	{
		// Any collision ending clears rigidbody constraints and the deviation flag, even if
		// another contact is still going on.
		transform.rigidbody.constraints = RigidbodyConstraints.None;
		controlInpEddys.estoyDesviandome = false;
	}
	//---------------------------------------------------------------------------//
	// DESVIATE FROM WALLS
	//---------------------------------------------------------------------------//

	private IEnumerator desviate(bool horizontal, bool longitudinal)
	{
		// Bike mode does nothing but wait. In car mode a right or left hit raises the deviation
		// flags for one second. Other combinations set nothing, yet still clear the shared
		// deviation flag after the second.
		if (StartGame.MiniBikers) {
			yield return new WaitForSeconds(0.01f);
		} else { 
			if (horizontal == true && longitudinal == true) {
				
			} else if (horizontal == true && longitudinal == false) {
				controlInpEddys.estoyDesviandome = true; 
				desvioDerecha = true;
			} else if (horizontal == false && longitudinal == false) 
			{
				controlInpEddys.estoyDesviandome = true;
				desvioIzquierda = true;
			}
			yield return new WaitForSeconds (1f);
			desvioDerecha = false;
			desvioIzquierda = false;
			controlInpEddys.estoyDesviandome = false;
		}
	}

	//---------------------------------------------------------------------------//
	// ICE HIT
	//---------------------------------------------------------------------------//

	public void iceHit()
	{
		// An ice hit zeroes all friction and pushes the car with a world-forward force of 40000.
		// iceTimer restores friction after GameManager.tiempoHieloMax seconds.
		if(GameManager.Sonido_Status)
		{
			carRecibirPowerUp.PlayOneShot(reciboHielo);
		}

		control.ForwardWheelFriction.grip = 0;
		control.SidewaysWheelFriction.grip = 0;
		control.ForwardWheelFriction.drift = 0;
		control.SidewaysWheelFriction.drift = 0;
		gameObject.rigidbody.AddForce(Vector3.forward * 40000);
		if(!soyIA) CarMain.recibiendoPowUp = true;
		StartCoroutine(iceTimer());
	}

	//---------------------------------------------------------------------------//
	// TIRE HIT
	//---------------------------------------------------------------------------//

	public void tireHit()
	{
		// A tyre hit gives a sideways impulse whose sign comes from Random.Range(-1,1) (0 pushes
		// along +X, -1 along -X). It then sets hitByTire so FixedUpdate spins the car until
		// tireTimer clears it 1.5 s later.
		if(GameManager.Sonido_Status)
		{
			carRecibirPowerUp.PlayOneShot(reciboNeumatico);
		}

		int dir = UnityEngine.Random.Range(-1,1);
		if(dir >= 0)
		{
			gameObject.rigidbody.AddForce(Vector3.right * 1000, ForceMode.Impulse);
		}else{
			gameObject.rigidbody.AddForce(Vector3.right * -1000, ForceMode.Impulse);
		}
		hitByTire = true;
		if(!soyIA) CarMain.recibiendoPowUp = true;
		StartCoroutine(tireTimer());
	}
		//---------------------------------------------------------------------------//
		// TURBO
		//---------------------------------------------------------------------------//

		public void Turbo () 
	{	
		// Boost is computed from the base values, so a repeated turbo does not compound: at level
		// 1 a top speed of 100 becomes 118 for 3 s, and offTurbo sets it back to 100.
		usandoTurbo = true;
		PowerUp_Activado = true;
		if(GameManager.Sonido_Status)
		{
			if (!StartGame.MiniBikers) {
				carSoundSource.PlayOneShot (raceMan.powerUpsSounds [0]);
			} else {
				carSoundSource.PlayOneShot (raceMan.powerUpsSounds_MB [0]);
			}
		}

		control.maxSpeed = miVelocidadMaxima*turboMultiplicador_Power;
		control.motorPerformancePeak = PrfPeak*turboMultiplicador_Power;
		turboPart.SetActive(true);
		TurboCorutina = turboTimer(turboMultiplicador_Time);
		StartCoroutine(TurboCorutina);
	}

	//---------------------------------------------------------------------------//
	// SAFETY
	//---------------------------------------------------------------------------//

	public void Shield () 
	{
		// Moves the body, wing and, in bike mode, wheel objects to layer 8. Collision code skips
		// wing damage and crashes on that layer, and offShield returns them to 31.
		usandoSafety = true;
		PowerUp_Activado = true;
		//Suena Shield
		if(GameManager.Sonido_Status)
		{
			if (!StartGame.MiniBikers) {
				carSoundSource.PlayOneShot (raceMan.powerUpsSounds [1]);
			} else {
				carSoundSource.PlayOneShot (raceMan.powerUpsSounds_MB [1]);
			}
		}

		if (StartGame.MiniBikers) {
			carBody2.layer = 8;
			PilotoMoto.layer = 8;
			aleronFr.layer = 8;
			control.WheelFL.gameObject.layer = 8;
			control.WheelFR.gameObject.layer = 8;
			control.WheelRL.gameObject.layer = 8;
			control.WheelRR.gameObject.layer = 8;
		}
		carBody0.layer = 8;
		if(!StartGame.MiniBikers)
		{
			carBody1.layer = 8;
		}
		gameObject.layer = 8;
		if(!StartGame.MiniBikers)
		{
			aleronFr.gameObject.layer = 8;
			aleronTr.gameObject.layer = 8;
		}

		shieldPref.gameObject.GetComponent<Animator>().SetBool("hasShield",true);

		//Se activa corutina de timer
		if (StartGame.MiniBikers) {
			// Bike shields last 60% as long: level 1 gives 8 × 0.6 = 4.8 s.
			ShieldCorutina = shieldTimer((safetyMultiplicador_Time * 0.6f));
		} else {
			ShieldCorutina = shieldTimer(safetyMultiplicador_Time);
		}
		StartCoroutine(ShieldCorutina);
	}

	//---------------------------------------------------------------------------//
	// OIL
	//---------------------------------------------------------------------------//

	public void Oil () 
	{
		// Drops an oil puddle at aceiteInstancia and sends it the level size and lifetime; both
		// SendMessage calls need receivers on the prefab.
		PowerUp_Activado = true;
		//Suena Aceite
		if(GameManager.Sonido_Status)
		{
			if (!StartGame.MiniBikers) {
				carSoundSource.PlayOneShot (raceMan.powerUpsSounds [2]);
			} else {
				carSoundSource.PlayOneShot (raceMan.powerUpsSounds_MB [2]);
			}
		}

		GameObject aceite = (GameObject)Instantiate(aceitePref, aceiteInstancia.position, aceiteInstancia.rotation);
		aceite.SendMessage("nivelAceite_Size", aceiteMultiplicador_Size);
		aceite.SendMessage("nivelAceite_Time", aceiteMultiplicador_Time);

		PowerUp_Activado = false;
	}

	public void Mantequilla() {
		// The butter puddle uses the oil level values. Its lifetime is cut to 60% in bike mode, so
		// level 1 gives 15 × 0.6 = 9.
		PowerUp_Activado = true;

		if (GameManager.Sonido_Status) {
			if (!StartGame.MiniBikers) {
				carSoundSource.PlayOneShot (raceMan.powerUpsSounds [2]);
			} else {
				carSoundSource.PlayOneShot (raceMan.powerUpsSounds_MB [2]);
			}
		}

		GameObject aceite = (GameObject)Instantiate(mantequilla, aceiteInstancia.position, aceiteInstancia.rotation);
		aceite.SendMessage("nivelAceite_Size", aceiteMultiplicador_Size);
		if (StartGame.MiniBikers) {
			aceite.SendMessage("nivelAceite_Time", (aceiteMultiplicador_Time * 0.6f));
		} else {
			aceite.SendMessage("nivelAceite_Time", aceiteMultiplicador_Time);
		}
	}
	
	//---------------------------------------------------------------------------//
	// ICE
	//---------------------------------------------------------------------------//
	IEnumerator Bala() {
		// Bike ice: shots leave one at a time, 0.2 s apart, each aimed within ±10 degrees of the
		// bike's heading after the first. Level 5 (3 cubes) spreads them over 0.4 s. Every cube
		// then gets the thrower's name and the current revenge target and is destroyed after 3 s.
		float delay = 0.2f;
		PowerUp_Activado = true;

		//Suena Bala
		if(GameManager.Sonido_Status)
		{
			if (!StartGame.MiniBikers) {
				carSoundSource.PlayOneShot (raceMan.powerUpsSounds [3]);
			} else {
				carSoundSource.PlayOneShot (raceMan.powerUpsSounds_MB [3]);
			}
		}
		GameObject Cubito_0 = null, Cubito_1 = null, Cubito_2 = null, Cubito_3 = null, Cubito_4 = null, Cubito_5 = null, Cubito_6 = null;
		Vector2 anguloDisparo = new Vector2(-10, 10);
			switch (hieloMultiplicador_Number) {
			case 1:
				Cubito_0 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x, mainObject.transform.rotation.eulerAngles.y, mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				break;
			case 2:
				Cubito_0 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1, mainObject.transform.rotation.eulerAngles.y, mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				yield return new WaitForSeconds (delay);
				int dirLvl2 = UnityEngine.Random.Range (-1, 1);
				if (dirLvl2 <= 0) {
					Cubito_1 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (anguloDisparo.x, anguloDisparo.y), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				} else {
					Cubito_2 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (anguloDisparo.x, anguloDisparo.y), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				}
				break;
			case 3:
				Cubito_0 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1, mainObject.transform.rotation.eulerAngles.y, 0))) as GameObject;
				yield return new WaitForSeconds (delay);
				Cubito_1 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (anguloDisparo.x, anguloDisparo.y), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				yield return new WaitForSeconds (delay);
				Cubito_2 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (anguloDisparo.x, anguloDisparo.y), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				break;
			case 4:
				Cubito_0 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1, mainObject.transform.rotation.eulerAngles.y, 0))) as GameObject;
				yield return new WaitForSeconds (delay);
				Cubito_1 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (anguloDisparo.x, anguloDisparo.y), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				yield return new WaitForSeconds (delay);
				Cubito_2 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (anguloDisparo.x, anguloDisparo.y), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				yield return new WaitForSeconds (delay);
				int dirLvl4 = UnityEngine.Random.Range (-1, 1);
				if (dirLvl4 <= 0) {
					Cubito_3 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (anguloDisparo.x, anguloDisparo.y), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				} else {
					Cubito_4 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (anguloDisparo.x, anguloDisparo.y), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				}
				break;
			case 5:
				Cubito_0 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1, mainObject.transform.rotation.eulerAngles.y, 0))) as GameObject;
				yield return new WaitForSeconds (delay);
				Cubito_1 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (anguloDisparo.x, anguloDisparo.y), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				yield return new WaitForSeconds (delay);
				Cubito_2 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (anguloDisparo.x, anguloDisparo.y), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				yield return new WaitForSeconds (delay);
				Cubito_3 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (anguloDisparo.x, anguloDisparo.y), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				yield return new WaitForSeconds (delay);
				Cubito_4 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (anguloDisparo.x, anguloDisparo.y), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				break;
			case 6:
				Cubito_0 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1, mainObject.transform.rotation.eulerAngles.y, 0))) as GameObject;
				yield return new WaitForSeconds (delay);
				Cubito_1 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (anguloDisparo.x, anguloDisparo.y), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				yield return new WaitForSeconds (delay);
				Cubito_2 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (anguloDisparo.x, anguloDisparo.y), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				yield return new WaitForSeconds (delay);
				Cubito_3 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (anguloDisparo.x, anguloDisparo.y), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				yield return new WaitForSeconds (delay);
				Cubito_4 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (anguloDisparo.x, anguloDisparo.y), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				yield return new WaitForSeconds (delay);
				int dirLvl6 = UnityEngine.Random.Range (-1, 1);
				if (dirLvl6 <= 0) {
					Cubito_5 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (anguloDisparo.x, anguloDisparo.y), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				} else {
					Cubito_6 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (anguloDisparo.x, anguloDisparo.y), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				}
				break;
			case 7:
				Cubito_0 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1, mainObject.transform.rotation.eulerAngles.y, mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				yield return new WaitForSeconds (delay);
				Cubito_1 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (anguloDisparo.x, anguloDisparo.y), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				yield return new WaitForSeconds (delay);
				Cubito_2 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (anguloDisparo.x, anguloDisparo.y), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				yield return new WaitForSeconds (delay);
				Cubito_3 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (anguloDisparo.x, anguloDisparo.y), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				yield return new WaitForSeconds (delay);
				Cubito_4 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (anguloDisparo.x, anguloDisparo.y), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				yield return new WaitForSeconds (delay);
				Cubito_5 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (anguloDisparo.x, anguloDisparo.y), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				yield return new WaitForSeconds (delay);
				Cubito_6 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (anguloDisparo.x, anguloDisparo.y), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				break;
			}
			
			if(Cubito_0 != null){
				Cubito_0.SendMessage("heSidolanzadoPor", mainObject.name);
				Cubito_0.SendMessage("hayVenganzaHacia", venganzaHacia);
			}
			if(Cubito_1 != null){
				Cubito_1.SendMessage("heSidolanzadoPor", mainObject.name);
				Cubito_1.SendMessage("hayVenganzaHacia", venganzaHacia);
			}
			if(Cubito_2 != null){
				Cubito_2.SendMessage("heSidolanzadoPor", mainObject.name);
				Cubito_2.SendMessage("hayVenganzaHacia", venganzaHacia);
			}
			if(Cubito_3 != null){
				Cubito_3.SendMessage("heSidolanzadoPor", mainObject.name);
				Cubito_3.SendMessage("hayVenganzaHacia", venganzaHacia);
			}
			if(Cubito_4 != null){
				Cubito_4.SendMessage("heSidolanzadoPor", mainObject.name);
				Cubito_4.SendMessage("hayVenganzaHacia", venganzaHacia);
			}
			if(Cubito_5 != null){
				Cubito_5.SendMessage("heSidolanzadoPor", mainObject.name);
				Cubito_5.SendMessage("hayVenganzaHacia", venganzaHacia);
			}
			if(Cubito_6 != null){
				Cubito_6.SendMessage("heSidolanzadoPor", mainObject.name);
				Cubito_6.SendMessage("hayVenganzaHacia", venganzaHacia);
			}

			Destroy(Cubito_0, 3f);
			Destroy(Cubito_1, 3f);
			Destroy(Cubito_2, 3f);
			Destroy(Cubito_3, 3f);
			Destroy(Cubito_4, 3f);
			Destroy(Cubito_5, 3f);
			Destroy(Cubito_6, 3f);

			PowerUp_Activado = false;
	}


	public void Ice () 
	{
		// Car ice launches every cube in the same frame in fixed yaw bands: straight ahead, then
		// ±5–15, ±20–30 and ±35–45 degrees. Each gets a relative forward force of 1000. A car
		// waiting for repair aims 2 degrees higher.
		if (StartGame.MiniBikers) {
			StartCoroutine(Bala());
		} else {

			PowerUp_Activado = true;

			//Suena Hielo
			if (GameManager.Sonido_Status) {
				if (!StartGame.MiniBikers) {
					carSoundSource.PlayOneShot (raceMan.powerUpsSounds [3]);
				} else {
					carSoundSource.PlayOneShot (raceMan.powerUpsSounds_MB [3]);
				}
			}
			GameObject Cubito_0 = null, Cubito_1 = null, Cubito_2 = null, Cubito_3 = null, Cubito_4 = null, Cubito_5 = null, Cubito_6 = null;
			float elevacion = 0;
			if(necesitoReparacion == true)
			{
				elevacion = 2;
			}

			switch (hieloMultiplicador_Number) {
			case 1:
				Cubito_0 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x, mainObject.transform.rotation.eulerAngles.y, mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				Cubito_0.rigidbody.AddRelativeForce (Vector3.forward * 1000);
				break;
			case 2:
				Cubito_0 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1 + elevacion, mainObject.transform.rotation.eulerAngles.y, mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				int dirLvl2 = UnityEngine.Random.Range (-1, 1);
				if (dirLvl2 <= 0) {
					Cubito_1 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1 + elevacion, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (-15, -5), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
					Cubito_1.rigidbody.AddRelativeForce (Vector3.forward * 1000);
				} else {
					Cubito_2 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1 + elevacion, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (5, 15), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
					Cubito_2.rigidbody.AddRelativeForce (Vector3.forward * 1000);
				}
				Cubito_0.rigidbody.AddRelativeForce (Vector3.forward * 1000);
				break;
			case 3:
				Cubito_0 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1 + elevacion, mainObject.transform.rotation.eulerAngles.y, 0))) as GameObject;
				Cubito_1 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1 + elevacion, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (-15, -5), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				Cubito_2 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1 + elevacion, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (5, 15), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				Cubito_0.rigidbody.AddRelativeForce (Vector3.forward * 1000);
				Cubito_1.rigidbody.AddRelativeForce (Vector3.forward * 1000);
				Cubito_2.rigidbody.AddRelativeForce (Vector3.forward * 1000);
				break;
			case 4:
				Cubito_0 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1 + elevacion, mainObject.transform.rotation.eulerAngles.y, 0))) as GameObject;
				Cubito_1 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1 + elevacion, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (-15, -5), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				Cubito_2 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1 + elevacion, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (5, 15), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				int dirLvl4 = UnityEngine.Random.Range (-1, 1);
				if (dirLvl4 <= 0) {
					Cubito_3 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1 + elevacion, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (-30, -20), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
					Cubito_3.rigidbody.AddRelativeForce (Vector3.forward * 1000);
				} else {
					Cubito_4 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1 + elevacion, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (20, 30), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
					Cubito_4.rigidbody.AddRelativeForce (Vector3.forward * 1000);
				}
				Cubito_0.rigidbody.AddRelativeForce (Vector3.forward * 1000);
				Cubito_1.rigidbody.AddRelativeForce (Vector3.forward * 1000);
				Cubito_2.rigidbody.AddRelativeForce (Vector3.forward * 1000);
				break;
			case 5:
				Cubito_0 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1 + elevacion, mainObject.transform.rotation.eulerAngles.y, 0))) as GameObject;
				Cubito_1 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1 + elevacion, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (-15, -5), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				Cubito_2 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1 + elevacion, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (5, 15), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				Cubito_3 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1 + elevacion, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (-30, -20), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				Cubito_4 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1 + elevacion, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (20, 30), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				Cubito_0.rigidbody.AddRelativeForce (Vector3.forward * 1000);
				Cubito_1.rigidbody.AddRelativeForce (Vector3.forward * 1000);
				Cubito_2.rigidbody.AddRelativeForce (Vector3.forward * 1000);
				Cubito_3.rigidbody.AddRelativeForce (Vector3.forward * 1000);
				Cubito_4.rigidbody.AddRelativeForce (Vector3.forward * 1000);
				break;
			case 6:
				Cubito_0 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1 + elevacion, mainObject.transform.rotation.eulerAngles.y, 0))) as GameObject;
				Cubito_1 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1 + elevacion, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (-15, -5), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				Cubito_2 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1 + elevacion, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (5, 15), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				Cubito_3 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1 + elevacion, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (-30, -20), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				Cubito_4 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1 + elevacion, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (20, 30), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				int dirLvl6 = UnityEngine.Random.Range (-1, 1);
				if (dirLvl6 <= 0) {
					Cubito_5 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1 + elevacion, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (-45, -35), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
					Cubito_5.rigidbody.AddRelativeForce (Vector3.forward * 1000);
				} else {
					Cubito_6 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1 + elevacion, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (35, 45), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
					Cubito_6.rigidbody.AddRelativeForce (Vector3.forward * 1000);
				}
				Cubito_0.rigidbody.AddRelativeForce (Vector3.forward * 1000);
				Cubito_1.rigidbody.AddRelativeForce (Vector3.forward * 1000);
				Cubito_2.rigidbody.AddRelativeForce (Vector3.forward * 1000);
				Cubito_3.rigidbody.AddRelativeForce (Vector3.forward * 1000);
				Cubito_4.rigidbody.AddRelativeForce (Vector3.forward * 1000);
				break;
			case 7:
				Cubito_0 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1 + elevacion, mainObject.transform.rotation.eulerAngles.y, mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				Cubito_1 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1 + elevacion, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (-15, -5), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				Cubito_2 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1 + elevacion, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (5, 15), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				Cubito_3 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1 + elevacion, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (-30, -20), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				Cubito_4 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1 + elevacion, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (20, 30), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				Cubito_5 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1 + elevacion, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (-45, -35), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				Cubito_6 = Instantiate (cubitoHielo, Lanzador.position, Quaternion.Euler (new Vector3 (mainObject.transform.rotation.eulerAngles.x - 1 + elevacion, mainObject.transform.rotation.eulerAngles.y + UnityEngine.Random.Range (35, 45), mainObject.transform.rotation.eulerAngles.z))) as GameObject;
				Cubito_0.rigidbody.AddRelativeForce (Vector3.forward * 1000);
				Cubito_1.rigidbody.AddRelativeForce (Vector3.forward * 1000);
				Cubito_2.rigidbody.AddRelativeForce (Vector3.forward * 1000);
				Cubito_3.rigidbody.AddRelativeForce (Vector3.forward * 1000);
				Cubito_4.rigidbody.AddRelativeForce (Vector3.forward * 1000);
				Cubito_5.rigidbody.AddRelativeForce (Vector3.forward * 1000);
				Cubito_6.rigidbody.AddRelativeForce (Vector3.forward * 1000);
				break;
			}
			if (Cubito_0 != null) {
				Cubito_0.SendMessage ("heSidolanzadoPor", mainObject.name);
				Cubito_0.SendMessage ("hayVenganzaHacia", venganzaHacia);
			}
			if (Cubito_1 != null) {
				Cubito_1.SendMessage ("heSidolanzadoPor", mainObject.name);
				Cubito_1.SendMessage ("hayVenganzaHacia", venganzaHacia);
			}
			if (Cubito_2 != null) {
				Cubito_2.SendMessage ("heSidolanzadoPor", mainObject.name);
				Cubito_2.SendMessage ("hayVenganzaHacia", venganzaHacia);
			}
			if (Cubito_3 != null) {
				Cubito_3.SendMessage ("heSidolanzadoPor", mainObject.name);
				Cubito_3.SendMessage ("hayVenganzaHacia", venganzaHacia);
			}
			if (Cubito_4 != null) {
				Cubito_4.SendMessage ("heSidolanzadoPor", mainObject.name);
				Cubito_4.SendMessage ("hayVenganzaHacia", venganzaHacia);
			}
			if (Cubito_5 != null) {
				Cubito_5.SendMessage ("heSidolanzadoPor", mainObject.name);
				Cubito_5.SendMessage ("hayVenganzaHacia", venganzaHacia);
			}
			if (Cubito_6 != null) {
				Cubito_6.SendMessage ("heSidolanzadoPor", mainObject.name);
				Cubito_6.SendMessage ("hayVenganzaHacia", venganzaHacia);
			}
			PowerUp_Activado = false;
		}
	}

	/// <summary>
	/// Called by an ice cube that hit this car. For the player, the attacker also becomes the
	/// revenge target its own next cubes carry.
	/// </summary>
	public void reciboHieloDeOponente(string oponente)
	{
		atacadoPor = oponente;
		if(mainObject.name == IRDSStatistics.GetCurrentCar().gameObject.name )
		{
			venganzaHacia = atacadoPor;
		}
	}

	public void reciboVenganza(string venganza)
	{
		// Called when a cube hits this car. If the player had iced this car and the cube carries
		// this car's name as its revenge target, the revenge achievement is set.
		if(atacadoPor == IRDSStatistics.GetCurrentCar().gameObject.name  && venganza == mainObject.name)
		{
			raceMan.logroVenganzaHelada = true;
		}
	}

	//---------------------------------------------------------------------------//
	// NEUMATICO
	//---------------------------------------------------------------------------//

	public void Neumatico () 
	{
		// Throws a tyre from the launcher with forward, upward and spin impulses, then sends it
		// its size, bounce count and thrower. The receivers are optional.
		PowerUp_Activado = true;
		//Suena Neumatico
		if(GameManager.Sonido_Status)
		{
			if (!StartGame.MiniBikers) {
				carSoundSource.PlayOneShot (raceMan.powerUpsSounds [4]);
			} else {
				carSoundSource.PlayOneShot (raceMan.powerUpsSounds_MB [4]);
			}
		}

		GameObject neumatico = (GameObject) Instantiate(neumaticoPref, transform.Find("PowerUp/Lanzador").transform.position, transform.Find("PowerUp/Lanzador").transform.rotation);
		// Empuje neumatico
		neumatico.rigidbody.AddRelativeForce (Vector3.forward * 45f, ForceMode.Impulse);
		neumatico.rigidbody.AddRelativeForce (Vector3.up * 5, ForceMode.Impulse);
		neumatico.rigidbody.AddTorque( (transform.Find("PowerUp/Lanzador")).right * 10, ForceMode.Impulse);

		neumatico.SendMessage("tamanyo_Nivel", neumaticoMultiplicador_Size, SendMessageOptions.DontRequireReceiver);

		neumatico.SendMessage("rebotes_Nivel", neumaticoMultiplicador_Number, SendMessageOptions.DontRequireReceiver);

		neumatico.SendMessage("heSidoLanzadoPor", mainObject.name, SendMessageOptions.DontRequireReceiver);

		PowerUp_Activado = false;
	}

	//---------------------------------------------------------------------------//
	// TURBO
	//---------------------------------------------------------------------------//

	public void offTurbo() 
	{
		// Restores the captured top speed and motor peak and hides the boost particles; the
		// roller's off method does the same.
		usandoTurbo = false;
		PowerUp_Activado = false;
		control.maxSpeed = miVelocidadMaxima;
		control.motorPerformancePeak = PrfPeak;
		turboPart.SetActive(false);
	}

	public void offApisonadora() 
	{
		// Also destroys the roller object parented to the launcher.
		usandoApisonadora = false;
		PowerUp_Activado = false;
		Destroy(Api);
		control.maxSpeed = miVelocidadMaxima;
		control.motorPerformancePeak = PrfPeak;
		turboPart.SetActive(false);
	}

	public void offElectricidad() 
	{
		usandoElectricidad = false;
		PowerUp_Activado = false;
		electricidad.SetActive(false);
	}

	//---------------------------------------------------------------------------//
	// SHIELD
	//---------------------------------------------------------------------------//

	public void offShield()
	{
		// Returns every shielded part to layer 31, making the car damageable again.
		usandoSafety = false;
		PowerUp_Activado = false;
		//Se desactiva el shield mecánicamente
		shieldPref.gameObject.GetComponent<Animator>().SetBool("hasShield",false);
		carBody0.layer = 31;
		if (StartGame.MiniBikers) {
			carBody2.layer = 31;
			PilotoMoto.layer = 31;
			aleronFr.layer = 31;
			control.WheelFL.gameObject.layer = 31;
			control.WheelFR.gameObject.layer = 31;
			control.WheelRL.gameObject.layer = 31;
			control.WheelRR.gameObject.layer = 31;
		}
		if (!StartGame.MiniBikers) {
			carBody1.layer = 31;
		} 
		gameObject.layer = 31;
		if (!StartGame.MiniBikers) {
			aleronFr.gameObject.layer = 31;
			aleronTr.gameObject.layer = 31;
		}
	}
	
	//---------------------------------------------------------------------------//
	// OFF ICE
	//---------------------------------------------------------------------------//

	public void offIce()
	{
		// Restores the base friction captured at start.
		if(!soyIA) CarMain.recibiendoPowUp = false;
		control.ForwardWheelFriction.grip = iceForwardGrip;
		control.SidewaysWheelFriction.grip = iceSidewaysGrip;
		control.ForwardWheelFriction.drift = iceForwardDrift;
		control.SidewaysWheelFriction.drift = iceSidewaysDrift;
	}
	
	//---------------------------------------------------------------------------//
	// OFF TIRE
	//---------------------------------------------------------------------------//

	public void offTire()
	{
		hitByTire = false;
		if(!soyIA) CarMain.recibiendoPowUp = false;
	}

	// ---------------------------------------------------------------------------------//
	// TIMERS
	//---------------------------------------------------------------------------------// 
	IEnumerator turboTimer(float seconds) {
		// Each timer waits its duration and calls the matching off method; stopping its handle
		// first cancels that restore.
		yield return new WaitForSeconds(seconds);
		offTurbo();
	}

	IEnumerator ApisonadoraTimer(float seconds) {
		yield return new WaitForSeconds(seconds);
		offApisonadora();
	}

	IEnumerator ElectricidadTimer(float seconds) {
		yield return new WaitForSeconds(seconds);
		offElectricidad();
	}

	IEnumerator shieldTimer(float seconds) {
		yield return new WaitForSeconds(seconds);
		offShield();
	}
	
	IEnumerator iceTimer() {
		yield return new WaitForSeconds(GameManager.tiempoHieloMax);
		offIce();
	}
	
	IEnumerator tireTimer() {
		yield return new WaitForSeconds(1.5f);
		offTire();
	}
	// ---------------------------------------------------------------------------------//
	// NIVELES
	//---------------------------------------------------------------------------------// 

	public void nivelTurbo () {
		// Upgrade table: levels 1 to 14 raise boost from 1.18 to 1.5 and duration from 3 to 5 s.
		// Level 3, for example, gives 1.22 for 3.25 s. Any other value, including 0 or 15 and
		// above, falls to the default of 1.75 for 5.25 s.
		switch (Nivel_Turbo) {
		case 1:
			turboMultiplicador_Power = 1.18f;
			turboMultiplicador_Time = 3;
			break;

		case 2:
			turboMultiplicador_Power = 1.2f;
			turboMultiplicador_Time = 3;
			break;

		case 3:
			turboMultiplicador_Time = 3.25f;
			turboMultiplicador_Power = 1.22f;
			break;

		case 4:
			turboMultiplicador_Power = 1.25f;
			turboMultiplicador_Time = 3.27f;
			break;

		case 5:
			turboMultiplicador_Time = 3.5f;
			turboMultiplicador_Power = 1.29f;
			break;

		case 6:
			turboMultiplicador_Time = 3.75f;
			turboMultiplicador_Power = 1.31f;
			break;

		case 7:
			turboMultiplicador_Power = 1.33f;
			turboMultiplicador_Time = 3.75f;
			break;

		case 8:
			turboMultiplicador_Power = 1.35f;
			turboMultiplicador_Time = 3.75f;
			break;

		case 9:
			turboMultiplicador_Time = 4;
			turboMultiplicador_Power = 1.37f;
			break;

		case 10:
			turboMultiplicador_Power = 1.39f;
			turboMultiplicador_Time = 4;
			break;

		case 11:
			turboMultiplicador_Time = 4.5f;
			turboMultiplicador_Power = 1.41f;
			break;

		case 12:
			turboMultiplicador_Time = 4.75f;
			turboMultiplicador_Power = 1.44f;
			break;

		case 13:
			turboMultiplicador_Power = 1.47f;
			turboMultiplicador_Time = 4.75f;
			break;

		case 14:
			turboMultiplicador_Time = 5;
			turboMultiplicador_Power = 1.5f;
			break;

		default:
			turboMultiplicador_Time = 5.25f;
			turboMultiplicador_Power = 1.75f;
			break;
		}
	}

	public void nivelSafety () {
		// Levels 1 to 14 give 8 + 0.5 × (level − 1) seconds, so level 5 gives 10; any other value
		// gives 15.
		switch (Nivel_Safety) {
		case 1:
			safetyMultiplicador_Time = 8;
			break;

		case 2:
			safetyMultiplicador_Time = 8.5f;
			break;

		case 3:
			safetyMultiplicador_Time = 9;
			break;

		case 4:
			safetyMultiplicador_Time = 9.5f;
			break;

		case 5:
			safetyMultiplicador_Time = 10;
			break;

		case 6:
			safetyMultiplicador_Time = 10.5f;
			break;

		case 7:
			safetyMultiplicador_Time = 11;
			break;

		case 8:
			safetyMultiplicador_Time = 11.5f;
			break;

		case 9:
			safetyMultiplicador_Time = 12;
			break;

		case 10:
			safetyMultiplicador_Time = 12.5f;
			break;

		case 11:
			safetyMultiplicador_Time = 13;
			break;

		case 12:
			safetyMultiplicador_Time = 13.5f;
			break;

		case 13:
			safetyMultiplicador_Time = 14;
			break;

		case 14:
			safetyMultiplicador_Time = 14.5f;
			break;

		default:
			safetyMultiplicador_Time = 15;
			break;
		}
	}

	public void nivelAceite() {
		// Oil puddle scale grows from 1 to 2 and lifetime from 15 to 39 over levels 1 to 14; other
		// values give scale 2.25 and 39.
		switch (Nivel_Aceite) {
		case 1:
			aceiteMultiplicador_Size = 1f;
			aceiteMultiplicador_Time = 15f;
			break;

		case 2:
			aceiteMultiplicador_Time = 15f;
			aceiteMultiplicador_Size = 1f;
			break;

		case 3:
			aceiteMultiplicador_Time = 19f;
			aceiteMultiplicador_Size = 1f;
			break;

		case 4:
			aceiteMultiplicador_Size = 1.25f;
			aceiteMultiplicador_Time = 19f;
			break;

		case 5:
			aceiteMultiplicador_Time = 23f;
			aceiteMultiplicador_Size = 1.25f;
			break;

		case 6:
			aceiteMultiplicador_Size = 1.4f;
			aceiteMultiplicador_Time = 23f;
			break;

		case 7:
			aceiteMultiplicador_Size = 1.55f;
			aceiteMultiplicador_Time = 23f;
			break;

		case 8:
			aceiteMultiplicador_Time = 27f;
			aceiteMultiplicador_Size = 1.55f;
			break;

		case 9:
			aceiteMultiplicador_Size = 1.7f;
			aceiteMultiplicador_Time = 27f;
			break;

		case 10:
			aceiteMultiplicador_Time = 31f;
			aceiteMultiplicador_Size = 1.7f;
			break;

		case 11:
			aceiteMultiplicador_Size = 1.85f;
			aceiteMultiplicador_Time = 31f;
			break;

		case 12:
			aceiteMultiplicador_Time = 35f;
			aceiteMultiplicador_Size = 1.85f;
			break;

		case 13:
			aceiteMultiplicador_Time = 39f;
			aceiteMultiplicador_Size = 1.85f;
			break;

		case 14:
			aceiteMultiplicador_Size = 2f;
			aceiteMultiplicador_Time = 39f;
			break;

		default:
			aceiteMultiplicador_Size = 2.25f;
			aceiteMultiplicador_Time = 39f;
			break;
		}
	}

	public void nivelHielo() {
		// Cube count is half the level rounded up for levels 1 to 14 (level 5 gives 3 cubes, level
		// 14 gives 7); any other value also gives 7.
		switch (Nivel_Hielo) {
		case 1:
			hieloMultiplicador_Number = 1;
			hieloMultiplicador_Size = 3f;
			break;

		case 2:
			hieloMultiplicador_Size = 3.25f;
			hieloMultiplicador_Number = 1;
			break;

		case 3:
			hieloMultiplicador_Number = 2;
			hieloMultiplicador_Size = 3.25f;
			break;

		case 4:
			hieloMultiplicador_Size = 3.5f;
			hieloMultiplicador_Number = 2;
			break;

		case 5:
			hieloMultiplicador_Number = 3;
			hieloMultiplicador_Size = 3.5f;
			break;

		case 6:
			hieloMultiplicador_Size = 4f;
			hieloMultiplicador_Number = 3;
			break;

		case 7:
			hieloMultiplicador_Number = 4;
			hieloMultiplicador_Size = 4f;
			break;

		case 8:
			hieloMultiplicador_Size = 4.25f;
			hieloMultiplicador_Number = 4;
			break;

		case 9:
			hieloMultiplicador_Number = 5;
			hieloMultiplicador_Size = 4.25f;
			break;

		case 10:
			hieloMultiplicador_Size = 4.5f;
			hieloMultiplicador_Number = 5;
			break;

		case 11:
			hieloMultiplicador_Number = 6;
			hieloMultiplicador_Size = 4.5f;
			break;

		case 12:
			hieloMultiplicador_Size = 4.75f;
			hieloMultiplicador_Number = 6;
			break;

		case 13:
			hieloMultiplicador_Number = 7;
			hieloMultiplicador_Size = 4.75f;
			break;

		case 14:
			hieloMultiplicador_Size = 5f;
			hieloMultiplicador_Number = 7;
			break;

		default:
			hieloMultiplicador_Size = 5.25f;
			hieloMultiplicador_Number = 7;
			break;
		}
	}

	public void NivelApisonadora() {
		// Roller boost grows from 1.08 to 1.25 and duration from 4 to 6.6 s over levels 1 to 14;
		// other values give 1.28 for 6.8 s.
		switch (Nivel_Apisonadora) {
		case 1:
			apisonadoraMultiplicador_Power = 1.08f;
			apisonadoraMultiplicador_Time = 4;
			break;

		case 2:
			apisonadoraMultiplicador_Power = 1.10f;
			apisonadoraMultiplicador_Time = 4.2f;
			break;

		case 3:
			apisonadoraMultiplicador_Time = 4.4f;
			apisonadoraMultiplicador_Power = 1.11f;
			break;

		case 4:
			apisonadoraMultiplicador_Power = 1.12f;
			apisonadoraMultiplicador_Time = 4.6f;
			break;

		case 5:
			apisonadoraMultiplicador_Time = 4.8f;
			apisonadoraMultiplicador_Power = 1.13f;
			break;

		case 6:
			apisonadoraMultiplicador_Time = 5;
			apisonadoraMultiplicador_Power = 1.15f;
			break;

		case 7:
			apisonadoraMultiplicador_Power = 1.16f;
			apisonadoraMultiplicador_Time = 5.2f;
			break;

		case 8:
			apisonadoraMultiplicador_Power = 1.17f;
			apisonadoraMultiplicador_Time = 5.4f;
			break;

		case 9:
			apisonadoraMultiplicador_Time = 5.6f;
			apisonadoraMultiplicador_Power = 1.18f;
			break;

		case 10:
			apisonadoraMultiplicador_Power = 1.19f;
			apisonadoraMultiplicador_Time = 5.8f;
			break;

		case 11:
			apisonadoraMultiplicador_Time = 6;
			apisonadoraMultiplicador_Power = 1.20f;
			break;

		case 12:
			apisonadoraMultiplicador_Time = 6.2f;
			apisonadoraMultiplicador_Power = 1.21f;
			break;

		case 13:
			apisonadoraMultiplicador_Power = 1.23f;
			apisonadoraMultiplicador_Time = 6.4f;
			break;

		case 14:
			apisonadoraMultiplicador_Time = 6.6f;
			apisonadoraMultiplicador_Power = 1.25f;
			break;

		default:
			apisonadoraMultiplicador_Time = 6.8f;
			apisonadoraMultiplicador_Power = 1.28f;
			break;
		}
	}

	public void NivelBoomerang() {
		// Car mode uses launch speeds from 15 up to 75; bike mode uses speed equal to the level (1
		// to 14, otherwise 15). Spin and lifetime values match between modes.
		if (!StartGame.MiniBikers) {
			switch (Nivel_Boomerang) {
			case 1:
				BooVel = 15;
				BooRot = 0f;
				BooTm = 1;
				break;

			case 2:
				BooVel = 15;
				BooRot = 0.1f;
				BooTm = 1.5f;
				break;

			case 3:
				BooVel = 15;
				BooRot = 0.2f;
				BooTm = 2f;
				break;

			case 4:
				BooVel = 20;
				BooRot = 0.4f;
				BooTm = 2.5f;
				break;

			case 5:
				BooVel = 25;
				BooRot = 0.6f;
				BooTm = 3f;
				break;

			case 6:
				BooVel = 30;
				BooRot = 1f;
				BooTm = 3.5f;
				break;

			case 7:
				BooVel = 35;
				BooRot = 2f;
				BooTm = 4f;
				break;

			case 8:
				BooVel = 40;
				BooRot = 3f;
				BooTm = 4.5f;
				break;

			case 9:
				BooVel = 45;
				BooRot = 4f;
				BooTm = 5f;
				break;

			case 10:
				BooVel = 50;
				BooRot = 5f;
				BooTm = 5.5f;
				break;

			case 11:
				BooVel = 55;
				BooRot = 6f;
				BooTm = 6f;
				break;

			case 12:
				BooVel = 60;
				BooRot = 7f;
				BooTm = 6.5f;
				break;

			case 13:
				BooVel = 65;
				BooRot = 8f;
				BooTm = 7f;
				break;

			case 14:
				BooVel = 70;
				BooRot = 9f;
				BooTm = 7.5f;
				break;

			default:
				BooVel = 75;
				BooRot = 10;
				BooTm = 8;
				break;
			}
		} else {
			switch (Nivel_Boomerang) {
			case 1:
				BooVel = 1;
				BooRot = 0f;
				BooTm = 1;
				break;

			case 2:
				BooVel = 2;
				BooRot = 0.1f;
				BooTm = 1.5f;
				break;

			case 3:
				BooVel = 3;
				BooRot = 0.2f;
				BooTm = 2f;
				break;

			case 4:
				BooVel = 4;
				BooRot = 0.4f;
				BooTm = 2.5f;
				break;

			case 5:
				BooVel = 5;
				BooRot = 0.6f;
				BooTm = 3f;
				break;

			case 6:
				BooVel = 6;
				BooRot = 1f;
				BooTm = 3.5f;
				break;

			case 7:
				BooVel = 7;
				BooRot = 2f;
				BooTm = 4f;
				break;

			case 8:
				BooVel = 8;
				BooRot = 3f;
				BooTm = 4.5f;
				break;

			case 9:
				BooVel = 9;
				BooRot = 4f;
				BooTm = 5f;
				break;

			case 10:
				BooVel = 10;
				BooRot = 5f;
				BooTm = 5.5f;
				break;

			case 11:
				BooVel = 11;
				BooRot = 6f;
				BooTm = 6f;
				break;

			case 12:
				BooVel = 12;
				BooRot = 7f;
				BooTm = 6.5f;
				break;

			case 13:
				BooVel = 13;
				BooRot = 8f;
				BooTm = 7f;
				break;

			case 14:
				BooVel = 14;
				BooRot = 9f;
				BooTm = 7.5f;
				break;

			default:
				BooVel = 15;
				BooRot = 10;
				BooTm = 8;
				break;
			}
		}
	}

	public void nivelNeumatico() {
		// Tyre bounce count rises from 3 to 9 and size from 0.8 to 1.2 over levels 1 to 14; other
		// values give 9 bounces at 1.25.
		switch (Nivel_Rueda) {
		case 1:
			neumaticoMultiplicador_Number = 3;
			neumaticoMultiplicador_Size = 0.8f;
			break;

		case 2:
			neumaticoMultiplicador_Number = 3;
			neumaticoMultiplicador_Size = 0.85f;
			break;

		case 3:
			neumaticoMultiplicador_Number = 4;
			neumaticoMultiplicador_Size = 0.9f;
			break;

		case 4:
			neumaticoMultiplicador_Number = 4;
			neumaticoMultiplicador_Size = 1f;
			break;

		case 5:
			neumaticoMultiplicador_Number = 5;
			neumaticoMultiplicador_Size = 1.02f;
			break;
			
		case 6:
			neumaticoMultiplicador_Number = 5;
			neumaticoMultiplicador_Size = 1.04f;
			break;
			
		case 7:
			neumaticoMultiplicador_Number = 6;
			neumaticoMultiplicador_Size = 1.06f;
			break;
			
		case 8:
			neumaticoMultiplicador_Number = 6;
			neumaticoMultiplicador_Size = 1.08f;
			break;
			
		case 9:
			neumaticoMultiplicador_Number = 7;
			neumaticoMultiplicador_Size = 1.1f;
			break;
			
		case 10:
			neumaticoMultiplicador_Number = 7;
			neumaticoMultiplicador_Size = 1.12f;
			break;
			
		case 11:
			neumaticoMultiplicador_Number = 8;
			neumaticoMultiplicador_Size = 1.14f;
			break;
			
		case 12:
			neumaticoMultiplicador_Number = 8;
			neumaticoMultiplicador_Size = 1.16f;
			break;
			
		case 13:
			neumaticoMultiplicador_Number = 9;
			neumaticoMultiplicador_Size = 1.18f;
			break;
			
		case 14:
			neumaticoMultiplicador_Number = 9;
			neumaticoMultiplicador_Size = 1.2f;
			break;
			
		default:
			neumaticoMultiplicador_Number = 9;
			neumaticoMultiplicador_Size = 1.25f;
			break;
		}
	}
}
