using UnityEngine;

public class sonidoON_OFF : MonoBehaviour {

	public AudioSource soundClick;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// A true Sonido_Status mutes this click sound.
		if(GameManager.Sonido_Status){
			soundClick.mute = true;
		}else{
			soundClick.mute = false;
		}


	}
}
