/*
 * Hides the Game Center button on wake, then routes an achievements request by two flags. Only the
 * Google Play path opens a native achievements view; the Game Center path just logs.
 */
using UnityEngine;
using UnityEngine.UI;

public class achievementsGC_GP : MonoBehaviour {
	public bool soyGameCenter;
	public bool soyGoogleplay;
	public GameObject btnGameCenter;
	public GameObject bnGooglePlay;
	private GameCenter GCScript;

	// Use this for initialization
	void Awake () {
		btnGameCenter.SetActive(false);
	}

	void Start () {
		GCScript = GameObject.Find("GCManager").GetComponent<GameCenter>();

		if(GCScript != null){
			CanvasDebug.Write("Script GameCenter encontrado");
		}
	}

	public void buscaLogrosNativos(){
		// Exactly one flag must be true; both or neither falls through to the error log.
		if (soyGameCenter && !soyGoogleplay) {
			CanvasDebug.Write ("Entro por soyGameCenter");
	    } 
		else if(!soyGameCenter && soyGoogleplay){
			CanvasDebug.Write ("Entro por soyGooglePlay"); 
		// This uses the static GameCenter.GameCenterScript, not the GCScript found in Start.
		GameCenter.GameCenterScript.Ver_logros_GooglePLay ();
		} 
		else {
			CanvasDebug.Write ("Entro en Else");
			Debug.LogError("Script achievementGC_GP del objeto "+gameObject.name+" tiene las dos o ninguna booleanas activadas");
		}
	}
}
