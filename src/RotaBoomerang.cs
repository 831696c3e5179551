/*
 * Drives a boomerang projectile. It spins each frame, or hides its mesh in MiniBikers mode.
 * Collisions decide whether it lifts, breaks on scenery, knocks over a car or passes through its
 * thrower. While it touches a Player-tagged object its own collider is turned off, and
 * OnCollisionExit turns it back on. In MiniBikers mode a plumas effect is spawned when it is
 * destroyed.
 */
using UnityEngine;

public class RotaBoomerang : MonoBehaviour {

	/// <summary>
	/// When false, only rigidbodies on layer 31 are knocked over. When true, any car not tagged
	/// "Player" is.
	/// </summary>
	public bool lanzadoPorPlayer;

    public GameObject plumas;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (!StartGame.MiniBikers)
        {
            // 800 degrees per second around local z, scaled by frame time.
            transform.Rotate(0, 0, 800*Time.deltaTime);
        }
        else
        {
            // Switched off every frame, so the mesh stays hidden for as long as this mode holds.
            transform.GetComponent<MeshRenderer>().enabled=false;
        }
	}

	void OnCollisionEnter(Collision other) {

		WheelCollider wheel = other.collider.GetComponent<WheelCollider>();
		if (wheel == null) {
			// Track surfaces are matched by material name, accepting both the plain name and the
			// "(Instance)" copy name. Touching one lifts the whole root up 1 unit.
			if ((other.collider.material.name == "TrackMaterial (Instance)") || (other.collider.material.name == "TrackMaterial") || (other.collider.material.name == "OffroadTrack (Instance)") || (other.collider.material.name == "OffroadTrack")) {
                transform.root.Translate (0,1,0);
			}
		}

		// Any "scenario" hit destroys the whole root and returns, before the car checks run.
		if (other.transform.tag == "scenario")
        {
            if(StartGame.MiniBikers)
            {
                Instantiate(plumas, transform.position, Quaternion.identity);
            }
              
            Destroy (transform.root.gameObject);
            return;
		}

		// Non-car objects end handling here and do not destroy the boomerang.
		if (other.transform.GetComponent<carComponent>() == null)
        {
			return;
		}

		if (!lanzadoPorPlayer) {
			// Both a rigidbody and layer 31 are required for the hit effect. The boomerang is
			// destroyed below either way.
			if (other.rigidbody && other.gameObject.layer == 31) {
				// A 10000 impulse torque around world z flips the car. The car is flagged as hit
				// and its Tm_boom timer is reset to 0.
				other.rigidbody.AddTorque (Vector3.forward * 10000, ForceMode.Impulse);
				other.transform.GetComponent<carComponent> ().me_ha_dado_boomerang = true;
				other.transform.GetComponent<carComponent> ().Tm_boom = 0;
                if (StartGame.MiniBikers)
                {
                    Instantiate(plumas, transform.position, Quaternion.identity);
                }
                    
			}
			Destroy (transform.root.gameObject);
		} else {
			// Any car not tagged "Player" is hit when the player threw the boomerang.
			if (other.transform.tag != "Player") {
				if (other.rigidbody) {
					other.rigidbody.AddTorque (Vector3.forward * 10000, ForceMode.Impulse);
					other.transform.GetComponent<carComponent> ().me_ha_dado_boomerang = true;
					other.transform.GetComponent<carComponent> ().Tm_boom = 0;
                    if (StartGame.MiniBikers)
                    {
                        Instantiate(plumas, transform.position, Quaternion.identity);
                    }
                        
                }
				Destroy (transform.root.gameObject);
			} else {
                // Touching the player's own car disables the collider matching the mode,
                // SphereCollider in MiniBikers and BoxCollider otherwise, so the boomerang passes
                // through.
                if (StartGame.MiniBikers)
                {
                    if (transform.GetComponent<SphereCollider>())
                    {
                        transform.GetComponent<SphereCollider>().enabled = false;
                    }
                }
                else
                {
                    if (transform.GetComponent<BoxCollider>())
                    {
                        transform.GetComponent<BoxCollider>().enabled = false;
                    }
                }
			}

		}
	}

	/// <summary>
	/// Runs on every contact exit and re-enables the same mode-matched collider.
	/// </summary>
	void OnCollisionExit(Collision other) {
        if (StartGame.MiniBikers)
        {
            if (transform.GetComponent<SphereCollider>())
            {
                transform.GetComponent<SphereCollider>().enabled = true;
            }
        }
        else
        {
            if (transform.GetComponent<BoxCollider>())
            {
                transform.GetComponent<BoxCollider>().enabled = true;
            }
        }
	}

	void OnDestroy()
	{
        // Runs when the root is destroyed, because destroying a root also destroys this child
        // object.
        if (StartGame.MiniBikers)
        {
            Instantiate(plumas, transform.position, Quaternion.identity);
        }

	}
}
