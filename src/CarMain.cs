using UnityEngine;

/// <summary>
/// Entrada del jugador aplicada a su coche. Va en la raíz del coche (junto a CarControl y carComponent)
/// y sólo actúa en el coche que iRDS da como actual. RaceManager escribe steering y virtual_up
/// (1 frena, 0 acelera solo, -1 antes del semáforo verde), CarManager los botones izquierda/derecha,
/// sensor y carComponent los estados (césped, agua, golpe de power-up al coche del jugador, sanción por
/// alerones) y los frenos que ordenan (IRDSCarControllInput).
/// </summary>
public class CarMain : MonoBehaviour
{
	public static float steering;
	public static int virtual_up;
	public static bool enCesped;
	public static bool enAgua;
	public static bool recibiendoPowUp;
	public static float perfPeakSancion;
	public static float miMotorPerfPeak;

	private CarControl control;
	private carComponent miCoche;
	private IRDSCarControllInput ordenes;

	void Start()
	{
		control = GetComponent<CarControl>();
		miCoche = GetComponent<carComponent>();
		ordenes = GetComponent<IRDSCarControllInput>();

		// Son estáticos: no pasan de una carrera a otra
		enCesped = false;
		enAgua = false;
		recibiendoPowUp = false;
		perfPeakSancion = 0f;
	}

	void Update()
	{
		if(IRDSStatistics.GetCurrentCar() == null || IRDSStatistics.GetCurrentCar().gameObject.name != gameObject.name)
		{
			return;
		}

		// Hasta la salida la potencia base es la que han dejado los Carga_* de RaceManager
		if(!IRDSStatistics.GO)
		{
			miMotorPerfPeak = control.motorPerformancePeak;
		}

		if(miCoche != null)
		{
			enAgua = miCoche.estoyEnAgua;
		}

		// Dirección: botones (o mando) antes que el volante
		float giro = steering;
		if(CarManager.CarManagerScript != null && CarManager.CarManagerScript.izquierda)
		{
			giro = -1f;
		}
		else if(CarManager.CarManagerScript != null && CarManager.CarManagerScript.derecha)
		{
			giro = 1f;
		}
		else if(InputManager.Izquierda() + InputManager.Derecha() != 0)
		{
			giro = InputManager.Izquierda() + InputManager.Derecha();
		}

		// Mientras un power-up le tiene cogido, el coche va a su aire
		if(!recibiendoPowUp)
		{
			control.steerInput = Mathf.Clamp(giro, -1f, 1f);
		}

		// Acelerador: automático; el freno lo invierte y antes de la salida no empuja
		float motor = 1f;
		if(virtual_up == 1)
		{
			motor = -1f;
		}
		else if(virtual_up == -1)
		{
			motor = 0f;
		}
		else
		{
			if(enCesped)
			{
				motor = 0.5f;
			}
			// La sanción por alerones es un tanto por ciento de la potencia base
			if(miMotorPerfPeak > 0f)
			{
				motor *= Mathf.Clamp01(1f - perfPeakSancion / miMotorPerfPeak);
			}
		}
		// Los frenos que el juego ordena al coche (fuera de pista, apisonadora, electricidad) lo frenan como a los
		// de la IA: valen hasta que se leen, y se siguen ordenando mientras duran
		if(ordenes != null)
		{
			float freno = Mathf.Max(ordenes.brakeInput, ordenes.handBrakeInput);
			if(freno > 0f && motor > 0f)
			{
				motor = Mathf.Max(0f, motor - freno);
			}
			ordenes.brakeInput = 0f;
			ordenes.handBrakeInput = 0f;
		}
		control.motorInput = motor;
	}
}
