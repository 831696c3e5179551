using UnityEngine;

/// <summary>The race scenes: the tutorial scene "GameManager" and the race levels.</summary>
public static class EscenaCarrera
{
	public static void Registrar()
	{
		Engine.RegisterScene("GameManager", Build);
	}

	public static void Build()
	{
	}
}
