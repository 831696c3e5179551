using UnityEngine;

/// <summary>
/// Cubito de hielo (prefab cubitoHielo de carComponent). Al lanzarlo recibe quién lo lanza
/// (heSidolanzadoPor) y a quién debe la venganza el jugador (hayVenganzaHacia). El primer coche que entra en
/// su trigger, que no sea el que lo lanzó ni lleve escudo (capa 8), se congela (iceHit), apunta quién le ha
/// dado (reciboHieloDeOponente) y comprueba la venganza helada (reciboVenganza); el cubito desaparece.
/// El nombre de la clase es elegido: el script original del prefab no está en el proyecto.
/// </summary>
public class HieloPowerUp : MonoBehaviour
{
	private string lanzador;
	private string venganza = string.Empty;

	public void heSidolanzadoPor(string nombre)
	{
		lanzador = nombre;
	}

	public void hayVenganzaHacia(string nombre)
	{
		venganza = nombre;
	}

	void OnTriggerEnter(Collider other)
	{
		// Hasta saber quién lo ha lanzado no golpea (las motos lo sueltan antes de decírselo)
		if(lanzador == null)
		{
			return;
		}

		carComponent coche = other.transform.root.GetComponent<carComponent>();
		if(coche == null || coche.mainObject.name == lanzador || coche.gameObject.layer == 8)
		{
			return;
		}

		coche.iceHit();
		coche.reciboHieloDeOponente(lanzador);
		coche.reciboVenganza(venganza);
		Destroy(gameObject);
	}
}
