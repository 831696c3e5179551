/*
 * Loads build scene 0 once per run via a static flag, then always destroys itself.
 */
using UnityEngine;

public class LoadInitScene : MonoBehaviour {

	void Awake () {
		if(!StartGame.initSceneEstaCargada)
		{
			Application.LoadLevel(0);
			StartGame.initSceneEstaCargada=true;
		}
		Destroy(gameObject);
	}
	
}
