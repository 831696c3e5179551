// Stand-in for the vehicle physics plug-in (CarControl, CarFrictionCurve, CarWheel, CarSound, CarVisuals): no
// physics; the car's speed (velocidad) follows motorInput * maxSpeed with a first-order lag, and the sound reports
// engine revolutions from that speed.
using System;
using UnityEngine;

[Serializable]
public class CarFrictionCurve
{
	public float grip = 1f;
	public float drift = 1f;
}

public class CarWheel : MonoBehaviour
{
}

public class CarVisuals : MonoBehaviour
{
}

public class CarControl : MonoBehaviour
{
	public CarFrictionCurve ForwardWheelFriction = new CarFrictionCurve();
	public CarFrictionCurve SidewaysWheelFriction = new CarFrictionCurve();

	public CarWheel WheelFL;
	public CarWheel WheelFR;
	public CarWheel WheelRL;
	public CarWheel WheelRR;

	public float maxSpeed = 30f;
	// A peak of 0 or less means the motor gives no power.
	public float motorPerformancePeak = 5f;
	// Time constant, in seconds, with which the speed follows its target.
	public float speedResponse = 2f;

	// -1..1: a negative input slows the car down and then drives it backwards.
	public float motorInput;
	public float steerInput;

	// The current speed, along the car's way; negative when going backwards.
	public float velocidad;

	void Update()
	{
		float target = motorPerformancePeak > 0f ? Math.Max(-1f, Math.Min(1f, motorInput)) * maxSpeed : 0f;
		float dt = Time.deltaTime;
		if (dt > 0f)
		{
			velocidad += (target - velocidad) * (1f - (float)Math.Exp(-dt / Math.Max(0.01f, speedResponse)));
		}
	}
}

public class CarSound : MonoBehaviour
{
	const float idleRPM = 800f;
	const float maxRPM = 7000f;

	public float engineRPM;
	public float impactMinVolume = 0.1f;
	public float impactMaxVolume = 0.8f;

	// Made on Awake when the scene gives none.
	public AudioSource EngineAudio;
	public AudioSource SkidAudio;

	CarControl car;

	void Awake()
	{
		if (EngineAudio == null)
		{
			EngineAudio = gameObject.AddComponent<AudioSource>();
		}
		if (SkidAudio == null)
		{
			SkidAudio = gameObject.AddComponent<AudioSource>();
		}
		car = GetComponent<CarControl>();
	}

	void Update()
	{
		if (car != null && car.maxSpeed > 0f)
		{
			engineRPM = idleRPM + (maxRPM - idleRPM) * Math.Min(1f, Math.Abs(car.velocidad) / car.maxSpeed);
		}
	}
}
