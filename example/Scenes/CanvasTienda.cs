using UnityEngine;

/// <summary>The store's part of the menu scene: InAppManager and the coin and sponsor canvases.</summary>
public static class CanvasTienda
{
	public static void Build()
	{
	}
}
