/*
 * Each frame, shrinks this object as it moves horizontally away from the object named Navigator.
 */
using UnityEngine;

public class StageTransform : MonoBehaviour {

	public float factorScale;
	private GameObject navigator;
	private float distance, localScale, actualScale;
	
	// Use this for initialization
	void Start () {
		navigator = GameObject.Find("Navigator");
		actualScale = gameObject.transform.localScale.x;
	}
	
	// Update is called once per frame
	void Update () {
		distance = Mathf.Abs(navigator.transform.position.x - gameObject.transform.position.x);
		// For example, actualScale 1, distance 10 and factorScale 5 give localScale 3, so the
		// applied scale is 1/3.
		localScale = actualScale + distance/factorScale;
		gameObject.transform.localScale = new Vector3(actualScale/localScale, actualScale/localScale, actualScale/localScale);
	}
}
