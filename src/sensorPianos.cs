/*
 * Casts a ray straight down each frame while a current car exists. It plays the sibling Sparks
 * particles over a collider tagged piano and stops them otherwise, including when the ray hits
 * nothing.
 */
using UnityEngine;

public class sensorPianos : MonoBehaviour {
	
	private RaycastHit hit;
	
	// Update is called once per frame
	void Update () {
		if(IRDSStatistics.GetCurrentCar()!=null){
			if (Physics.Raycast(transform.position, -Vector3.up, out hit)){
				if(hit.collider.gameObject.tag=="piano"){
					gameObject.transform.Find("../Sparks").gameObject.GetComponent<ParticleSystem>().Play();
				}else{
					gameObject.transform.Find("../Sparks").gameObject.GetComponent<ParticleSystem>().Stop();
				}
			}else{
				gameObject.transform.Find("../Sparks").gameObject.GetComponent<ParticleSystem>().Stop();
			}
		}
	}
}
