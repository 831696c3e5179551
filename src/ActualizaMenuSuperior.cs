using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Barra superior del menú con las monedas, las estrellas y los patrocinios del jugador.
/// Actualiza_Datos vuelve a escribir los textos desde GameManager (RaceManager lo llama mientras suma
/// las estrellas y el premio del fin de carrera).
/// </summary>
public class ActualizaMenuSuperior : MonoBehaviour
{
	public static ActualizaMenuSuperior ActualizaMenuSuperiorScript;

	public Text textoMonedas;
	public Text textoEstrellas;
	public Text textoPatrocinios;

	void Awake()
	{
		ActualizaMenuSuperiorScript = this;
	}

	void Start()
	{
		Actualiza_Datos();
	}

	public void Actualiza_Datos()
	{
		if(textoMonedas != null)
		{
			textoMonedas.text = GameManager.monedas.ToString("n0");
		}
		if(textoEstrellas != null)
		{
			textoEstrellas.text = GameManager.estrellas.ToString();
		}
		if(textoPatrocinios != null)
		{
			textoPatrocinios.text = GameManager.patrocinios.ToString();
		}
	}
}
