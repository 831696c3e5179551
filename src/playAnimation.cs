using UnityEngine;

public class playAnimation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Plays the default clip of the legacy Animation component once, at start.
		animation.Play();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
