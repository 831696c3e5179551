using System.Linq;
using UnityEngine;
using Xunit;
using static Juego;

// The power-ups on the cars: the box, firing, being hit, and the season and race achievements that
// carComponent keeps; each through a race level as the host builds it.
public class PowerUpTests
{
	const string Yo = "P_-MARQUEZ(Clone)", Ia = "IA_1(Clone)", Caja = "Logica_Circuito/PowerUps/Caja1";
	static carComponent yo, ia;

	// Scene 0 with the tutorials done, then the race level, past the traffic lights
	static RaceManager Carrera(string nivel = "01_Melbourne_MB", float pista = 100000f, GameManager.Tipos_Carrera tipo = GameManager.Tipos_Carrera.Normal)
	{
		Juego.Nuevo();
		Juego.AlMenu();
		GameManager.vueltas = 1;
		GameManager.Tipo_carrera_actual = tipo;
		StartGame.MiniBikers = !nivel.EndsWith("_MD");
		Application.LoadLevel(nivel);
		Juego.Frames(1);
		Object.FindObjectOfType<IRDSStatistics>().trackLength = pista;
		Juego.Frames(2);
		Program.Press("mouse0");
		Juego.Frames(200);
		Debug.history.Clear();
		yo = GameObject.Find(Yo).GetComponent<carComponent>();
		ia = GameObject.Find(Ia).GetComponent<carComponent>();
		return RaceManager.RaceManagerScript;
	}

	// The player takes the box with the power-up forced by the debug setting (1..7 = index 0..6), and fires it
	static void Coge(int debug, bool lanzar = true)
	{
		GameManager.debug_powerUp = debug;
		Program.Send(Caja, "OnTriggerEnter", "@" + Yo);
		Program.Send(Yo, "OnTriggerEnter", "@" + Caja);
		if (lanzar)
		{
			Program.Send("Logica_Juego/Canvas", "PowerUpLanzado", null);
		}
	}

	static int[] Sorteos(int posicion, int dificultad)
	{
		GameManager.debug_powerUp = 0;
		GameManager.Dificultad_General = dificultad;
		int[] n = new int[7];
		for (int i = 0; i < 300; i++)
		{
			yo.powUp = false;
			IRDSStatistics.GetCurrentCar().racePosition = posicion;
			Program.Send(Yo, "OnTriggerEnter", "@" + Caja);
			n[yo.powUpindex]++;
		}
		return n;
	}

	[Fact]
	public void Caja_DaPowerUpConIconoYSonidoYVuelveALos3s()
	{
		RaceManager rm = Carrera();
		powUpCube cubo = GameObject.Find(Caja).GetComponent<powUpCube>();
		Coge(4, false);
		Juego.Frames(1);
		Assert.Equal(3, yo.powUpindex);
		Assert.False(Activo(Caja + "/Esfera"));
		Assert.False(cubo.powUpCollider.enabled);
		Assert.True(cubo.powCogido.isPlaying && cubo.audio.isPlaying);
		Assert.Equal("Pw_3", cubo.audio.clip.name);
		Assert.Equal("Coger_MB_3", yo.carPowerUp.lastOneShot.name);
		Assert.Equal("Logica_Juego/Canvas/PowerUp: active sprite=PowerUp_MB_3 enabled", Program.Show("Logica_Juego/Canvas/PowerUp"));
		Coge(1, false);
		Assert.Equal(3, yo.powUpindex);
		Juego.Frames(140);
		Assert.True(Activo(Caja + "/Esfera"));
		Assert.True(cubo.powUpCollider.enabled);

		// The pools: the leader on hard draws mostly the bad ones (ice, tyre, boomerang); a driver behind on
		// easy mostly the good ones; a quick race with turbos only gives turbos
		int[] lider = Sorteos(1, 2), detras = Sorteos(4, -2);
		Assert.True(lider[3] + lider[4] + lider[5] > 240 && lider[0] < 20, string.Join(",", lider));
		Assert.True(detras[0] > 20 && detras[6] > 20 && detras[1] + detras[2] < 50, string.Join(",", detras));
		GameManager.Tipo_carrera_actual = GameManager.Tipos_Carrera.Rapida;
		rm.soloTurbos = true;
		Assert.Equal(300, Sorteos(4, -2)[0]);
		Assert.Equal("", Errores());
	}

