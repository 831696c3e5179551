using UnityEngine;

/// <summary>
/// Raíz del boomerang lanzado (su hijo "Boomerang" gira con RotaBoomerang y resuelve los golpes).
/// Avanza a vel_pos y, si tiene Target (el coche de delante), gira hacia él a razón de vel_rot por
/// segundo; sin Target va recto. carComponent lo destruye al acabar su tiempo.
/// </summary>
public class Boomerang : MonoBehaviour
{
	public GameObject Target;
	public float vel_pos;
	public float vel_rot;

	void Update()
	{
		if(Target != null)
		{
			Quaternion haciaTarget = Quaternion.LookRotation(Target.transform.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, haciaTarget, Mathf.Clamp01(vel_rot * Time.deltaTime));
		}
		transform.Translate(Vector3.forward * vel_pos * Time.deltaTime);
	}
}
