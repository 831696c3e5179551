using UnityEngine;

/// <summary>
/// La tienda de patrocinios (packs mdsponsorpack1..2 y mdlifemember): al mostrarse se registra en
/// InAppManager, que le avisa con Fin_trabajo() al acabar la compra. Cada botón del pack llama a
/// Comprar con su id md.
/// </summary>
public class CompraPatrocinios : MonoBehaviour
{
	public GameObject pantallaEspera;

	void OnEnable()
	{
		InAppManager.InAppManagerScript.CanvasPatrocinios = gameObject;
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
