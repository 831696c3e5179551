using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Botones de control del coche en carrera. PowerUpLanzado (botón del power-up, o el mando desde
/// carComponent) dispara el power-up que lleva el coche del jugador; iconoPowerUp muestra el que lleva
/// (RaceManager.powerUpsImg, o powerUpsImg_MB en las motos) y se oculta cuando no lleva ninguno.
/// Los botones táctiles (izquierda, derecha, freno, gas y volante) llaman al pulsarse y al soltarse
/// (EventTrigger PointerDown / PointerUp) a sus receptores, que dan el estado que lee RaceManager.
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

	public void PulsaIzquierda(BaseEventData eventData) { GameManager.estoyPulsandoIzquierda = true; }
	public void SueltaIzquierda(BaseEventData eventData) { GameManager.estoyPulsandoIzquierda = false; }
	public void PulsaDerecha(BaseEventData eventData) { GameManager.estoyPulsandoDerecha = true; }
	public void SueltaDerecha(BaseEventData eventData) { GameManager.estoyPulsandoDerecha = false; }
	public void PulsaFreno(BaseEventData eventData) { GameManager.estoyPulsandoFreno = true; }
	public void SueltaFreno(BaseEventData eventData) { GameManager.estoyPulsandoFreno = false; }
	public void PulsaAcelerador(BaseEventData eventData) { GameManager.estoyPulsandoAcelerador = true; }
	public void SueltaAcelerador(BaseEventData eventData) { GameManager.estoyPulsandoAcelerador = false; }
	public void TocaVolante(BaseEventData eventData) { GameManager.estoyTocandoVolante = true; }
	public void SueltaVolante(BaseEventData eventData) { GameManager.estoyTocandoVolante = false; }
}
