using UnityEngine;

/// <summary>
/// Objeto "CarManager" de la escena de carrera: guarda los botones de dirección que pulsa el jugador
/// (RaceManager.ProcesaElEstadoDeLaDireccion; CarMain los aplica) y cambia la cámara del coche del jugador.
/// </summary>
public class CarManager : MonoBehaviour
{
	public static CarManager CarManagerScript;

	public bool izquierda;
	public bool derecha;
	public bool powerUpCogido;

	void Awake()
	{
		CarManagerScript = this;
	}

	// Pone en el coche del jugador la cámara de GameManager.camaraGuardada
	public void cambiarCamara()
	{
		if(IRDSStatistics.GetCurrentCar() != null)
		{
			IRDSStatistics.GetCurrentCar().GetComponent<carComponent>().changeCam();
		}
	}
}
