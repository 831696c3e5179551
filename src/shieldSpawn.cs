/*
 * Grows or shrinks the object's scale each frame by incrementaScale per second, depending on
 * animShield. Growth is clamped to targetScale and shrinking is clamped to zero, and only the x
 * component is checked for either clamp.
 */
using UnityEngine;

public class shieldSpawn : MonoBehaviour {

	public Vector3 targetScale;
	public Vector3 incrementaScale;
	public bool animShield = false;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if(this.animShield){
			this.spawnShield();
		}else{
			this.despawnShield();
		}

	}

	void spawnShield() {
		transform.localScale += incrementaScale * Time.deltaTime;
		if(transform.localScale.x > targetScale.x ){
			transform.localScale = targetScale;
		}
	}

	void despawnShield() {
		transform.localScale += -incrementaScale * Time.deltaTime;
		if(transform.localScale.x < 0 ){
			transform.localScale = new Vector3(0,0,0);
		}
	}
}
