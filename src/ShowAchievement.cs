/*
 * Fills an achievement banner's sprite, title, description and reward text for one achievement
 * index, then plays its entry animation and an optional sound. The exit animation is not triggered
 * here; another caller must invoke outAnimation to hide the banner.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowAchievement : MonoBehaviour {
	public GameObject logroBanner;
	public Image logroSprite;
	public Text logroTitulo,logroDescripcion,logroReward;
	public Sprite[] logrosSprites_MD;
	public Sprite[] logrosSprites_MB;
	public Animator logroAnims;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void rellenaDatosDeLogro(int numLogro,bool diario){
		// numLogro must be a valid index into whichever sprite array is chosen and into
		// GameManager.listaLogros.
		logroSprite.sprite = (!StartGame.MiniBikers) ? logrosSprites_MD[numLogro] : logrosSprites_MB[numLogro];
		logroTitulo.text = GameManager.listaLogros[numLogro].title;
		logroDescripcion.text = GameManager.listaLogros[numLogro].description;
		// The reward text is fixed per kind: daily achievements show the larger amount. Nothing
		// here grants the money.
		if (diario) {
			logroReward.text = "+4000$";
		} else {
			logroReward.text = "+250$";
		}
		inAnimation ();
	}

	private void inAnimation(){
		// The sound plays only while GameManager.Sonido_Status is true; the animation always
		// plays.
		if (GameManager.Sonido_Status)
			AudioManager.AudioM.PlayAudio ("SemaforoStart", 1f, 1f);
		logroAnims.Play("LogroCanvas_IN");
	}

	public void outAnimation(){
		Debug.Log ("Animacion de salida del banner del logro");
		logroAnims.Play("LogroCanvas_OUT");
	}
}