	[Fact]
	public void Lanzar_TurboYEscudoConSuTiempoYLogro()
	{
		RaceManager rm = Carrera();
		CarControl c = yo.GetComponent<CarControl>();
		float max = c.maxSpeed;
		Coge(1);
		Assert.True(c.maxSpeed > max);
		Assert.True(Activo(Yo + "/Efectos/turboPart"));
		Assert.Equal(-1, yo.powUpindex);
		Assert.False(rm.logroPacifista);
		Assert.Equal(1, StartGame.leeProgresoDelLogro(19));
		Juego.Frames(1);
		Assert.False(Activo("Logica_Juego/Canvas/PowerUp"));
		Juego.Frames(400);
		Assert.Equal(max, c.maxSpeed);
		Assert.False(Activo(Yo + "/Efectos/turboPart"));

		Coge(2);
		Assert.Equal(8, yo.gameObject.layer);
		Assert.True(yo.shieldPref.GetComponent<Animator>().bools["hasShield"]);
		Assert.Equal(1, StartGame.leeProgresoDelLogro(23));
		Juego.Frames(600);
		Assert.Equal(31, yo.gameObject.layer);
		Assert.False(yo.shieldPref.GetComponent<Animator>().bools["hasShield"]);
		Assert.Equal("", Errores());
	}

	[Fact]
	public void Lanzar_MantequillaHieloYNeumatico()
	{
		Carrera();
		Coge(3);
		Assert.NotNull(GameObject.Find("Mantequilla(Clone)"));
		Assert.Equal(1, StartGame.leeProgresoDelLogro(21));
		Juego.Frames(600);
		Assert.Null(GameObject.Find("Mantequilla(Clone)"));

		Coge(4);
		Juego.Frames(60);
		Assert.NotNull(GameObject.Find("CubitoHielo(Clone)"));
		Assert.Equal(1, StartGame.leeProgresoDelLogro(24));
		Juego.Frames(200);
		Assert.Null(GameObject.Find("CubitoHielo(Clone)"));

		// The tyre bounces on the scenery up to its level's bounces, and ends on a car
		Coge(5);
		tire rueda = GameObject.Find("Neumatico(Clone)").GetComponent<tire>();
		Assert.Equal(1, StartGame.leeProgresoDelLogro(25));
		for (int i = 0; i < rueda.rebotesMax; i++)
		{
			Program.Send("Neumatico(Clone)", "OnCollisionEnter", "@Logica_Circuito/Muro");
		}
		Assert.NotNull(GameObject.Find("Neumatico(Clone)"));
		Program.Send("Neumatico(Clone)", "OnCollisionEnter", "@Logica_Circuito/Muro");
		Juego.Frames(1);
		Assert.Null(GameObject.Find("Neumatico(Clone)"));

		// The player's own tyre on the player: the bad aim achievement (MiniBikers 30)
		Coge(5);
		Program.Send("Neumatico(Clone)", "OnCollisionEnter", "@" + Yo);
		Juego.Frames(1);
		Assert.Null(GameObject.Find("Neumatico(Clone)"));
		Assert.Equal(1, StartGame.leeProgresoDelLogro(30));
		Assert.Equal("", Errores());
	}

