/*
 * Swaps the seven power-up icons to their MBI sprites once at Start when in MiniBikers mode. None
 * of the images is null-checked, so all seven must be linked in that mode.
 */
using UnityEngine;

public class ReplacePowerUps : MonoBehaviour {

    public UnityEngine.UI.Image IconoTr, IconoAp, IconoAc, IconoSc, IconoBo, IconoNeu, IconoHie;
    public Sprite MBIconoTr, MBIconoAp, MBIconoAc, MBIconoSc, MBIconoBo, MBIconoNeu, MBIconoHie;

	// Use this for initialization
	void Start () {
        if (StartGame.MiniBikers)
        {
            IconoTr.sprite = MBIconoTr;
            IconoAp.sprite = MBIconoAp;
            IconoAc.sprite = MBIconoAc;
            IconoSc.sprite = MBIconoSc;
            IconoBo.sprite = MBIconoBo;
            IconoNeu.sprite = MBIconoNeu;
            IconoHie.sprite = MBIconoHie;
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
