// Stand-in for the iRDS racing AI plug-in (IRDSStatistics, IRDSCarControllerAI, IRDSCarControllInput,
// IRDSCarControllInputEdys, IRDSLevelLoadVariables). No AI driving line and no track geometry; the race is this:
// - IRDSStatistics sits on a scene object holding totalLaps and trackLength; its Awake resets the statics
//   (CanRace and GO false, no current car, no arrivals).
// - The race runs while CanRace is true. It starts once, on the first frame that either the game's green light
//   (GO = true) or SetCanRace(true) is on: then both flags are turned on. SetCanRace(false) stops it for good.
// - While it runs, every driver (an IRDSCarControllerAI, registered on Awake in the order the cars are made, which
//   is the grid order) moves along a track of trackLength by the speed of the CarControl on its car times the
//   scaled frame time. lap = distance / trackLength + 1 (it never goes down), each lap's time is kept, and a driver
//   ends its race on completing totalLaps laps.
// - racePosition: the drivers that ended, in order of arrival, then the others by distance (ties by grid order).
// - The player's car (GetCurrentCar) is the driver whose object is named IRDSLevelLoadVariables.selectedCar +
//   "(Clone)". The game drives it (CarControl.motorInput); every other car is driven by its IRDSCarControllInput,
//   which also sends the car "IAPowerUp" each frame of the race (the game's choice to fire a held power-up).
//   Its throttle stays as set; a brake or hand brake set by the game holds for the next step only, and only slows
//   the car (the AI never reverses).
// - The pit lane is the first 100 of a lap. A computer-driven car sent there (SetGoPits) takes it the next time it
//   crosses the line: the car gets OnTriggerEnter with the collider tagged "PitLine", and OnTriggerExit at the
//   lane's end, when its pit stop is done.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class IRDSStatistics : MonoBehaviour
{
	// The green light, set by the game.
	public static bool GO;

	static bool canRace;
	static bool raceStarted;
	static int arrivals;
	static IRDSStatistics statistics;
	static IRDSCarControllerAI currentCar;

	public int totalLaps = 3;
	public float trackLength = 1000f;

	void Awake()
	{
		statistics = this;
		GO = false;
		canRace = false;
		raceStarted = false;
		arrivals = 0;
		currentCar = null;
	}

	public static bool GetCanRace()
	{
		return canRace;
	}

	public static void SetCanRace(bool value)
	{
		canRace = value;
	}

	public static int GetTotalLaps()
	{
		return statistics != null ? statistics.totalLaps : 0;
	}

	// The player's car, or null while it is not in the scene.
	public static IRDSCarControllerAI GetCurrentCar()
	{
		if (currentCar == null)
		{
			currentCar = null;
			IRDSLevelLoadVariables levelLoad = FindObjectOfType(typeof(IRDSLevelLoadVariables)) as IRDSLevelLoadVariables;
			if (levelLoad != null)
			{
				string playerName = levelLoad.selectedCar + "(Clone)";
				foreach (IRDSCarControllerAI driver in IRDSCarControllerAI.Drivers())
				{
					if (driver.gameObject.name == playerName)
					{
						currentCar = driver;
						break;
					}
				}
			}
		}
		return currentCar;
	}

	public IRDSCarControllerAI[] GetAllDrivers()
	{
		return IRDSCarControllerAI.Drivers();
	}

	void Update()
	{
		if ((GO || canRace) && !raceStarted)
		{
			raceStarted = true;
			GO = true;
			canRace = true;
		}
		IRDSCarControllerAI[] drivers = GetAllDrivers();
		if (canRace)
		{
			foreach (IRDSCarControllerAI driver in drivers)
			{
				if (driver.Advance(Time.deltaTime, trackLength, totalLaps))
				{
					arrivals++;
					driver.arrival = arrivals;
				}
			}
		}
		IRDSCarControllerAI[] order = drivers
			.OrderBy(d => d.GetEndRace() ? d.arrival : int.MaxValue)
			.ThenByDescending(d => d.GetEndRace() ? 0f : d.distance)
			.ToArray();
		for (int i = 0; i < order.Length; i++)
		{
			order[i].racePosition = i + 1;
		}
	}
}

public class IRDSCarControllerAI : MonoBehaviour
{
	static readonly List<IRDSCarControllerAI> drivers = new List<IRDSCarControllerAI>();

	// The name shown for this driver; the car's name when empty.
	public string driverName;
	public int racePosition;
	public bool driveThroughPits;
	public Action onRespawn;
	// The time of each lap completed.
	public List<float> lapTimes = new List<float>();

	internal float distance;
	internal int arrival;
	int lap = 1;
	float lapTime;
	bool endRace;
	bool inPitLane;
	CarControl car;
	const float PitLaneLength = 100f;

	internal static IRDSCarControllerAI[] Drivers()
	{
		drivers.RemoveAll(d => d == null);
		return drivers.ToArray();
	}

