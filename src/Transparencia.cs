using UnityEngine;

/// <summary>
/// Objeto del circuito con la etiqueta "ObjetosTransparencia". Con la cámara exterior, RaceManager pone
/// activaTransparenciaEnObjetos en cada fotograma en que el objeto tapa el coche; mientras tanto lleva el
/// material transparente y vuelve al suyo en cuanto deja de taparlo.
/// </summary>
public class Transparencia : MonoBehaviour
{
	public bool activaTransparenciaEnObjetos;

	public Material materialNormal;
	public Material materialTransparente;

	private bool soyTransparente;

	void Awake()
	{
		if(materialNormal == null)
		{
			materialNormal = renderer.material;
		}
	}

	void LateUpdate()
	{
		if(activaTransparenciaEnObjetos != soyTransparente)
		{
			CambiaMaterial();
		}
		activaTransparenciaEnObjetos = false;
	}

	// Pone el material que toca: transparente si algo lo ha pedido en este fotograma
	public void CambiaMaterial()
	{
		soyTransparente = activaTransparenciaEnObjetos && materialTransparente != null;
		renderer.material = soyTransparente ? materialTransparente : materialNormal;
	}
}
