using UnityEngine;

/// <summary>The main menu scene, "Entrada".</summary>
public static class EscenaEntrada
{
	public static void Build()
	{
		CanvasTienda.Build();
	}
}
