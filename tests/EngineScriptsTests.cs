/*
 * Tests single game scripts on hand-built scenes: each test calls Engine.Reset, creates the few
 * objects and components the script needs, advances Engine.Frame by steps of Dt and checks what
 * the script changed. The assembly attribute turns off parallel test runs, because Engine, Time,
 * Input and Social keep static state that the tests reset and change.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// The scripts that need only the engine, each through its own class on the engine stand-in.
public class EngineScriptsTests
{
	/// <summary>
	/// One sixtieth of a second per frame, so 60 frames are one second of game time.
	/// </summary>
	const float Dt = 1f / 60f;

	/// <summary>
	/// Collects the names passed to Seleccionado. That method is private and nothing here calls it,
	/// so any entry must arrive by message name from the script under test.
	/// </summary>
	class Receptor : MonoBehaviour
	{
		public List<string> recibidos = new List<string>();
		void Seleccionado(string nombre) { recibidos.Add(nombre); }
	}

	static void Frames(int n)
	{
		for (int i = 0; i < n; i++) Engine.Frame(Dt);
	}

	[Fact]
	public void Boton_SendsRootNameToMainCamera()
	{
		Engine.Reset();
		GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
		cam.AddComponent<Camera>();
		Receptor receptor = cam.AddComponent<Receptor>();
		// The button is parented under Coche7, so receiving Coche7 rather than Boton shows that
		// the root's name is the one sent.
		GameObject coche = new GameObject("Coche7");
		GameObject boton = new GameObject("Boton");
		boton.transform.parent = coche.transform;
		boton.AddComponent<Boton>();

		boton.SendMessage("OnMouseUp");

		Assert.Equal(new[] { "Coche7" }, receptor.recibidos);
	}

	[Fact]
	public void InputManager_ReadsGamepadState()
	{
		Engine.Reset();
		// Axis 3 at -0.5 reads as -0.5 for Izquierda and 0 for Derecha; buttons 0 and 1 are held
		// from before the first frame.
		Input.SetAxis("Axis 3", -0.5f);
		Input.SetKey("joystick button 0", true);
		Input.SetKey("joystick button 1", true);
		Engine.Frame(Dt);

		Assert.Equal(0f, InputManager.Derecha());
		Assert.Equal(-0.5f, InputManager.Izquierda());
		Assert.Equal(0f, InputManager.Gas() + InputManager.Freno());
		// Aceptar is 1 only on the first frame the buttons are down and 0 on the next while still
		// held; Gas, 0 on that first frame, is 1 on the second.
		Assert.Equal(1f, InputManager.Aceptar());
		Engine.Frame(Dt);
		Assert.Equal(0f, InputManager.Aceptar());
		Assert.Equal(1f, InputManager.Gas());

		// Pause and power-up each on its own button
		Input.SetKey("joystick button 7", true);
		Engine.Frame(Dt);
		// Button 7 gives Pausa 1 and leaves PowerUp at 0.
		Assert.Equal(1f, InputManager.Pausa());
		Assert.Equal(0f, InputManager.PowerUp());
	}

	[Fact]
	public void SkinManager_KeyOfCar()
	{
		Engine.Reset();
		Assert.Equal("Skin_Ivanovich", SkinManager.damePlayPrefDelCoche(1));
		// An unknown car number, 23, gives the text "null", not a null reference.
		Assert.Equal("null", SkinManager.damePlayPrefDelCoche(23));
	}

	[Fact]
	public void StageTransform_ShrinksWithDistanceToNavigator()
	{
		Engine.Reset();
		new GameObject("Navigator").transform.position = new Vector3(20, 0, 0);
		StageTransform stage = new GameObject("Stage").AddComponent<StageTransform>();
		stage.factorScale = 10f;

		Engine.Frame(Dt);

		// The scale is already set after a single frame: 20 units from the navigator with
		// factorScale 10 gives 1/3, checked to four decimals.
		Assert.Equal(1f / 3f, stage.transform.localScale.x, 4);
	}

	[Fact]
	public void SmoothLookAt_TurnsTowardTarget()
	{
		Engine.Reset();
		GameObject target = new GameObject("Target");
		target.transform.position = new Vector3(10, 0, 0);
		SmoothLookAt look = new GameObject("Camera").AddComponent<SmoothLookAt>();
		look.target = target.transform;

		Engine.Frame(Dt);
		// After one frame the camera is within 90° of the target but need not face it yet; after
		// 120 more frames, two seconds at Dt, it must be within 1°.
		float first = Vector3.Angle(look.transform.forward, Vector3.right);
		Frames(120);

		Assert.True(first < 90f);
		Assert.True(Vector3.Angle(look.transform.forward, target.transform.position - look.transform.position) < 1f);
	}

	[Fact]
	public void ShieldSpawn_GrowsToTargetAndShrinksToZero()
	{
		Engine.Reset();
		shieldSpawn shield = new GameObject("Shield").AddComponent<shieldSpawn>();
		shield.transform.localScale = Vector3.zero;
		shield.targetScale = new Vector3(2, 2, 2);
		shield.incrementaScale = new Vector3(4, 4, 4);
		shield.animShield = true;

		Frames(60);
		// Assert.Equal goes through Vector3.Equals, which compares exactly. After 60 frames (one
		// second) the scale must therefore sit exactly on (2,2,2), and later exactly on zero, not
		// just near them.
		Assert.Equal(new Vector3(2, 2, 2), shield.transform.localScale);
		shield.animShield = false;
		Frames(60);
		Assert.Equal(Vector3.zero, shield.transform.localScale);
	}

	[Fact]
	public void RagdollForce_PushesUpOnStart()
	{
		Engine.Reset();
		GameObject muneco = new GameObject("Ragdoll");
		Rigidbody cuerpo = muneco.AddComponent<Rigidbody>();
		muneco.AddComponent<ragdollForce>();

		Engine.Frame(Dt);

		// One frame is enough for Start to push the body upward; x must stay exactly 0, so the
		// push has no sideways part.
		Assert.True(cuerpo.velocity.y > 0f);
		Assert.Equal(0f, cuerpo.velocity.x);
	}

	[Fact]
	public void PlayAnimation_PlaysOnStart()
	{
		Engine.Reset();
		GameObject go = new GameObject("Anim");
		Animation anim = go.AddComponent<Animation>();
		go.AddComponent<playAnimation>();
		// Adding the component does not play the animation; it starts only once the first frame
		// runs Start.
		Assert.False(anim.isPlaying);

		Engine.Frame(Dt);

		Assert.True(anim.isPlaying);
	}

	[Fact]
	public void StarAnims_PlaysAfterDelayAndRestoresTrail()
	{
		Engine.Reset();
		GameObject star = new GameObject("Star");
		Animation anim = star.AddComponent<Animation>();
		TrailRenderer trail = star.AddComponent<TrailRenderer>();
		star.AddComponent<starAnims>();

		Engine.Frame(Dt);
		// After the first frame the trail is off and nothing plays. The animation starts within 40
		// more frames (about 0.68 s in all), and the trail is back within 90 frames beyond that
		// (about 2.18 s from the start).
		Assert.False(trail.enabled);
		Assert.False(anim.isPlaying);
		Frames(40);
		Assert.True(anim.isPlaying);
		Assert.False(trail.enabled);
		Frames(90);
		Assert.True(trail.enabled);
	}

	[Fact]
	public void MultiKeyDictionary_LooksUpByTwoKeys()
	{
		Engine.Reset();
		MultiKeyDictionary<string, int, string> dic = new MultiKeyDictionary<string, int, string>();
		// Indexing by the first key alone gives an inner dictionary that takes the second key.
		// Reading dic["moto"] adds that key with an empty inner dictionary, so ContainsKey("moto")
		// is true afterwards, while ContainsKey("moto", 1) was false.
		dic["coche"][1] = "rojo";

		Assert.True(dic.ContainsKey("coche", 1));
		Assert.False(dic.ContainsKey("coche", 2));
		Assert.False(dic.ContainsKey("moto", 1));
		Assert.Equal("rojo", dic["coche"][1]);
		Assert.Empty(dic["moto"]);
		Assert.True(dic.ContainsKey("moto"));
	}
}
