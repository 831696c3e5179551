using UnityEngine;

/// <summary>Scene 0, the init scene.</summary>
public static class EscenaInit
{
	public static void Build()
	{
		GameObject camara = new GameObject("Main Camera");
		camara.tag = "MainCamera";
		camara.AddComponent<Camera>();
	}
}
