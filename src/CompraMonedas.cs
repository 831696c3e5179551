using UnityEngine;

/// <summary>
/// La tienda de monedas (packs mdcoinpack1..5): al mostrarse se registra en
/// InAppManager, que le avisa con Fin_trabajo() al acabar la compra. Cada botón del pack llama a
/// Comprar con su id md.
/// </summary>
public class CompraMonedas : MonoBehaviour
{
	public GameObject pantallaEspera;

	void OnEnable()
	{
		InAppManager.InAppManagerScript.CanvasMonedas = gameObject;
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
