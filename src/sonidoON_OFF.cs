using UnityEngine;

public class sonidoON_OFF : MonoBehaviour {

	public AudioSource soundClick;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// The click sounds while Sonido_Status is true (sound on).
		if(GameManager.Sonido_Status){
			soundClick.mute = false;
		}else{
			soundClick.mute = true;
		}


	}
}
