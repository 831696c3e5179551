using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// La tienda de patrocinios (packs mdsponsorpack1..2 y mdlifemember): al mostrarse se registra en
/// InAppManager, que le avisa con Fin_trabajo() al acabar la compra. Cada botón del pack llama a
/// Comprar con su id md y muestra en su texto el precio que InAppManager ha cargado.
/// </summary>
public class CompraPatrocinios : MonoBehaviour
{
	public GameObject pantallaEspera;
	public Text[] precios;	// el texto del botón de cada pack, en el orden de los ids

	void OnEnable()
	{
		InAppManager.InAppManagerScript.CanvasPatrocinios = gameObject;
		CompraMonedas.MuestraPrecios(precios, InAppManager.mdsponsorpack1, InAppManager.mdsponsorpack2, InAppManager.mdlifemember);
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
