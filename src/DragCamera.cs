using UnityEngine;

/// <summary>
/// Cámara de la selección de coches (escena que no está aquí). Sólo queda la lista de nombres de las
/// texturas de los coches que lee RaceManager.
/// </summary>
public class DragCamera : MonoBehaviour
{
	public static string[] texturasCochesNombres = new string[0];
}
