/*
 * In MiniBikers mode, swaps up to four control images to their MBI sprites once at Start. Each
 * image is null-checked, so any slot may be left unlinked. In the other mode nothing changes.
 */
using UnityEngine;

public class ReplaceConfControles : MonoBehaviour {


    public UnityEngine.UI.Image control1;
    public UnityEngine.UI.Image control2;
    public UnityEngine.UI.Image control3;
    public UnityEngine.UI.Image control4;
    public Sprite MBIcontrol1;
    public Sprite MBIcontrol2;
    public Sprite MBIcontrol3;
    public Sprite MBIcontrol4;
    // Use this for initialization
    void Start () {
        // Read only at Start, so changing the mode later does not swap the sprites back.
        if (StartGame.MiniBikers)
        {
            if (control1 != null)
            {
                control1.sprite = MBIcontrol1;
            }
            if (control2 != null)
            {
                control2.sprite = MBIcontrol2;
            }
            if (control3 != null)
            {
                control3.sprite = MBIcontrol3;
            }
            if (control4 != null)
            {
                control4.sprite = MBIcontrol4;
            }
        }
	}
	
	// Update is called once per frame
	void Update () {

	}
}
