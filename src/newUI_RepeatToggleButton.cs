/*
 * Shows one of four images for a sound or music on/off button, chosen by the current GameManager
 * status and by whether the button is held. pressed and notpressed only set a held flag, and
 * Update then repaints every frame, so the image also follows status changes made elsewhere. The
 * status itself is never changed here, and exactly one of the four images ends up enabled in each
 * case.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class newUI_RepeatToggleButton : MonoBehaviour {

	public Image imagenON_pressed;
	public Image imagenON_NOTpressed;
	public Image imagenOFF_pressed;
	public Image imagenOFF_NOTpressed;
	/// <summary>
	/// Set by pressed and cleared by notpressed; Update reads it every frame.
	/// </summary>
	private bool buttonHeld;
	/// <summary>
	/// True makes every branch read GameManager.Sonido_Status; false makes it read
	/// GameManager.Musica_Status.
	/// </summary>
	public bool soySonido = true;
	// Use this for initialization
	void Start () {
		// Matches the not-held branch of Update, so the right unpressed image shows from the first
		// frame, before any Update runs.
		if (soySonido){
			if(GameManager.Sonido_Status){
				imagenOFF_NOTpressed.enabled = false;
				imagenOFF_pressed.enabled = false;
				imagenON_NOTpressed.enabled = true;
				imagenON_pressed.enabled = false;
			}else{
				imagenOFF_NOTpressed.enabled = true;
				imagenOFF_pressed.enabled = false;
				imagenON_NOTpressed.enabled = false;
				imagenON_pressed.enabled = false;
			}
		}else{
			if(GameManager.Musica_Status){
				imagenOFF_NOTpressed.enabled = false;
				imagenOFF_pressed.enabled = false;
				imagenON_NOTpressed.enabled = true;
				imagenON_pressed.enabled = false;
			}else{
				imagenOFF_NOTpressed.enabled = true;
				imagenOFF_pressed.enabled = false;
				imagenON_NOTpressed.enabled = false;
				imagenON_pressed.enabled = false;
			}
		}
	}
	
	/// <summary>
	/// Takes BaseEventData so it can serve as an event callback; it only records the hold, and the
	/// pressed image appears on the next Update.
	/// </summary>
	public void pressed(BaseEventData eventData) {
		buttonHeld = true;
	}
	
	public void notpressed(BaseEventData eventData) {
		buttonHeld = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Held shows the pressed variant of the current state; for example, sound on and held
		// enables only imagenON_pressed.
		if (buttonHeld) {
			if(soySonido){
				if (GameManager.Sonido_Status) {
					imagenOFF_NOTpressed.enabled = false;
					imagenOFF_pressed.enabled = false;
					imagenON_NOTpressed.enabled = false;
					imagenON_pressed.enabled = true;
				} else {
					imagenOFF_NOTpressed.enabled = false;
					imagenOFF_pressed.enabled = true;
					imagenON_NOTpressed.enabled = false;
					imagenON_pressed.enabled = false;
				}
			}else{
				if (GameManager.Musica_Status) {
					imagenOFF_NOTpressed.enabled = false;
					imagenOFF_pressed.enabled = false;
					imagenON_NOTpressed.enabled = false;
					imagenON_pressed.enabled = true;
				} else {
					imagenOFF_NOTpressed.enabled = false;
					imagenOFF_pressed.enabled = true;
					imagenON_NOTpressed.enabled = false;
					imagenON_pressed.enabled = false;
				}
			}
		}
		else {
			// Not held gives the same result as Start.
			if (soySonido) {
				if (GameManager.Sonido_Status) {
					imagenOFF_NOTpressed.enabled = false;
					imagenOFF_pressed.enabled = false;
					imagenON_NOTpressed.enabled = true;
					imagenON_pressed.enabled = false;
				} else {
					imagenOFF_NOTpressed.enabled = true;
					imagenOFF_pressed.enabled = false;
					imagenON_NOTpressed.enabled = false;
					imagenON_pressed.enabled = false;
				}
			}else{
				if (GameManager.Musica_Status) {
					imagenOFF_NOTpressed.enabled = false;
					imagenOFF_pressed.enabled = false;
					imagenON_NOTpressed.enabled = true;
					imagenON_pressed.enabled = false;
				} else {
					imagenOFF_NOTpressed.enabled = true;
					imagenOFF_pressed.enabled = false;
					imagenON_NOTpressed.enabled = false;
					imagenON_pressed.enabled = false;
				}
			}
		}
	
	
	}
}
