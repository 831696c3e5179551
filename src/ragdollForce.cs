using UnityEngine;

public class ragdollForce : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// A single upward push on the first frame.
		rigidbody.AddForce(Vector3.up * 2000.0f);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
