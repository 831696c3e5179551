/*
 * A pickup box that a trigger entry from layer 31 or 8 makes play a sound and hide, and that comes
 * back after three seconds. swichPowUp toggles the renderers, collider, sphere and glow together,
 * and RespawnPowUp calls it again after the wait. Disabling the collider prevents further pickups
 * until the box respawns.
 */
using UnityEngine;
using System.Collections;

public class powUpCube : MonoBehaviour {

	private RaceManager raceMan;

	public Transform frame;
	public Transform questionMark;
	public Transform shadow;
	public ParticleSystem glowFx;
	public Collider powUpCollider;
	public AudioSource powCogido;
	public Transform esferaPow;

	public AudioClip impactosMuro;
	public AudioClip[] PwSounds;

	// Use this for initialization
	void Start () {
		raceMan = GameObject.Find("Logica_Juego/RaceManager").GetComponent<RaceManager>();
	}

	/// <summary>
	/// Enabling this source only while sound is on makes the Play in OnTriggerEnter follow the
	/// setting.
	/// </summary>
	void Update(){
		if(GameManager.Sonido_Status){
			powCogido.enabled = true;
		}else{
			powCogido.enabled = false;
		}
	}

	void OnTriggerEnter(Collider other) {
		if(other.gameObject.layer==31 || other.gameObject.layer==8){
			powCogido.Play();
			swichPowUp(false);
			StartCoroutine(RespawnPowUp());
		}
	}

	void swichPowUp(bool estado) {
		frame.renderer.enabled = estado;
		questionMark.renderer.enabled = estado;
		powUpCollider.enabled = estado;
		this.shadow.renderer.enabled = estado;

		esferaPow.gameObject.SetActive(estado);

		if(!estado){
			this.glowFx.Stop();
		}else{
			this.glowFx.Play();
		}
	}

	IEnumerator RespawnPowUp() {
		yield return new WaitForSeconds(3);
		swichPowUp(true);
	}

	public void SonidoPw(int pwi){
		// Plays only when Sonido_Status is true, as the check in Update.
		if(GameManager.Sonido_Status){
			// pwi must be a valid index into PwSounds.
			audio.clip = PwSounds[pwi];
			audio.Play();
		}
	}
}
