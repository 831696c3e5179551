using UnityEngine;
using UnityEngine.UI;

/// <summary>What the scene builders share: objects made along a path, and blank placeholder art.</summary>
public static class Escena
{
	// The object at "a/b/c" under the parent, made with the missing steps
	public static GameObject Nodo(GameObject padre, string ruta)
	{
		GameObject actual = padre;
		foreach (string nombre in ruta.Split('/'))
		{
			Transform hijo = actual.transform.Find(nombre);
			if (hijo == null)
			{
				GameObject nuevo = new GameObject(nombre);
				nuevo.transform.parent = actual.transform;
				hijo = nuevo.transform;
			}
			actual = hijo.gameObject;
		}
		return actual;
	}

	// The camera of a scene loaded after scene 0, with LoadInitScene (it loads scene 0 first when the game starts in that scene)
	public static GameObject Camara()
	{
		new GameObject("LoadInitScene").AddComponent<LoadInitScene>();
		GameObject camara = new GameObject("Main Camera");
		camara.tag = "MainCamera";
		camara.AddComponent<Camera>();
		return camara;
	}

	public static Text Texto(GameObject padre, string ruta)
	{
		return Nodo(padre, ruta).AddComponent<Text>();
	}

	public static Sprite Arte(string nombre)
	{
		return new Sprite { name = nombre };
	}

	public static AudioClip Clip(string nombre)
	{
		return new AudioClip { name = nombre };
	}
}
