using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// La ventana de alertas, común a todas las escenas: va en un objeto de la escena inicial que vive entre
/// escenas, con el hijo "Panel" (oculto) y dentro "Titulo" y "Texto" (Text) y "Boton1" y "Boton2" (cada uno
/// con un hijo "Text"). El título y los botones son claves de idioma; un botón sin clave no se muestra.
/// Al pulsar un botón (Boton(1) o Boton(2)) se cierra la ventana y el evento de la alerta hace su trabajo.
/// </summary>
public class AlertEventos : MonoBehaviour
{
	public static AlertEventos AlertEventosScript;

	private GameObject panel;
	private string eventoActual;

	void Awake()
	{
		AlertEventosScript = this;
		DontDestroyOnLoad(gameObject);
		panel = transform.Find("Panel").gameObject;
		panel.SetActive(false);
	}

	public static void Alerta(string titulo, string texto, bool textoEsClave, string boton1, string boton2, string evento)
	{
		StartGame.EstoyViendoUnaAlerta = true;
		if (AlertEventosScript == null)
		{
			Debug.LogError("AlertEventos: no hay ventana de alertas para " + evento + ": " + texto);
			return;
		}
		AlertEventosScript.Muestra(titulo, textoEsClave ? IdiomaManager.IdiomaKey(texto) : texto, boton1, boton2, evento);
	}

	private void Muestra(string titulo, string texto, string boton1, string boton2, string evento)
	{
		eventoActual = evento;
		panel.transform.Find("Titulo").GetComponent<Text>().text = IdiomaManager.IdiomaKey(titulo);
		panel.transform.Find("Texto").GetComponent<Text>().text = texto;
		PonBoton(panel.transform.Find("Boton1"), boton1);
		PonBoton(panel.transform.Find("Boton2"), boton2);
		panel.SetActive(true);
	}

	private void PonBoton(Transform boton, string clave)
	{
		boton.gameObject.SetActive(!string.IsNullOrEmpty(clave));
		boton.Find("Text").GetComponent<Text>().text = string.IsNullOrEmpty(clave) ? string.Empty : IdiomaManager.IdiomaKey(clave);
	}

	// Botón pulsado: 1 el primero, 2 el segundo
	public void Boton(int numero)
	{
		if (!panel.activeSelf)
		{
			return;
		}
		panel.SetActive(false);
		StartGame.EstoyViendoUnaAlerta = false;
		Evento(eventoActual, numero);
	}

	private static void Evento(string evento, int boton)
	{
		switch (evento)
		{
		case "Salir":
			if (boton == 1)
				Application.Quit();
			break;

		case "Temporada":
			if (boton == 1)		// Continuar la temporada en marcha
			{
				GameManager.Tipo_carrera_actual = GameManager.Tipos_Carrera.Temporada;
				FadeScenes.FadeScenesscript.fadein("SELECCION_COCHES");
			}
			else				// Nueva temporada: el menú la borra como una acabada y abre la dificultad
			{
				GameManager.temporadaAcabada = true;
				MenuEntrada.MenuEntradaScript.BotonesEntrada("TEMPORADA");
			}
			break;

		case "Top8":
			if (boton == 2)
				MenuEntrada.MenuEntradaScript.LlamarACorutinaRanking8();
			break;

		case "Ads_Interno":
			if (boton == 1)
				Application.OpenURL(StartGame.Url_anuncio_interno);
			break;

		case "VersionNueva":
			if (boton == 1)
				Application.OpenURL(urlTienda);
			break;

		case "Abandonar":
		case "AbandonarCamerasWOW":
			if (boton == 1)
				RaceManager.RaceManagerScript.Abandonar();
			break;

		case "ExitTutorial":	// Saltar el tutorial: se da por acabado, como al final del tercero
			if (boton == 1)
				Object.FindObjectOfType<Tutoriales>().AcabaTutorial();
			break;

		case "IrAEntradaDespuesDeError":
			FadeScenes.FadeScenesscript.fadein("ENTRADA");
			break;

		// Las alertas del final de carrera retienen la vuelta al navegador hasta que se cierran
		case "AlertaRating":
			if (boton == 1)
				Application.OpenURL(urlTienda);
			VolverAlNavegador();
			break;

		case "AlertaPromoFB":
		case "AlertaPromoFBRecordar":
			if (boton == 1)
			{
				PlayerPrefs.SetInt("ProposicionFB", 2);		// ya no se le recuerda
				Application.OpenURL(urlFacebook);
			}
			VolverAlNavegador();
			break;

		case "NoHayPatrociniosReintentos":	// "Tienda" abre la tienda de patrocinios si la escena la ha registrado
			if (boton == 1 && InAppManager.InAppManagerScript != null && InAppManager.InAppManagerScript.CanvasPatrocinios != null)
				InAppManager.InAppManagerScript.CanvasPatrocinios.SetActive(true);
			break;

		// "ErrorConnection", "exit_default", "CerrarVentana", "finalTorneo": sólo se cierra
		}
	}

	private static string urlTienda { get { return "market://details?id=com.example." + StartGame.NombreJuego.ToLower(); } }
	private static string urlFacebook { get { return "https://www.facebook.com/" + StartGame.NombreJuego; } }

	// Como RaceManager.llamaA_FinCarrera cuando no hay alerta
	private static void VolverAlNavegador()
	{
		if (GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Normal || GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Temporada)
		{
			FadeScenes.FadeScenesscript.fadein("TORNEO");
		}
		else if (GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Online || GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.HotRace)
		{
			FadeScenes.FadeScenesscript.fadein("ENTRADA");
		}
	}
}
