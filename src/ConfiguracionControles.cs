using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Ventana de configuración de los controles en carrera (panelConfigControles de RaceManager).
/// GetInitValues pone su deslizador "Sensibility" en la sensibilidad guardada al abrirla; al cerrarla
/// RaceManager lo vuelve a leer. Sus interruptores cambian los controles invertidos y el botón de gas.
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

	// Interruptores de la ventana: cambian la opción, que RaceManager.CloseConfiguration aplica y guarda
	public void CambioInvertedControls()
	{
		GameManager.invertedButtons = 1 - GameManager.invertedButtons;
		MarcaOpcion(transform.Find("InvertedControls"), GameManager.invertedButtons);
	}

	public void CambioShowButtonGas()
	{
		GameManager.showButtonGas = 1 - GameManager.showButtonGas;
		MarcaOpcion(transform.Find("ShowButtonGas"), GameManager.showButtonGas);
	}

	// Muestra la marca CheckOn de una opción activada (1) y CheckOff de una desactivada (0)
	public static void MarcaOpcion(Transform opcion, int valor)
	{
		opcion.Find("CheckOff").GetComponent<Image>().enabled = valor == 0;
		opcion.Find("CheckOn").GetComponent<Image>().enabled = valor != 0;
	}
}
