/*
 * Spawns a splash where an object enters the water trigger, once per root object name until that
 * name leaves, and only with sound on. motosEnAgua holds the names currently inside. The two names
 * added in Start never splash and are never removed on exit.
 */
using UnityEngine;
using System.Collections.Generic;

public class waterSplash : MonoBehaviour {

	private RaceManager raceMan;

	public GameObject splashObject;

	private List<string> motosEnAgua = new List<string>();

	// Use this for initialization
	void Start () {
		raceMan = GameObject.Find("Logica_Juego/RaceManager").GetComponent<RaceManager>();
		motosEnAgua.Add("IVANOVICH_RESPAWN(Clone)");
		motosEnAgua.Add("MINIBIKER_SWIM");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		// Keying on the root name means several colliders of one object splash once, and objects
		// sharing a name share one entry.
		string gameObjectName=other.transform.root.gameObject.name;
		if (splashObject!= null && !motosEnAgua.Contains(gameObjectName) ){
			motosEnAgua.Add(gameObjectName);
			if(GameManager.Sonido_Status){
				Instantiate( this.splashObject, other.transform.position, other.transform.rotation);
			}
		}
	}

	void OnTriggerExit(Collider other){
		string gameObjectName=other.transform.root.gameObject.name;
		if(gameObjectName!="IVANOVICH_RESPAWN(Clone)" && gameObjectName!="MINIBIKER_SWIM"){
			if(motosEnAgua.Contains(gameObjectName)){
				motosEnAgua.Remove(gameObjectName);
			}
		}
	}
}
