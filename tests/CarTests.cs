/*
 * Runs whole race scenarios through the game's own scripts. Each test rebuilds the game with
 * Carrera, then plays events with Program.Send (a target object path, a message name, and an
 * argument written as '@' plus an object path). It lets the scripts react by advancing
 * Juego.Frames and then reads components, active flags and static fields such as those of CarMain
 * and GameManager. Static state carries over between the steps inside a test, so the order of
 * sends and frame counts matters. Every test ends by requiring Errores() to give an empty string.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Juego;

// The cars' damage, pits, respawn and crash, the surfaces, the cameras and wheel, and the banner, in the host's race level.
public class CarTests
{
	// Scene 0 with the tutorials done, the menu, then the race level (its championship's laps); the player's car
	static carComponent Carrera(bool motos = true, System.Action antes = null)
	{
		// The order matters: MiniBikers is set before the menu is reached, and the antes hook runs
		// after the menu but before the level loads. Values it sets, such as forced rain or the
		// saved control scheme, are therefore in place when the level's scripts start.
		Juego.Nuevo();
		StartGame.MiniBikers = motos;
		Juego.AlMenu();
		antes?.Invoke();
		Application.LoadLevel("01_Melbourne_MB");
		// Three frames let the level's scripts start up before the test looks at them;
		// Debug.history is then emptied so only messages logged during the test itself remain in
		// it.
		Juego.Frames(3);
		Debug.history.Clear();
		return IRDSStatistics.GetCurrentCar().GetComponent<carComponent>();
	}

	static void Salida()
	{
		// A mouse click followed by 250 frames; the tests that call this need the race under way
		// with cars moving, not standing on the grid.
		Program.Press("mouse0");
		Juego.Frames(250);
	}

	[Fact]
	public void Danos_AleronesSancionesBoxesYReparacion()
	{
		carComponent yo = Carrera(false);
		string p = yo.name;
		// One wall hit leaves the front wing on; only the second hit removes it, so both sends and
		// their frames are needed.
		Program.Send(p, "OnCollisionEnter", "@Logica_Circuito/Muro");
		Juego.Frames(5);
		Assert.True(yo.aleronFr.activeSelf);
		Program.Send(p, "OnCollisionEnter", "@Logica_Circuito/Muro");
		Juego.Frames(5);
		Assert.False(yo.aleronFr.activeSelf);
		// The lost wing reappears as a loose clone carrying DestroyThisTimed, and the sanction is
		// a quarter of the player's peak: a peak of 400 would give a sanction of 100.
		Assert.NotNull(GameObject.Find("AleronFrontal(Clone)").GetComponent<DestroyThisTimed>());
		Assert.Equal(CarMain.miMotorPerfPeak * 0.25f, CarMain.perfPeakSancion, 3);
		Assert.True(GameManager.muestraBotonBoxes);
		// A hit from behind bends the rear wing instead of removing it. Its angles are checked
		// after wrapping into -180..180: for example a z of 359 becomes Repeat(539, 360) - 180 =
		// -1, inside the allowed -2..7.
		Program.Send(p, "OnCollisionEnter", "@Logica_Circuito/MuroTrasero");
		Juego.Frames(5);
		Vector3 giro = yo.aleronTr.transform.localEulerAngles;
		Assert.True(yo.aleronTr.activeSelf);
		Assert.InRange(Mathf.Repeat(giro.z + 180f, 360f) - 180f, -2f, 7f);
		Assert.InRange(Mathf.Repeat(giro.x + 180f, 360f) - 180f, -1f, 4f);

		// A damaged computer car loses its difficulty's share of power and is sent to the pits
		GameObject ia = GameObject.Find("IA_1(Clone)");
		float pico = ia.GetComponent<CarControl>().motorPerformancePeak;
		Program.Send("IA_1(Clone)", "OnCollisionEnter", "@Logica_Circuito/Muro");
		Program.Send("IA_1(Clone)", "OnCollisionEnter", "@Logica_Circuito/Muro");
		Juego.Frames(5);
		// After two hits the computer car keeps 75 % of the peak read before them, and both its
		// input and AI scripts are told to go through the pits.
		Assert.Equal(pico * 0.75f, ia.GetComponent<CarControl>().motorPerformancePeak, 3);
		Assert.True(ia.GetComponent<IRDSCarControllInput>().goPits);
		Assert.True(ia.GetComponent<IRDSCarControllerAI>().driveThroughPits);

		// The pit lane: speed limit, the mechanics, and the repair after 1.6 s
		float maxima = yo.GetComponent<CarControl>().maxSpeed;
		// The cap of 20 and the mechanics object take effect on the trigger send itself, before
		// any frame runs.
		Program.Send(p, "OnTriggerEnter", "@Logica_Circuito/PitLane");
		Assert.Equal(20f, yo.GetComponent<CarControl>().maxSpeed);
		Assert.True(yo.reparaciones.activeSelf);
		// By the end of these frames the repair has put back the front wing, straightened the rear
		// one, cleared the sanction and hidden both the pits button and the mechanics.
		Juego.Frames(100);
		Assert.True(yo.aleronFr.activeSelf);
		Assert.Equal(Vector3.zero, yo.aleronTr.transform.localEulerAngles);
		Assert.Equal(0f, CarMain.perfPeakSancion);
		Assert.False(GameManager.muestraBotonBoxes);
		Assert.False(yo.reparaciones.activeSelf);
		// Leaving the pit lane gives back exactly the maxSpeed read before entering.
		Program.Send(p, "OnTriggerExit", "@Logica_Circuito/PitLane");
		Assert.Equal(maxima, yo.GetComponent<CarControl>().maxSpeed);
		Assert.Equal("", Errores());
	}

	[Fact]
	public void Choque_PorDetrasQuitaElAleronDelanteroYLaIAVaABoxes()
	{
		Carrera(false);
		Object.FindObjectOfType<IRDSStatistics>().trackLength = 150f;
		carComponent detras = GameObject.Find("IA_3(Clone)").GetComponent<carComponent>();
		// The rear wing's rotation is kept so the test can show that running into another car's
		// back leaves this car's rear wing untouched.
		Quaternion trasero = detras.aleronTr.transform.localRotation;
		// IA_3 runs into the back of IA_1, two grid slots ahead of it: the second hit counted takes its front wing
		Program.Send("IA_3(Clone)", "OnCollisionEnter", "@IA_1(Clone)");
		Juego.Frames(5);
		Assert.True(detras.aleronFr.activeSelf);
		Program.Send("IA_3(Clone)", "OnCollisionEnter", "@IA_1(Clone)");
		Juego.Frames(5);
		Assert.False(detras.aleronFr.activeSelf);
		Assert.True(detras.aleronTr.activeSelf && detras.aleronTr.transform.localRotation == trasero);

		// Sent to the pits, it takes the pit lane on crossing the line, is mended there, and drives out of it
		Salida();
		// Waits up to 1000 frames for the mechanics object to appear, which marks the car being in
		// the pit lane; the following assert fails if it never got there.
		for (int i = 0; i < 1000 && !detras.reparaciones.activeSelf; i++)
		{
			Juego.Frames(1);
		}
		Assert.Equal(20f, detras.GetComponent<CarControl>().maxSpeed);
		// 300 more frames cover the repair and the drive out: the front wing returns, goPits is
		// cleared and the cap of 20 is lifted.
		Juego.Frames(300);
		Assert.True(detras.aleronFr.activeSelf);
		Assert.False(detras.GetComponent<IRDSCarControllInput>().goPits);
		Assert.True(detras.GetComponent<CarControl>().maxSpeed > 20f);
		Assert.Equal("", Errores());
	}

	[Fact]
	public void Respawn_EscudoYVueltaDelCocheParado()
	{
		carComponent yo = Carrera();
		GameObject ia = GameObject.Find("IA_1(Clone)");
		Salida();
		// A racing car stopped on its side
		ia.GetComponent<IRDSCarControllInput>().setThrottleInput(0f);
		ia.GetComponent<CarControl>().velocidad = 0f;
		ia.transform.rotation = Quaternion.Euler(0f, 0f, 170f);
		for (int i = 0; i < 300 && ia.layer != 8; i++)
		{
			Juego.Frames(1);
		}
		Assert.Equal(0f, ia.transform.eulerAngles.z);
		Assert.True(ia.GetComponent<carComponent>().shieldPref.GetComponent<Animator>().bools["hasShield"]);
		Juego.Frames(200);
		Assert.Equal(31, ia.layer);
		Assert.False(ia.GetComponent<carComponent>().shieldPref.GetComponent<Animator>().bools["hasShield"]);

		// The player's respawns count against the worst-driver achievement
		IRDSStatistics.GetCurrentCar().FlipCar();
		Assert.Equal(1, RaceManager.RaceManagerScript.logroPesimo);
		Assert.Equal(8, yo.gameObject.layer);
		Assert.Equal("", Errores());
	}

	[Fact]
	public void Moto_AccidenteEnElAguaConSuCamara()
	{
		carComponent yo = Carrera();
		yo.camaraMario.transform.position = yo.transform.position + new Vector3(0f, 5f, -10f);
		// Entering the water trigger crashes the bike at once: its visuals, body and own camera
		// are switched off, and a MotoRespawn clone appears with a ragdoll child.
		Program.Send(yo.name, "OnTriggerEnter", "@Logica_Circuito/Agua");
		Assert.False(yo.GetComponent<CarVisuals>().enabled);
		Assert.False(yo.CosMoto.activeSelf);
		Assert.False(yo.camaraMario.enabled);
		Assert.NotNull(GameObject.Find("MotoRespawn(Clone)/MINIBIKER_RAGDOLL"));
		Transform camara = GameObject.Find("Camera").transform;
		// A separate Camera object follows the crash through SmoothLookAt aimed at the respawn
		// clone. After 60 frames, a dot product above 0.9 means its forward lies within about
		// 25.8° of the clone (acos 0.9).
		Assert.Same(GameObject.Find("MotoRespawn(Clone)").transform, camara.GetComponent<SmoothLookAt>().target);
		Juego.Frames(60);
		Vector3 hacia = (GameObject.Find("MotoRespawn(Clone)").transform.position - camara.position).normalized;
		Assert.True(Vector3.Dot(camara.forward, hacia) > 0.9f);
		// After 140 more frames, 200 in all, the crash camera and the clone are gone and the bike
		// body and its camera are back.
		Juego.Frames(140);
		Assert.Null(GameObject.Find("Camera"));
		Assert.Null(GameObject.Find("MotoRespawn(Clone)"));
		Assert.True(yo.CosMoto.activeSelf);
		Assert.True(yo.camaraMario.enabled);
		Assert.Equal("", Errores());
	}

	[Fact]
	public void Superficies_SensorPianosYSalpicaduras()
	{
		carComponent yo = Carrera();
		string p = yo.name;
		IRDSCarControllInput entradas = yo.GetComponent<IRDSCarControllInput>();
		// Surface messages go to the car's Sensor child: grass halves the throttle, sets enCesped
		// and clears the good-driver flag, while track puts the throttle back at 1.
		Program.Send(p + "/Sensor", "OnTriggerStay", "@Logica_Circuito/Cesped");
		Assert.Equal(0.5f, entradas.throttleInput);
		Assert.True(CarMain.enCesped);
		Assert.False(RaceManager.RaceManagerScript.logroBuenConductor);
		Program.Send(p + "/Sensor", "OnTriggerStay", "@Logica_Circuito/Pista");
		Assert.Equal(1f, entradas.throttleInput);
		Assert.False(CarMain.enCesped);
		// The flag is set true again so the next step can show that a computer car going onto dirt
		// does not clear it.
		RaceManager.RaceManagerScript.logroBuenConductor = true;
		Program.Send("IA_1(Clone)/Sensor", "OnTriggerStay", "@Logica_Circuito/Tierra");
		IRDSCarControllInput ia = GameObject.Find("IA_1(Clone)").GetComponent<IRDSCarControllInput>();
		// On dirt the computer car gets throttle 0 with full brake and hand brake, and its
		// estoyEnAgua flag is set.
		Assert.Equal(new[] { 0f, 1f, 1f }, new[] { ia.throttleInput, ia.brakeInput, ia.handBrakeInput });
		Assert.True(ia.GetComponent<carComponent>().estoyEnAgua);
		Assert.True(RaceManager.RaceManagerScript.logroBuenConductor);

		// Sparks on the kerb under the player's car, none elsewhere
		Juego.Frames(1);
		// Sparks need one frame to start. Moving the kerb 10 units sideways and running another
		// frame stops them, so they depend on the kerb's place under the car.
		Assert.True(GameObject.Find(p + "/Sparks").GetComponent<ParticleSystem>().isPlaying);
		Assert.False(GameObject.Find("IA_1(Clone)/Sparks").GetComponent<ParticleSystem>().isPlaying);
		GameObject.Find("Logica_Circuito/Piano").transform.position += Vector3.right * 10f;
		Juego.Frames(1);
		Assert.False(GameObject.Find(p + "/Sparks").GetComponent<ParticleSystem>().isPlaying);

		// One splash per car entering the water, none with the sound off
		Program.Send("Logica_Circuito/Agua", "OnTriggerEnter", "@" + p);
		// The first splash is destroyed so the second enter, sent with no exit between, can be
		// seen to make none; only an exit lets the next enter splash.
		Object.DestroyImmediate(GameObject.Find("Splash(Clone)"));
		Program.Send("Logica_Circuito/Agua", "OnTriggerEnter", "@" + p);
		Assert.Null(GameObject.Find("Splash(Clone)"));
		Program.Send("Logica_Circuito/Agua", "OnTriggerExit", "@" + p);
		// With the sound off neither the player's car nor a computer car makes a splash; with the
		// sound back on, an exit followed by an enter makes one again.
		GameManager.Sonido_Status = false;
		Program.Send("Logica_Circuito/Agua", "OnTriggerEnter", "@" + p);
		Assert.Null(GameObject.Find("Splash(Clone)"));
		Program.Send("Logica_Circuito/Agua", "OnTriggerEnter", "@IA_1(Clone)");
		Assert.Null(GameObject.Find("Splash(Clone)"));
		GameManager.Sonido_Status = true;
		Program.Send("Logica_Circuito/Agua", "OnTriggerExit", "@" + p);
		Program.Send("Logica_Circuito/Agua", "OnTriggerEnter", "@" + p);
		Assert.NotNull(GameObject.Find("Splash(Clone)"));
		Assert.Equal("", Errores());
	}

	[Fact]
	public void Camaras_AnguloZoomLluviaCascoYVolante()
	{
		// Rain is forced and the saved control scheme is set to 2 inside the hook, so both are in
		// place when the level loads.
		carComponent yo = Carrera(true, () =>
		{
			GameManager.debug_lluviaForzada = 1;
			GameManager.controlGuardado = 2;
		});
		Transform camara = yo.camaraExt.transform;
		// Every driver is set to speed 15 before the one frame, after which the follow camera's
		// distance must lie between 11 and 11.5.
		foreach (IRDSCarControllerAI coche in Object.FindObjectOfType<IRDSStatistics>().GetAllDrivers())
		{
			coche.GetComponent<CarControl>().velocidad = 15f;
		}
		Juego.Frames(1);
		float distancia = camara.GetComponent<SmoothFollow>().distance;
		Assert.InRange(distancia, 11f, 11.5f);
		// The expected offset is the camera distance d straight behind at a yaw of 488°, which is
		// 128°. Forward (0,0,1) turns to (sin 128°, 0, cos 128°) ≈ (0.788, 0, -0.616), so times -d
		// it is about (-0.788 d, 0, 0.616 d). Only x and z are compared, to two decimals.
		Vector3 atras = Quaternion.Euler(0f, 488f, 0f) * Vector3.forward * -distancia;
		Vector3 d = camara.position - yo.transform.position;
		Assert.Equal(atras.x, d.x, 2);
		Assert.Equal(atras.z, d.z, 2);
		// The rain particle size grows with the camera distance: at a distance of 11.2 it is 0.25
		// + 0.0625 × 11.2 × 0.3 = 0.46.
		Assert.Equal(0.25f + 0.0625f * distancia * 0.3f, GameObject.Find("Logica_Circuito/CFX2_Rain").GetComponent<ParticleSystem>().startSize, 3);

		GameManager.camaraGuardada = 3;
		// With camaraGuardada at 3, changeCam switches to the helmet camera, hides the helmet's
		// own renderer and turns the exterior, bike and classic cameras off.
		Program.Send(yo.name, "changeCam", null);
		Assert.True(yo.camaraCasco.enabled);
		Assert.False(yo.Casco.GetComponent<Renderer>().enabled);
		Assert.False(yo.camaraExt.enabled || yo.camaraMario.enabled || yo.camaraClasica.enabled);

		// The wheel slider steers by the control sensitivity and turns the wheel image
		GameManager.controlSensibility = 2f;
		GameObject volante = GameObject.Find("Logica_Juego/Canvas/ControlVolante/Volante");
		// A slider value of 0.5 at sensitivity 2 gives steering 1 after one frame, and the wheel
		// image's rotation quaternion has a z of -0.5.
		volante.GetComponent<Slider>().value = 0.5f;
		Juego.Frames(1);
		Assert.Equal(1f, CarMain.steering);
		Assert.Equal(-0.5f, volante.GetComponent<RotateSteeringWheel>().steeringWheelImage.rotation.z);
		Assert.Equal("", Errores());
	}

	[Fact]
	public void BotonesTactiles_GiranYFrenan()
	{
		CarControl coche = Carrera().GetComponent<CarControl>();
		Salida();
		string botones = "Logica_Juego/Canvas/ControlBotones/";
		// Each pointer down needs two frames to show in steerInput, and releasing the right button
		// brings it back to 0.
		Program.Send(botones + "Izquierda", "OnPointerDown", null);
		Juego.Frames(2);
		Assert.Equal(-1f, coche.steerInput);
		Program.Send(botones + "Izquierda", "OnPointerUp", null);
		Program.Send(botones + "Derecha", "OnPointerDown", null);
		Juego.Frames(2);
		Assert.Equal(1f, coche.steerInput);
		Program.Send(botones + "Derecha", "OnPointerUp", null);
		Juego.Frames(2);
		Assert.Equal(0f, coche.steerInput);
		float velocidad = coche.velocidad;
		// Holding the brake for 60 frames must cut speed by more than 10; after release, 60 frames
		// must regain more than 5.
		Program.Send(botones + "Freno", "OnPointerDown", null);
		Juego.Frames(60);
		Assert.True(coche.velocidad < velocidad - 10f);
		Program.Send(botones + "Freno", "OnPointerUp", null);
		velocidad = coche.velocidad;
		Juego.Frames(60);
		Assert.True(coche.velocidad > velocidad + 5f);
		Assert.Equal("", Errores());
	}

	[Fact]
	public void Logro_BannerEIconosDeLasMotos()
	{
		Carrera();
		ShowAchievement banner = GameObject.Find("Logica_Juego/Canvas/Logros/LogroBanner").GetComponent<ShowAchievement>();
		// Filling the banner for index 3 with true sets the sprite named Logro_MB_3 and the title
		// and description of listaLogros entry 3. It also starts the IN animation and plays the
		// SemaforoStart sound.
		banner.rellenaDatosDeLogro(3, true);
		Assert.Equal("Logro_MB_3", banner.logroSprite.sprite.name);
		Assert.Equal(GameManager.listaLogros[3].title, banner.logroTitulo.text);
		Assert.Equal(GameManager.listaLogros[3].description, banner.logroDescripcion.text);
		Assert.Equal("+4000$", banner.logroReward.text);
		Assert.Equal("LogroCanvas_IN", banner.logroAnims.state);
		Assert.Equal("SemaforoStart", AudioManager.AudioM.efectos.lastOneShot.name);
		// The outAnimation message alone switches the banner to its OUT state.
		Program.Send("Logica_Juego/Canvas/Logros/LogroBanner", "outAnimation", null);
		Assert.Equal("LogroCanvas_OUT", banner.logroAnims.state);

		// With bikes on, the Carrera default, each power-up icon shows the sprite named MB
		// followed by the icon's own name.
		foreach (Image icono in GameObject.Find("Logica_Juego/Canvas/PowerUpsIconos").GetComponentsInChildren<Image>())
		{
			Assert.Equal("MB" + icono.name, icono.sprite.name);
		}
		Assert.Equal("", Errores());
	}
}