	void Awake()
	{
		drivers.Add(this);
	}

	void OnDestroy()
	{
		drivers.Remove(this);
	}

	// Moves the car on by its speed; true on the frame it ends its race.
	internal bool Advance(float dt, float trackLength, int totalLaps)
	{
		if (endRace || dt <= 0f || trackLength <= 0f)
		{
			return false;
		}
		lapTime += dt;
		distance += GetCarSpeed() * dt;
		if (inPitLane && distance - (lap - 1) * trackLength >= PitLaneLength)
		{
			PitLane(false);
		}
		int reached = (int)Math.Floor(distance / trackLength) + 1;
		if (reached <= lap)
		{
			return false;
		}
		lapTimes.Add(lapTime);
		lapTime = 0f;
		if (reached > totalLaps)
		{
			lap = totalLaps;
			distance = totalLaps * trackLength;
			endRace = true;
			return true;
		}
		lap = reached;
		IRDSCarControllInput input = GetComponent<IRDSCarControllInput>();
		if (input != null && input.goPits)
		{
			PitLane(true);
		}
		return false;
	}

	// Into or out of the pit lane (the scene's object tagged "PitLine"); leaving it ends the order to pit.
	void PitLane(bool enter)
	{
		GameObject[] lane = GameObject.FindGameObjectsWithTag("PitLine");
		if (lane.Length > 0)
		{
			inPitLane = enter;
			SendMessage(enter ? "OnTriggerEnter" : "OnTriggerExit", lane[0].GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
			GetComponent<IRDSCarControllInput>().goPits = enter;
		}
	}

	CarControl Car()
	{
		if (car == null)
		{
			car = GetComponent<CarControl>();
			if (car == null)
			{
				car = transform.root.GetComponent<CarControl>();
			}
		}
		return car;
	}

	public float GetCarSpeed()
	{
		CarControl control = Car();
		return control != null ? control.velocidad : 0f;
	}

	// Going backwards along the track while racing.
	public bool GetWrongWay()
	{
		return IRDSStatistics.GetCanRace() && !endRace && GetCarSpeed() < 0f;
	}

	public int GetLap()
	{
		return lap;
	}

	public bool GetEndRace()
	{
		return endRace;
	}

	public float GetCurrentLapTime()
	{
		return lapTime;
	}

	public string GetCarName()
	{
		string carName = gameObject.name;
		return carName.EndsWith("(Clone)") ? carName.Substring(0, carName.Length - "(Clone)".Length) : carName;
	}

	public string GetDriverName()
	{
		return string.IsNullOrEmpty(driverName) ? GetCarName() : driverName;
	}

	// Puts the car back upright and stopped, where it is, and tells the listeners.
	public void FlipCar()
	{
		transform.rotation = Quaternion.Euler(0f, transform.eulerAngles.y, 0f);
		CarControl control = Car();
		if (control != null)
		{
			control.velocidad = 0f;
		}
		if (onRespawn != null)
		{
			onRespawn();
		}
	}
}

// The driving inputs of a computer-driven car, handed to its CarControl each frame while the race runs.
public class IRDSCarControllInput : MonoBehaviour
{
	public float throttleInput = 1f;
	public float brakeInput;
	public float handBrakeInput;
	public bool goPits;

	public void setThrottleInput(float value)
	{
		throttleInput = value;
	}

	public void setBrakeInput(float value)
	{
		brakeInput = value;
	}

	public void setHandBrakeInput(float value)
	{
		handBrakeInput = value;
	}

	public void SetGoPits(bool value)
	{
		goPits = value;
	}

	public float GetCarSpeed()
	{
		CarControl car = GetComponent<CarControl>();
		return car != null ? car.velocidad : 0f;
	}

	void Update()
	{
		CarControl car = GetComponent<CarControl>();
		IRDSCarControllerAI player = IRDSStatistics.GetCurrentCar();
		if (car == null || (player != null && player.transform.root == transform.root))
		{
			return;
		}
		car.motorInput = IRDSStatistics.GetCanRace() ? Math.Max(0f, Math.Min(1f, throttleInput - Math.Max(brakeInput, handBrakeInput))) : 0f;
		brakeInput = 0f;
		handBrakeInput = 0f;
		if (IRDSStatistics.GetCanRace())
		{
			// The AI's turn to fire the power-up it holds: the game decides it (carComponent.IAPowerUp)
			SendMessage("IAPowerUp", SendMessageOptions.DontRequireReceiver);
		}
	}
}

public class IRDSCarControllInputEdys : MonoBehaviour
{
	// Set by the game while the car swerves away from another.
	public bool estoyDesviandome;
}

public class IRDSLevelLoadVariables : MonoBehaviour
{
	// The player's car prefab name (its object is this name + "(Clone)").
	public string selectedCar = "";
	// The computer-driven cars of the race, in grid order.
	public List<GameObject> CarsForRace = new List<GameObject>();
}
