using UnityEngine;

/// <summary>
/// Carga de los campeonatos (escena que no está aquí). Queda el número de campeonatos, uno por clave
/// "Campeonato_1".."Campeonato_6", los que repasa MenuEntrada.CheckNumberOfStars.
/// </summary>
public class LoadCampeonatos : MonoBehaviour
{
	public static int numChampionships = 6;
}
