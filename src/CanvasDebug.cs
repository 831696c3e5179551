using UnityEngine;

/// <summary>
/// Mensajes de depuración (achievementsGC_GP): van al registro.
/// </summary>
public static class CanvasDebug
{
	public static void Write(string texto)
	{
		Debug.Log(texto);
	}
}
