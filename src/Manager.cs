using UnityEngine;

/// <summary>
/// Unity attaches a MonoBehaviour only when its class name matches its file name.
/// </summary>
public class Manager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
