using UnityEngine;

/// <summary>
/// Cámara de presentación ("Camera_Wow"): gira alrededor del coche del jugador (target, que pone
/// RaceManager) hasta que RaceManager la apaga para el semáforo. campos es la posición de la cámara
/// activa, que carComponent.changeCam usa para colocar la cámara del coche donde estaba ésta.
/// </summary>
public class CamaraWOw : MonoBehaviour
{
	public static Vector3 campos;

	public GameObject target;
	public float distancia = 8f;
	public float altura = 3f;
	public float velocidadGiro = 20f;

	private float angulo;

	void LateUpdate()
	{
		if(target == null)
		{
			return;
		}

		angulo += velocidadGiro * Time.deltaTime;
		Vector3 desplazamiento = Quaternion.Euler(0f, angulo, 0f) * new Vector3(0f, 0f, -distancia);
		transform.position = target.transform.position + desplazamiento + Vector3.up * altura;
		transform.LookAt(target.transform);

		campos = transform.position;
	}
}
