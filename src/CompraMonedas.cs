using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// La tienda de monedas (packs mdcoinpack1..5): al mostrarse se registra en
/// InAppManager, que le avisa con Fin_trabajo() al acabar la compra. Cada botón del pack llama a
/// Comprar con su id md y muestra en su texto el precio que InAppManager ha cargado.
/// </summary>
public class CompraMonedas : MonoBehaviour
{
	public GameObject pantallaEspera;
	public Text[] precios;	// el texto del botón de cada pack, en el orden de los ids

	void OnEnable()
	{
		InAppManager.InAppManagerScript.CanvasMonedas = gameObject;
		MuestraPrecios(precios, InAppManager.mdcoinpack1, InAppManager.mdcoinpack2, InAppManager.mdcoinpack3, InAppManager.mdcoinpack4, InAppManager.mdcoinpack5);
	}

	public static void MuestraPrecios(Text[] textos, params float[] valores)
	{
		for (int i = 0; i < textos.Length; i++)
		{
			textos[i].text = valores[i].ToString();
		}
	}

	public void Comprar(string mdId)
	{
		pantallaEspera.SetActive(true);
		InAppManager.InAppManagerScript.Comprar(mdId);
	}

	public void Fin_trabajo()
	{
		pantallaEspera.SetActive(false);
	}
}
