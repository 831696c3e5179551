/*
 * Keeps a camera above and behind a target from a fixed world yaw, pulling it farther back and
 * higher as a car speeds up. Start picks the yaw and the min and max distance and height for the
 * current circuit. Update turns the car's velocidad into distance and height. LateUpdate places
 * the camera and sizes the rain particles to that distance. The ranges stay zero until Start has
 * run.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow CSharp")]
public class SmoothFollow : MonoBehaviour 
{
 
	private RaceManager raceMan;
	

	// The target we are following
	public Transform target;


	// The distance in the x-z plane to the target
	public float distance = 16.0f;
	// the height we want the camera to be above the target
	public float height = 19.0f;

	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	/// <summary>
	/// Fixed yaw in degrees of the camera's offset from the target; Start sets it per circuit, so
	/// the camera does not turn with the target.
	/// </summary>
	public float rotacion = 270f;
	/// <summary>
	/// Ends of the ranges Update blends between: the minimums apply at zero speed, the maximums at
	/// velocidad 30 or above.
	/// </summary>
	public float minDistance;
	public float minHeight;
	public float maxDistance;
	public float maxHeight;
	/// <summary>
	/// Holds the CarControl whose velocidad drives the zoom, read from its root object in
	/// MiniBikers mode.
	/// </summary>
	public GameObject MainObj;
	private Material material;
	
	/// <summary>
	/// Found only when rain is on at Start, and read in LateUpdate under the same flags.
	/// </summary>
	private GameObject particlesBounces;
	
	void Start()
	{
		raceMan = GameObject.Find("Logica_Juego/RaceManager").GetComponent<RaceManager>();
		material = raceMan.carreteraSeca;
		
		//si hay lluvia busco las partículas de lluvia
		if(GameManager.lluvia == 1 || GameManager.debug_lluviaForzada == 1){
			particlesBounces = GameObject.Find ("Logica_Circuito/CFX2_Rain");
		}
		
		// Every branch sets the same distance, height, damping and ranges; only rotacion differs,
		// and MiniBikers picks the smaller maximums.
		switch(GameManager.circuito){
		case 2:
		case 3:
		case 4:
		case 5:
		case 7:
		case 8:
		case 9:
		case 27:
		case 32:
		case 37:
			distance = 7f;
			height = 4.0f;
			minDistance = 7f;
			minHeight = 7f;
			if(StartGame.MiniBikers){
				maxDistance = 16f;
				maxHeight = 14f;
			}
			else{
				maxDistance = 28f;
				maxHeight = 30f;
			}
			heightDamping = 1f;
			rotationDamping = 1f;
			rotacion = 246f;
		break;
			
		case 1:
		case 11:
		case 12:
		case 13:
		case 17:
		case 18:
		case 19:
		case 21:
		case 22:
		case 23:
		case 24:
		case 25:
		case 26:
		case 28:
		case 29:
		case 30:
		case 31:
		case 33:
		case 35:
		case 38:
			distance = 7f;
			height = 4.0f;
			minDistance = 7f;
			minHeight = 7f;
			if(StartGame.MiniBikers){
				maxDistance = 16f;
				maxHeight = 14f;
			}
			else{
				maxDistance = 28f;
				maxHeight = 30f;
			}
			heightDamping = 1f;
			rotationDamping = 1f;
			rotacion = 488f;
		break;
			
		case 14:
		case 20:
		case 34:
		case 36:
			distance = 7f;
			height = 4.0f;
			minDistance = 7f;
			minHeight = 7f;
			if(StartGame.MiniBikers){
				maxDistance = 16f;
				maxHeight = 14f;
			}
			else{
				maxDistance = 28f;
				maxHeight = 30f;
			}
			heightDamping = 1f;
			rotationDamping = 1f;
			rotacion = 148f;
		break;
			
		case 6:
			distance = 7f;
			height = 4.0f;
			minDistance = 7f;
			minHeight = 7f;
			if(StartGame.MiniBikers){
				maxDistance = 16f;
				maxHeight = 14f;
			}
			else{
				maxDistance = 28f;
				maxHeight = 30f;
			}
			heightDamping = 1f;
			rotationDamping = 1f;
			rotacion = 106f;
		break;
			
		case 10:
			distance = 7f;
			height = 4.0f;
			minDistance = 7f;
			minHeight = 7f;
			if(StartGame.MiniBikers){
				maxDistance = 16f;
				maxHeight = 14f;
			}
			else{
				maxDistance = 28f;
				maxHeight = 30f;
			}
			heightDamping = 1f;
			rotationDamping = 1f;
			rotacion = 130f;
		break;
			
		case 15:
			distance = 7f;
			height = 4.0f;
			minDistance = 7f;
			minHeight = 7f;
			if(StartGame.MiniBikers){
				maxDistance = 16f;
				maxHeight = 14f;
			}
			else{
				maxDistance = 28f;
				maxHeight = 30f;
			}
			heightDamping = 1f;
			rotationDamping = 1f;
			rotacion = 55f;
		break;
			
		case 16:
			distance = 7f;
			height = 4.0f;
			minDistance = 7f;
			minHeight = 7f;
			if(StartGame.MiniBikers){
				maxDistance = 16f;
				maxHeight = 14f;
			}
			else{
				maxDistance = 28f;
				maxHeight = 30f;
			}
			heightDamping = 1f;
			rotationDamping = 1f;
			rotacion = 335f;
		break;
			
		case 39:
			distance = 7f;
			height = 4.0f;
			minDistance = 7f;
			minHeight = 7f;
			if(StartGame.MiniBikers){
				maxDistance = 16f;
				maxHeight = 14f;
			}
			else{
				maxDistance = 28f;
				maxHeight = 30f;
			}
			heightDamping = 1f;
			rotationDamping = 1f;
			rotacion = 246;
		break;
			
		default:
			distance = 7f;
			height = 4.0f;
			minDistance = 7f;
			minHeight = 7f;
			if(StartGame.MiniBikers){
				maxDistance = 16f;
				maxHeight = 14f;
			}
			else{
				maxDistance = 28f;
				maxHeight = 30f;
			}
			heightDamping = 1f;
			rotationDamping = 1f;
			rotacion = 246f;
		break;
		}
	}

	void Update()
	{
		if(StartGame.MiniBikers){
			// Mathf.Lerp clamps its fraction to 0..1, so velocidad 15 outside MiniBikers gives 7 +
			// 0.5 * (28 - 7) = 17.5.
			distance = Mathf.Lerp(minDistance, maxDistance, MainObj.transform.root.GetComponent<CarControl>().velocidad / 30);
			height = Mathf.Lerp(minHeight, maxHeight, MainObj.transform.root.GetComponent<CarControl>().velocidad / 30);
		}
		else{
			distance = Mathf.Lerp(minDistance, maxDistance, MainObj.GetComponent<CarControl>().velocidad / 30);
			height = Mathf.Lerp(minHeight, maxHeight, MainObj.GetComponent<CarControl>().velocidad / 30);
		}
	
		// Update runs before LateUpdate, so this shares the position from the previous frame's
		// placement.
		CamaraWOw.campos = transform.position;
	}

	void LateUpdate()
	{
		//Si por algún casual la cámara se va al suelo le hago un teletransporte
		if(target != null && transform.position.y - 1 < target.transform.position.y)
		{	
			// Camera less than one unit above the target keeps x and z but jumps 10 above it:
			// target y 5, camera y 5.5 gives 4.5 < 5, so y becomes 15.
			Vector3 teleport = target.transform.position;
			teleport.x = transform.position.x;
			teleport.y = teleport.y + 10f;
			teleport.z = transform.position.z;
			transform.position = teleport;
		}
		
		// Early out if we don't have a target
		if (!target)
			return;
		
                float wantedRotationAngle = target.eulerAngles.y;

                float wantedHeight = target.position.y + height;

                float currentRotationAngle = transform.eulerAngles.y;

                float currentHeight = transform.position.y;

                currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

                // Closes heightDamping * deltaTime of the gap per frame, e.g. 2% at damping 1 and
                // 0.02 s frames, while x and z snap.
                currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

                // With rotacion 270 the rotated forward is (-1, 0, 0), so the camera sits distance
                // units along +x from the target.
                Quaternion currentRotation = Quaternion.Euler(0, rotacion, 0);

                transform.position = target.position;
                // Steps back along that direction, then replaces y with the smoothed height.
                transform.position -= currentRotation * Vector3.forward * distance;                transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);

                transform.LookAt(target);
		
  		// Outside MiniBikers distance 7 gives size 0.25 and 28 gives 0.25 + 0.0625 * 21 = 1.5625;
  		// in MiniBikers distance 16 gives 0.55.
  		if(GameManager.lluvia == 1 || GameManager.debug_lluviaForzada == 1){
  			if(StartGame.MiniBikers)
				particlesBounces.GetComponent<ParticleSystem>().startSize = 0.25f + 0.0625f*(distance*0.3f);
			else
  				particlesBounces.GetComponent<ParticleSystem>().startSize = 0.25f + 0.0625f*(distance - 7f);
		}
  		
	}


}
