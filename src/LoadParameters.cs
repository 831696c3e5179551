using System.Globalization;
using UnityEngine;

/// <summary>
/// Datos guardados de los circuitos del campeonato o de la temporada que se corre, por nivel (0 = primero).
/// Va en la escena de carrera: Awake los lee de PlayerPrefs para que RaceManager los compare y los
/// actualice al acabar la carrera (y los vuelva a grabar con GetSetPlayerPrefs).
/// "Campeonato_N" (N = GameManager.campeonato): parejas "estrellas,record" por circuito.
/// "Temporada": tríos "posicion,puntos,tiempo" por carrera; numStages es el número de carreras.
/// </summary>
public class LoadParameters : MonoBehaviour
{
	public static float[] record = new float[0];
	public static int[] numStars = new int[0];
	public static int numStages;
	public static int[] position = new int[0];
	public static int[] points = new int[0];
	public static float[] lap = new float[0];

	void Awake()
	{
		string[] campeonato = Valores("Campeonato_" + GameManager.campeonato);
		int circuitos = Mathf.Max(Mathf.Max(GameManager.numCircuitosPorNivel, GameManager.nivel), campeonato.Length / 2);
		numStars = new int[circuitos];
		record = new float[circuitos];
		for(int i = 0; i < campeonato.Length / 2; i++)
		{
			numStars[i] = (int)Numero(campeonato[i * 2]);
			record[i] = Numero(campeonato[i * 2 + 1]);
		}

		string[] temporada = Valores("Temporada");
		numStages = GameManager.numCircuitosPorNivel;
		int carreras = Mathf.Max(Mathf.Max(numStages, GameManager.nivel), temporada.Length / 3);
		position = new int[carreras];
		points = new int[carreras];
		lap = new float[carreras];
		for(int i = 0; i < temporada.Length / 3; i++)
		{
			position[i] = (int)Numero(temporada[i * 3]);
			points[i] = (int)Numero(temporada[i * 3 + 1]);
			lap[i] = Numero(temporada[i * 3 + 2]);
		}
	}

	private static string[] Valores(string clave)
	{
		string linea = PlayerPrefs.GetString(clave);
		if(string.IsNullOrEmpty(linea))
		{
			return new string[0];
		}
		return linea.Split(',');
	}

	private static float Numero(string texto)
	{
		float valor;
		float.TryParse(texto, NumberStyles.Float, CultureInfo.InvariantCulture, out valor);
		return valor;
	}
}
