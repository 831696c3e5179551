/*
 * Handles a thrown tire's collisions. The tire is destroyed on touching something tagged Limites,
 * on hitting layer 31 (whose object is sent tireHit), or after more than rebotesMax other
 * collisions. A hit on the recorded launcher tagged Player adds one unit of progress to
 * achievement 32, or 30 in MiniBikers mode, until its target is reached.
 */
using UnityEngine;

public class tire : MonoBehaviour {

	public int rebotesMax;
	public GameObject neumatico;
	private int rebotes;
	private float anguloRebote;
	private ContactPoint punto;
	private Vector3 pointNormal;
	private float angle;
	private Ray downRay;
	private RaycastHit Hit;
	private string lanzadoPor;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision other){
		if(other.transform.tag=="Limites"){
			GameObject.Destroy(neumatico);
		}
		if(other.gameObject.layer==31){
			if(lanzadoPor!=null){
				if(other.gameObject.name==lanzadoPor){
					if(other.gameObject.tag=="Player"){
						int progreso;
						if(!StartGame.MiniBikers){
							progreso=StartGame.leeProgresoDelLogro(32);
							if(progreso<GameManager.listaLogros[32].objetivoProgression){
								StartGame.guardaProgresoDelLogro(32,1);
							}else{

							}
						}else{
							progreso=StartGame.leeProgresoDelLogro(30);
							if(progreso<GameManager.listaLogros[30].objetivoProgression){
								StartGame.guardaProgresoDelLogro(30,1);
							}else{
								
							}
						}
					}
				}
			}
			other.gameObject.SendMessage("tireHit",SendMessageOptions.DontRequireReceiver);
			GameObject.Destroy(neumatico);
		}else{
			rebotes++;
			// With rebotesMax 2, the third collision outside layer 31 destroys the tire.
			if(rebotes>rebotesMax){
				GameObject.Destroy(neumatico);
			}
		}
	}

	public void tamanyo_Nivel(float tamanyo){
		// Adds to the current scale, so repeated calls accumulate.
		gameObject.transform.localScale+=new Vector3(tamanyo,tamanyo,tamanyo);
	}
	
	public void rebotes_Nivel(int bounces){
		rebotesMax = bounces;
	}

	/// <summary>
	/// lanzadoPor is stored only when the launcher is the current car, so self-hit progress counts
	/// only for that car.
	/// </summary>
	public void heSidoLanzadoPor(string lanzador){
		if(lanzador==IRDSStatistics.GetCurrentCar().gameObject.name){
			lanzadoPor=lanzador;
		}
	}
}
