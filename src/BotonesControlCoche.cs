using UnityEngine;

/// <summary>
/// Botones de control del coche en carrera. PowerUpLanzado (botón del power-up, o el mando desde
/// carComponent) dispara el power-up que lleva el coche del jugador.
/// </summary>
public class BotonesControlCoche : MonoBehaviour
{
	public static BotonesControlCoche BotonesControlCocheScript;

	void Awake()
	{
		BotonesControlCocheScript = this;
	}

	public void PowerUpLanzado()
	{
		if(IRDSStatistics.GetCurrentCar() == null)
		{
			return;
		}

		carComponent coche = IRDSStatistics.GetCurrentCar().GetComponent<carComponent>();
		if(coche.powUpindex != -1)
		{
			coche.ActivatePowUp(coche.powUpindex);
		}
	}
}
