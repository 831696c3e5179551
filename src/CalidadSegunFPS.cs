using UnityEngine;

/// <summary>
/// Calidad según los FPS. A los 3 s de carrera RaceManager pone grabandoFPS: durante tiempoMedida segundos
/// cuenta los fotogramas y, si la media no llega a fpsMinimo, baja un punto la calidad gráfica.
/// Reset (RaceManager.retry) deja la medida a cero.
/// </summary>
public class CalidadSegunFPS : MonoBehaviour
{
	public static bool grabandoFPS;
	public static bool Reset;

	public float tiempoMedida = 5f;
	public float fpsMinimo = 20f;

	private float tiempoGrabado;
	private int fotogramas;

	void Update()
	{
		if(Reset)
		{
			Reset = false;
			grabandoFPS = false;
			tiempoGrabado = 0f;
			fotogramas = 0;
		}

		if(!grabandoFPS)
		{
			return;
		}

		tiempoGrabado += Time.unscaledDeltaTime;
		fotogramas++;

		if(tiempoGrabado >= tiempoMedida)
		{
			grabandoFPS = false;
			if(fotogramas / tiempoGrabado < fpsMinimo && Configuracion.quality > 0 && Configuracion.ConfiguracionScript != null)
			{
				Configuracion.ConfiguracionScript.ChangeQuality(Configuracion.quality - 1);
			}
			tiempoGrabado = 0f;
			fotogramas = 0;
		}
	}
}
