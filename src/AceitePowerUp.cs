using UnityEngine;

/// <summary>
/// Mancha de aceite (coches) o de mantequilla (motos), prefabs aceitePref / mantequilla de carComponent.
/// nivelAceite_Size la agranda y nivelAceite_Time le da la vida en segundos. El coche que entra en su trigger
/// patina (hePisadoAceite o hePisadoMantequilla, con su tiempo desde cero), salvo si lleva escudo (capa 8).
/// El nombre de la clase es elegido: el script original del prefab no está en el proyecto.
/// </summary>
public class AceitePowerUp : MonoBehaviour
{
	public void nivelAceite_Size(float tamanyo)
	{
		transform.localScale = transform.localScale * tamanyo;
	}

	public void nivelAceite_Time(float tiempo)
	{
		Destroy(gameObject, tiempo);
	}

	void OnTriggerEnter(Collider other)
	{
		carComponent coche = other.transform.root.GetComponent<carComponent>();
		if(coche == null || coche.gameObject.layer == 8)
		{
			return;
		}

		if(StartGame.MiniBikers)
		{
			coche.hePisadoMantequilla = true;
			coche.Tm_mantequilla = 0;
		}
		else
		{
			coche.hePisadoAceite = true;
			coche.Tm_aceite = 0;
		}
	}
}
