using UnityEngine;

/// <summary>
/// Opciones gráficas de los menús de configuración: el nombre de la calidad actual, el cambio de calidad
/// y el cambio de resolución (un porcentaje de la resolución de la pantalla).
/// </summary>
public static class Opciones
{
	// Calidad 0 es la baja: RaceManager quita árboles, agua y partículas
	public static readonly string[] nombresCalidad = { "Low", "Medium", "High" };
	private static readonly int[] porcentajes = { 100, 75, 50 };
	private static int indiceResolucion;
	private static int anchoNativo;
	private static int altoNativo;

	public static string resolucionActual = "100%";

	public static string NombreCalidad()
	{
		return nombresCalidad[Configuracion.quality];
	}

	public static void CambiarCalidadGrafica()
	{
		Configuracion.ConfiguracionScript.ChangeQuality((Configuracion.quality + 1) % nombresCalidad.Length);
	}

	public static void ChangeResolution()
	{
		indiceResolucion = (indiceResolucion + 1) % porcentajes.Length;
		AplicaResolucion();
		PlayerPrefs.SetInt("Resolution", indiceResolucion);
	}

	// Al arrancar: guarda la resolución de la pantalla y aplica el porcentaje guardado
	public static void CargaResolucion()
	{
		anchoNativo = Screen.width;
		altoNativo	= Screen.height;
		indiceResolucion = PlayerPrefs.GetInt("Resolution", 0) % porcentajes.Length;
		AplicaResolucion();
	}

	private static void AplicaResolucion()
	{
		int p = porcentajes[indiceResolucion];
		Screen.SetResolution(anchoNativo * p / 100, altoNativo * p / 100, true);
		resolucionActual = p + "%";
	}
}
