using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// Textos del juego en el idioma actual (StartGame.idi: "es", "en", "pt", "fr", "gr", "jp"). Los textos
/// están en data/idiomas.json: un objeto por idioma con clave -> texto. Una clave que falta en el idioma
/// actual se busca en inglés y, si tampoco está, se devuelve la propia clave. Va en la escena inicial,
/// pero IdiomaKey carga los textos la primera vez que se llama aunque el objeto no exista todavía.
/// </summary>
public class IdiomaManager : MonoBehaviour
{
	public static bool scriptIdiomaManagerLoaded = false;

	private static Dictionary<string, Dictionary<string, string>> textos;

	void Awake()
	{
		CargarTextos();
		scriptIdiomaManagerLoaded = true;
	}

	private static void CargarTextos()
	{
		if (textos != null)
		{
			return;
		}

		string ruta = Path.Combine(System.AppContext.BaseDirectory, "data", "idiomas.json");
		if (File.Exists(ruta))
		{
			textos = JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(ruta));
		}
		else
		{
			Debug.LogError("IdiomaManager: no encuentro " + ruta);
			textos = new Dictionary<string, Dictionary<string, string>>();
		}
	}

	public static string IdiomaKey(string key)
	{
		CargarTextos();

		Dictionary<string, string> idioma;
		string texto;
		if (textos.TryGetValue(StartGame.idi, out idioma) && idioma.TryGetValue(key, out texto))
		{
			return texto;
		}
		if (textos.TryGetValue("en", out idioma) && idioma.TryGetValue(key, out texto))
		{
			return texto;
		}
		return key;
	}

	// El nombre del idioma actual en ese idioma ("Español", "English"...)
	public static string DameMiIdioma()
	{
		return IdiomaKey("Idioma");
	}
}
