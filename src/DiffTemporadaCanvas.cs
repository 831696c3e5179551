using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// La ventana de elegir la dificultad de la temporada: su título y, por cada dificultad (fácil, normal,
/// difícil), el nombre y las monedas que se ganan (GameManager.monedasDificultades).
/// </summary>
public class DiffTemporadaCanvas : MonoBehaviour
{
	public static DiffTemporadaCanvas DiffTemporadaCanvasScript;

	public Text titulo;
	public Text[] dificultades;		// 3 textos: fácil, normal, difícil

	private static readonly string[] claves = { "Facil", "Normal", "Dificil" };

	void Awake()
	{
		DiffTemporadaCanvasScript = this;
	}

	void OnEnable()
	{
		RefrescarTextos();
	}

	public void RefrescarTextos()
	{
		titulo.text = IdiomaManager.IdiomaKey("Temporada");
		for (int i = 0; i < dificultades.Length; i++)
		{
			dificultades[i].text = IdiomaManager.IdiomaKey(claves[i]) + "\n$" + GameManager.monedasDificultades[i].ToString("n0");
		}
	}
}
