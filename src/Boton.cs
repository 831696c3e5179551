using UnityEngine;

public class Boton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp(){
		// Sends the root object's name to the main camera; Seleccionado needs a receiver there, or
		// SendMessage logs an error.
		Camera.main.SendMessage ("Seleccionado", transform.root.name);
	}

	void OnMouseDown(){
		// The button-press message goes out only in the SeleccionCoches scene.
		if(Application.loadedLevelName == "SeleccionCoches"){
			Camera.main.SendMessage ("Estoy_EnBoton");
		}
	}

}
