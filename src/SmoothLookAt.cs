/*
 * Turns an object toward a target each LateUpdate, easing and drifting to about 20 units away in
 * smooth mode, otherwise snapping and fading a stored alpha by distance.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Look At CS")]
public class SmoothLookAt : MonoBehaviour {

	public Transform target;
	public float damping = 6.0f;
	public bool smooth = true;
	public float minDistance = 10.0f;
	public string property = string.Empty;	
	private Color color;
	private float alpha = 1.0f;
	private Transform _myTransform;
	
	void Awake()
	{
		_myTransform = transform;

	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void LateUpdate()
	{
		if (target)
		{
			if (smooth)
			{
				Quaternion rotation = Quaternion.LookRotation(target.position - _myTransform.position);
               	_myTransform.rotation = Quaternion.Slerp(_myTransform.rotation, rotation, Time.deltaTime * damping);

				//Si la distancia entre el target y el myTransform es mayor a 20, ir hacia delante para alcanzarlo
				if(Vector3.Distance(target.position, _myTransform.position) > 20)
				{
					// Translate uses local axes, so this closes in at 4 units per second beyond 20
					// units and backs off within them.
					transform.Translate(Vector3.forward * Time.deltaTime * 4);
				}
				else
				{
					transform.Translate(-Vector3.forward * Time.deltaTime * 4);
				}

			}
			else
			{				
				// Points local back at the target, so the forward Translate below moves away from
				// it.
				_myTransform.rotation = Quaternion.FromToRotation(-Vector3.forward, (target.position - _myTransform.position).normalized);

                float dist = Vector3.Distance(target.position, _myTransform.position);
				transform.Translate(Vector3.forward * Time.deltaTime);
				if (dist < minDistance)
				{
					// Alpha drifts toward 0 inside minDistance and toward 1 outside it.
					alpha = Mathf.Lerp(alpha, 0.0f, Time.deltaTime * 2.0f);
				}
				else
				{
					alpha = Mathf.Lerp(alpha, 1.0f, Time.deltaTime * 2.0f);
				}
			}
		}
	}	
}
