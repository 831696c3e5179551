/*
 * A car sensor that reads the physics material name of whatever it touches during each physics
 * step and drives the car from it. Track gives full throttle, grass gives half throttle, and
 * offroad gives full brake and handbrake and sets estoyEnAgua. Roots whose name contains "P_" also
 * set the static CarMain.enCesped, and on grass or offroad they clear RaceManager's
 * logroBuenConductor.
 */
using UnityEngine;

public class sensor : MonoBehaviour {

	private carComponent carComp;
	private IRDSCarControllInput carInputsIA;

	// Use this for initialization
	void Start () {
		// Both components come from the root object, so the sensor must sit under a car that
		// carries carComponent and IRDSCarControllInput.
		carComp = transform.root.GetComponent<carComponent>();
		carInputsIA = transform.root.GetComponent<IRDSCarControllInput>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerStay(Collider other){
		if(other.sharedMaterial!=null){
			// Names ending in " (Instance)" are matched too, because Unity gives an instanced
			// material copy that suffix.
			if(other.sharedMaterial.name=="TrackMaterial" || other.sharedMaterial.name=="TrackMaterial (Instance)" || other.sharedMaterial.name=="motorespwn" || other.sharedMaterial.name=="motorespwn (Instance)"){
				carComp.estoyEnAgua = false;
				if(transform.root.name.Contains("P_")){
					CarMain.enCesped = false;
				}
				carInputsIA.setThrottleInput(1);
				carInputsIA.setBrakeInput(0);
				carInputsIA.setHandBrakeInput(0);

			}else if(other.sharedMaterial.name=="Grass" || other.sharedMaterial.name=="Grass (Instance)"){
				carComp.estoyEnAgua = false;
				if(transform.root.name.Contains("P_")){
					RaceManager.RaceManagerScript.logroBuenConductor=false;
					CarMain.enCesped = true;
				}
				carInputsIA.setThrottleInput(0.5f);
				carInputsIA.setBrakeInput(0);
				carInputsIA.setHandBrakeInput(0);
			}else if(other.sharedMaterial.name=="OffroadTrack" || other.sharedMaterial.name=="OffroadTrack (Instance)"){
				carComp.estoyEnAgua = true;
				if(transform.root.name.Contains("P_")){
					CarMain.enCesped = false;
					RaceManager.RaceManagerScript.logroBuenConductor=false;
				}
				carInputsIA.setThrottleInput(0);
				carInputsIA.setBrakeInput(1);
				carInputsIA.setHandBrakeInput(1);
			}else{

			}
		}
	}
}