	[Fact]
	public void Lanzar_BoomerangElectricidadYLaIA()
	{
		Carrera();
		// The boomerang flies at the car ahead and dies on the scenery, leaving feathers on bikes
		IRDSStatistics.GetCurrentCar().racePosition = 2;
		GameObject.Find("IA_2(Clone)").GetComponent<IRDSCarControllerAI>().racePosition = 1;
		Coge(6);
		Boomerang bom = GameObject.Find("Boomerang(Clone)").GetComponent<Boomerang>();
		Assert.Equal("IA_2(Clone)", bom.Target.name);
		Assert.Equal(1, StartGame.leeProgresoDelLogro(22));
		Program.Send("Boomerang(Clone)/Boomerang", "OnCollisionEnter", "@Logica_Circuito/Muro");
		Juego.Frames(1);
		Assert.Null(GameObject.Find("Boomerang(Clone)"));
		Assert.NotNull(GameObject.Find("Plumas(Clone)"));

		// Electricity, for 10 s
		Coge(7);
		Assert.True(Activo(Yo + "/Efectos/electricidad"));
		Assert.Equal(1, StartGame.leeProgresoDelLogro(20));
		Juego.Frames(800);
		Assert.False(Activo(Yo + "/Efectos/electricidad"));
		Assert.Equal("", Errores());
	}

	[Fact]
	public void IA_TiraMantequillaYDisparaAlCocheDeDelante()
	{
		Carrera();
		// The AI drops butter as soon as it holds it, and fires the rest only at a car in its launcher's ray
		ia.powUp = true;
		ia.powUpindex = 2;
		Juego.Frames(1);
		Assert.False(ia.powUp);
		Assert.NotNull(GameObject.Find("Mantequilla(Clone)"));
		ia.powUp = true;
		ia.powUpindex = 0;
		Juego.Frames(2);
		Assert.True(ia.powUp);

		// IA_4 has IA_2 ahead of it on the grid: the tyre it takes from a box goes forward at once
		GameManager.debug_powerUp = 5;
		Program.Send("IA_4(Clone)", "OnTriggerEnter", "@" + Caja);
		Juego.Frames(1);
		Assert.False(Coche(4).powUp);
		Vector3 v = GameObject.Find("Neumatico(Clone)").rigidbody.velocity;
		Assert.True(v.z > 40f && System.Math.Abs(v.x) < 1f, v.ToString());
		Assert.Equal(0, StartGame.leeProgresoDelLogro(21) + StartGame.leeProgresoDelLogro(25));
		Assert.Equal("", Errores());
	}

	[Fact]
	public void CocheDelJugador_GiraTrasElGolpeAUnRivalYFrenaConLasOrdenesDelJuego()
	{
		Carrera();
		Coge(3);
		Program.Send("Mantequilla(Clone)", "OnTriggerEnter", "@" + Ia);
		Program.Send("Logica_Juego/Canvas/ControlBotones/Izquierda", "OnPointerDown", null);
		Juego.Frames(2);
		Assert.True(ia.hePisadoMantequilla);
		Assert.Equal(-1f, yo.GetComponent<CarControl>().steerInput);

		// The player's own butter takes the steering until it is over
		Program.Send("Logica_Juego/Canvas/ControlBotones/Izquierda", "OnPointerUp", null);
		Juego.Frames(2);
		Program.Send("Mantequilla(Clone)", "OnTriggerEnter", "@" + Yo);
		Juego.Frames(1);
		Program.Send("Logica_Juego/Canvas/ControlBotones/Izquierda", "OnPointerDown", null);
		Juego.Frames(2);
		Assert.Equal(0f, yo.GetComponent<CarControl>().steerInput);
		Juego.Frames(200);
		Assert.False(yo.hePisadoMantequilla);
		Assert.Equal(-1f, yo.GetComponent<CarControl>().steerInput);

		// Offroad, the brake the game orders slows the player's car, as it slows a rival
		for (int i = 0; i < 180; i++)
		{
			Program.Send(Yo + "/Sensor", "OnTriggerStay", "@Logica_Circuito/Tierra");
			Juego.Frames(1);
		}
		Assert.InRange(yo.GetComponent<CarControl>().velocidad, 0f, 6f);
		Assert.Equal("", Errores());
	}

	static carComponent Coche(int n)
	{
		return GameObject.Find("IA_" + n + "(Clone)").GetComponent<carComponent>();
	}

