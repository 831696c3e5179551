using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Ventana de configuración de los controles en carrera (panelConfigControles de RaceManager).
/// GetInitValues pone su deslizador "Sensibility" en la sensibilidad guardada al abrirla; al cerrarla
/// RaceManager lo vuelve a leer.
/// </summary>
public class ConfiguracionControles : MonoBehaviour
{
	public static ConfiguracionControles ConfiguracionControlesScript;

	void Awake()
	{
		ConfiguracionControlesScript = this;
	}

	public void GetInitValues()
	{
		transform.Find("Sensibility").GetComponent<Slider>().value = GameManager.controlSensibility;
	}
}
