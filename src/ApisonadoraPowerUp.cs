using UnityEngine;

/// <summary>
/// Apisonadora (prefabs ApisonadoraPref / ApisonadoraPrefTrans de carComponent): va colgada del lanzador del
/// coche que la usa, que le dice quién es con lanzadoPor. Cualquier otro coche que entra en su trigger queda
/// chafado: carComponent.Update lo frena, le quita los alerones y le devuelve la altura a los Tm_chafado segundos.
/// Un coche con escudo (capa 8) no se chafa.
/// El nombre de la clase es elegido: el script original del prefab no está en el proyecto.
/// </summary>
public class ApisonadoraPowerUp : MonoBehaviour
{
	private string lanzador;

	public void lanzadoPor(string nombre)
	{
		lanzador = nombre;
	}

	void OnTriggerEnter(Collider other)
	{
		carComponent coche = other.transform.root.GetComponent<carComponent>();
		if(coche == null || coche.mainObject.name == lanzador || coche.gameObject.layer == 8)
		{
			return;
		}

		coche.Estoy_chafado = true;
		coche.Tm_chafado = 0;

		Vector3 escala = coche.transform.localScale;
		escala.y = 0.5f;
		coche.transform.localScale = escala;
	}
}
