using UnityEngine;

/// <summary>
/// Va en la escena inicial y sobrevive a los cambios de escena: carga y aplica la calidad gráfica y la
/// resolución guardadas. RaceManager la vuelve a aplicar con ChangeQuality.
/// </summary>
public class Configuracion : MonoBehaviour
{
	public static Configuracion ConfiguracionScript;
	public static bool scriptConfiguracionLoaded;
	public static int quality;
	// Se pone a true al acabar una carrera normal
	public static bool startGame;

	void Awake()
	{
		ConfiguracionScript = this;
		DontDestroyOnLoad(gameObject);

		ChangeQuality(PlayerPrefs.GetInt("Quality", Opciones.nombresCalidad.Length - 1));
		Opciones.CargaResolucion();

		Debug.Log("Configuracion: calidad " + Opciones.NombreCalidad() + ", resolucion " + Opciones.resolucionActual);
		scriptConfiguracionLoaded = true;
	}

	public void ChangeQuality(int nivel)
	{
		quality = nivel;
		QualitySettings.SetQualityLevel(nivel);
		PlayerPrefs.SetInt("Quality", nivel);
	}
}
