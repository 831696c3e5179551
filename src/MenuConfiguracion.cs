using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Los botones de la configuración (CanvasConfiguracion): sonido y música (guardados en "Sound" y
/// "Music" como en el menú de pausa de la carrera; AudioManager y los botones newUI_RepeatToggleButton
/// siguen los estados de GameManager), la calidad gráfica, y las tiendas de monedas y patrocinios.
/// </summary>
public class MenuConfiguracion : VentanaMenu
{
	public Text textGraficos;
	public GameObject canvasMonedas;
	public GameObject canvasPatrocinios;

	private void Click()
	{
		if (GameManager.Sonido_Status)
			AudioManager.AudioM.PlayAudio("Click", 1.0f, 1.0f);
	}

	public void Sonido()
	{
		Click();
		GameManager.Sonido_Status = !GameManager.Sonido_Status;
		GetSetPlayerPrefs.SetGenericPlayerPrefString("Sound", GameManager.Sonido_Status ? "ON" : "OFF");
	}

	public void Musica()
	{
		Click();
		GameManager.Musica_Status = !GameManager.Musica_Status;
		GetSetPlayerPrefs.SetGenericPlayerPrefString("Music", GameManager.Musica_Status ? "ON" : "OFF");
		if (GameManager.Musica_Status)
			AudioManager.AudioM.PlayMusic("Menu", 1.0f, 1.0f);
	}

	public void Graficos()
	{
		Click();
		Opciones.CambiarCalidadGrafica();
		textGraficos.text = IdiomaManager.IdiomaKey("Graficos") + ": " + Opciones.NombreCalidad();
	}

	public void Tienda()
	{
		Click();
		canvasMonedas.SetActive(true);
	}

	public void Patrocinios()
	{
		Click();
		canvasPatrocinios.SetActive(true);
	}
}