	[Fact]
	public void Golpes_FrenanOHacenPatinarOGirarSuTiempo()
	{
		RaceManager rm = Carrera();
		float agarre = ia.GetComponent<CarControl>().ForwardWheelFriction.grip;
		// Ice and butter: no grip until their time is over
		Coge(4);
		Juego.Frames(60);
		Program.Send("CubitoHielo(Clone)", "OnTriggerEnter", "@" + Ia);
		Coge(3);
		Program.Send("Mantequilla(Clone)", "OnTriggerEnter", "@IA_2(Clone)");
		Assert.Equal(0f, ia.GetComponent<CarControl>().ForwardWheelFriction.grip);
		Assert.True(Coche(2).hePisadoMantequilla);
		Juego.Frames(1);
		Assert.True(Activo("IA_2(Clone)/Efectos/trailsMantequilla"));
		Juego.Frames(100);
		Assert.Equal(agarre, ia.GetComponent<CarControl>().ForwardWheelFriction.grip);
		Assert.Equal(agarre, Coche(2).GetComponent<CarControl>().SidewaysWheelFriction.grip);
		Assert.False(Activo("IA_2(Clone)/Efectos/trailsMantequilla"));

		// A tyre spins the car for 1.5 s; a boomerang for 2 s; electricity (on a car it touches) stuns and brakes it for 6 s
		Coge(5);
		Program.Send("Neumatico(Clone)", "OnCollisionEnter", "@IA_3(Clone)");
		Coge(6);
		Program.Send("Boomerang(Clone)/Boomerang", "OnCollisionEnter", "@IA_4(Clone)");
		Coge(7);
		Program.Send(Yo, "OnCollisionEnter", "@IA_5(Clone)");
		Juego.Frames(5);
		Rigidbody rueda = Coche(3).rigidbody;
		Assert.True(rueda.angularVelocity.y > 0f);
		Assert.Equal(0f, Coche(4).rigidbody.angularDrag);
		Assert.True(Activo("IA_5(Clone)/Efectos/aturdido"));
		Assert.Equal(1f, Coche(5).GetComponent<IRDSCarControllInput>().brakeInput);
		Juego.Frames(150);
		float giro = rueda.angularVelocity.y;
		Juego.Frames(10);
		Assert.Equal(giro, rueda.angularVelocity.y);
		Assert.False(Coche(4).me_ha_dado_boomerang);
		Assert.Equal(agarre, Coche(4).GetComponent<CarControl>().ForwardWheelFriction.grip);
		Juego.Frames(300);
		Assert.False(Coche(5).Estoy_chamuscado);

		// Ice revenge: the player, iced by a car, ices it back
		Coche(6).ActivatePowUp(3);
		Juego.Frames(60);
		Program.Send("CubitoHielo(Clone)", "OnTriggerEnter", "@" + Yo);
		Assert.Equal(0f, yo.GetComponent<CarControl>().ForwardWheelFriction.grip);
		Assert.True(CarMain.recibiendoPowUp);
		Juego.Frames(200);
		Assert.False(CarMain.recibiendoPowUp);
		Assert.False(rm.logroVenganzaHelada);
		Coge(4);
		Juego.Frames(60);
		Program.Send("CubitoHielo(Clone)", "OnTriggerEnter", "@IA_6(Clone)");
		Assert.True(rm.logroVenganzaHelada);
		Assert.Equal("", Errores());
	}

