using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Botones de control del coche en carrera. PowerUpLanzado (botón del power-up, o el mando desde
/// carComponent) dispara el power-up que lleva el coche del jugador; iconoPowerUp muestra el que lleva
/// (RaceManager.powerUpsImg, o powerUpsImg_MB en las motos) y se oculta cuando no lleva ninguno.
/// </summary>
public class BotonesControlCoche : MonoBehaviour
{
	public static BotonesControlCoche BotonesControlCocheScript;
	public Image iconoPowerUp;

	void Awake()
	{
		BotonesControlCocheScript = this;
	}

	void Update()
	{
		if(iconoPowerUp == null || IRDSStatistics.GetCurrentCar() == null || RaceManager.RaceManagerScript == null)
		{
			return;
		}

		int indice = IRDSStatistics.GetCurrentCar().GetComponent<carComponent>().powUpindex;
		iconoPowerUp.gameObject.SetActive(indice != -1);
		if(indice != -1)
		{
			iconoPowerUp.sprite = StartGame.MiniBikers ? RaceManager.RaceManagerScript.powerUpsImg_MB[indice] : RaceManager.RaceManagerScript.powerUpsImg[indice];
		}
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
