using UnityEngine;

/// <summary>
/// Cambia de escena. Va en la escena inicial y vive entre escenas. La clave que recibe es el nombre de la
/// escena ("CAMPEONATO", "SELECCION_COCHES", "TORNEO"), salvo "ENTRADA", que es la escena "Entrada".
/// </summary>
public class FadeScenes : MonoBehaviour
{
	public static FadeScenes FadeScenesscript;

	void Awake()
	{
		FadeScenesscript = this;
		DontDestroyOnLoad(gameObject);
	}

	public void fadein(string escena)
	{
		Application.LoadLevel(escena == "ENTRADA" ? "Entrada" : escena);
	}
}