	[Fact]
	public void Coches_AceiteApisonadoraYLogrosDeMonaco()
	{
		RaceManager rm = Carrera("06_Monaco_MD");
		// Monaco: braking loses "without brakes", the scenery "perfection"; hitting every rival gives "bad reputation"
		Assert.True(rm.logroMonaco && rm.logroPerfeccion);
		Input.SetKey("joystick button 1", true);
		Juego.Frames(1);
		Input.SetKey("joystick button 1", false);
		Assert.False(rm.logroMonaco);
		Program.Send(Yo, "OnCollisionEnter", "@Logica_Circuito/Muro");
		Assert.False(rm.logroPerfeccion);
		yo.name = "P_MAGNUSSEN(Clone)";
		for (int i = 1; i <= 7; i++)
		{
			Assert.False(rm.logroMalaFama);
			Program.Send("P_MAGNUSSEN(Clone)", "OnCollisionEnter", "@IA_" + i + "(Clone)");
		}
		Assert.True(rm.logroMalaFama);
		yo.name = Yo;

		Coge(3);
		Assert.Equal(1, StartGame.leeProgresoDelLogro(22));
		Program.Send("Aceite(Clone)", "OnTriggerEnter", "@" + Ia);
		Juego.Frames(1);
		Assert.Equal(2f, ia.GetComponent<CarControl>().ForwardWheelFriction.grip);
		Juego.Frames(60);
		Assert.True(ia.hePisadoAceite);
		Juego.Frames(60);
		Assert.False(ia.hePisadoAceite);

		// The steamroller rides on the launcher and flattens another car for 2 s
		CarControl c = yo.GetComponent<CarControl>();
		float max = c.maxSpeed;
		Coge(7);
		Assert.Equal(1, StartGame.leeProgresoDelLogro(21));
		Assert.True(c.maxSpeed > max);
		Program.Send(Yo + "/PowerUp/Lanzador/Apisonadora(Clone)", "OnTriggerEnter", "@" + Yo);
		Program.Send(Yo + "/PowerUp/Lanzador/Apisonadora(Clone)", "OnTriggerEnter", "@IA_2(Clone)");
		Assert.False(yo.Estoy_chafado);
		Juego.Frames(1);
		Assert.Equal(0.5f, Coche(2).transform.localScale.y);
		Assert.Equal(1f, Coche(2).GetComponent<IRDSCarControllInput>().brakeInput);
		Juego.Frames(100);
		Assert.False(Coche(2).Estoy_chafado);
		Assert.Equal(1f, Coche(2).transform.localScale.y);
		Juego.Frames(300);
		Assert.Equal(max, c.maxSpeed);
		Assert.Null(GameObject.Find(Yo + "/PowerUp/Lanzador/Apisonadora(Clone)"));
		Assert.Equal("", Errores());
	}

	[Fact]
	public void IA_ChafadaSigueCorriendoDespues()
	{
		Carrera("06_Monaco_MD");
		CarControl rival = Coche(2).GetComponent<CarControl>();
		float antes = rival.velocidad;
		Coge(7);
		Program.Send(Yo + "/PowerUp/Lanzador/Apisonadora(Clone)", "OnTriggerEnter", "@IA_2(Clone)");
		// Braked while squashed, it drives on once the brake is no longer ordered
		Juego.Frames(60);
		float chafada = rival.velocidad;
		Assert.True(chafada < antes * 0.6f, chafada + " " + antes);
		Juego.Frames(180);
		Assert.Equal(0f, Coche(2).GetComponent<IRDSCarControllInput>().brakeInput);
		Assert.True(rival.velocidad > chafada * 2f, rival.velocidad + " " + chafada);
		Assert.Equal("", Errores());
	}

	[Fact]
	public void Temporada_TiempoLlegadaEquipoPacifistaYPesimo()
	{
		RaceManager rm = Carrera("01_Melbourne_MB", 100f, GameManager.Tipos_Carrera.Temporada);
		for (int i = 0; i < 20; i++)
		{
			IRDSStatistics.GetCurrentCar().FlipCar();
		}
		Assert.Equal(20, rm.logroPesimo);
		for (int i = 0; i < 3000 && GameManager.cochesTemporada.Any(t => t.tiempoCarreraFloat == 0f); i++)
		{
			Juego.Frames(1);
		}
		Assert.All(GameManager.cochesTemporada, t => Assert.Equal(GameManager.FormatSeconds(t.tiempoCarreraFloat), t.tiempoCarrera));
		Assert.Equal("You!", GameManager.cochesTemporada.First(t => t.nombreConductor == "Player").nombreEquipo);
		Assert.NotEqual("NAME NOT FOUND", GameManager.cochesTemporada.First(t => t.nombreConductor == "Valentino Rossi").nombreEquipo);
		Assert.Equal(1, StartGame.leeProgresoDelLogro(8));
		Assert.Equal(1, StartGame.leeProgresoDelLogro(27));
		Assert.Equal("", Errores());
	}
}
