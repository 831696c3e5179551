using UnityEngine;
using System.Collections;

public class starAnims : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {

		if(GetComponent<TrailRenderer>()){
			transform.GetComponent<TrailRenderer>().enabled = false;
		}
		// Random delay of 0.1 to 0.6 s, so the stars do not animate in step.
		float rnd = Random.Range(0.1f,0.6f);
		yield return new WaitForSeconds(rnd);
		animation.Play();
		// The trail switches back on two seconds after start, whatever the delay.
		yield return new WaitForSeconds(2-rnd);
		if(GetComponent<TrailRenderer>()){
			transform.GetComponent<TrailRenderer>().enabled = true;
		}

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
