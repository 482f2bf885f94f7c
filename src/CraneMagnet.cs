using UnityEngine;
using System.Collections.Generic;
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(BoxCollider))]

//!--This is a script for the magnet which is used by the character to move around
public class CraneMagnet : MonoBehaviour {

	public Transform magnetPoint;
	public bool inRange = false;
	public float speed = 1;
	public float distFactor = 50;
	public float stickDistance = 1;
	private Vector3 offset;

	List<Transform> metalsInRange = new List<Transform>();
	List<Transform> stickingMetals = new List<Transform>();
	Rigidbody magnetRigidBody;
	CameraOrientedCharacterController controller;
	Magnet magnet;
	GameObject player;

	bool isCharged = true;
	public InterpretedMass mass = InterpretedMass.heavy;

	float startTime;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		controller = player.GetComponent<CameraOrientedCharacterController>();
		magnet = player.transform.FindChild("Magnet").GetComponent<Magnet>();
	}


	// Update is called once per frame
	void Update () {
		// The player is pulled only while both this crane and the player's magnet are charged.
		if(inRange && isCharged){
			if(magnet.GetIsCharged()){
				offset = magnetPoint.position - controller.gameObject.transform.position;
				// Once the player is within a millimetre of the magnet point, the player's magnet
				// is topped up to full power.
				if(offset.magnitude < 0.001f){
					magnet.SetMaxPower();
				}


				// The Lerp factor grows with time since entry, so the pull speeds up and snaps
				// fully once (Time.time - startTime) * speed reaches 1.
				player.transform.position =
					Vector3.Lerp(player.transform.position, magnetPoint.position, (Time.time - startTime) * speed) ;
			}else{
				inRange = false;
				startTime = Time.time;
				controller.isMagnetized = false;
			}
		}
	}

	void FixedUpdate(){
		if(isCharged && metalsInRange.Count > 0){
			for(int i = 0; i < metalsInRange.Count; i++){
				Metal m = metalsInRange[i].GetComponent<Metal>();
				
				Vector3 vecToMagnet = magnetPoint.position - metalsInRange[i].position;
				bool sticking = false;
				Vector3 stickPoint = Vector3.zero;

				// Sticking is tested only inside stickDistance; farther metal is only attracted.
				if(vecToMagnet.magnitude < stickDistance){

					Ray r = new Ray(metalsInRange[i].transform.position, vecToMagnet.normalized);
					RaycastHit hit = new RaycastHit();

					//Sweeps thru the metal max 10 time, to ignore hitting non electro metal
					for(int j = 0; j < 10; j++ ){
						if(Physics.Raycast(r,out hit, stickDistance)){
							if(hit.collider.tag == "ElectroMagnet" || hit.collider.gameObject.layer ==
							   LayerMask.NameToLayer("StickingMetal")){
								// A metal sticks only if this crane's mass class is at least the
								// mass the metal requires.
								if(mass >= m.requiredMass){
									stickPoint = hit.point;
									sticking = true;
									break;
								}
							}else{
								r.origin = hit.point - r.direction.normalized * metalsInRange[i].GetComponent<Metal>().radius;
							}
						}else{
							//Do not sweep anymore if no hit is detected (player is faster than metal)
							break;	
						}
					}
				}


				if(sticking){
					m.Attatch(stickPoint, (metalsInRange[i].position - magnetPoint.position).normalized, magnetPoint, false);
					stickingMetals.Add(metalsInRange[i]);
					// Stepping i back visits the metal that RemoveAt shifts into index i.
					metalsInRange.RemoveAt(i--);
				}else{
					m.attract((magnetPoint.position - metalsInRange[i].position) * magnet.strength,
				          magnet.maxMagnetSuckVelocity, mass);
				}
			}
		}
		// The list is cleared every physics step and refilled by OnTriggerStay, so it holds only
		// metals seen in the current step.
		metalsInRange.Clear();
	}

	public void Discharge(){
		// stickingMetals is emptied once detached, so a later discharge detaches nothing again.
		if(stickingMetals.Count > 0){
			for(int i = 0; i < stickingMetals.Count; i++){
				stickingMetals[i].GetComponent<Metal>().Detach();
			}
			stickingMetals.Clear();
		}
		isCharged = false;
	}
	
	public void Charge(){
		isCharged = true;
	}

	void OnTriggerEnter(Collider hit){
		if(hit.gameObject.tag == "Player"){
			startTime = Time.time;
		}
	}

	void OnTriggerStay(Collider hit){

		if(hit.gameObject.tag == "Player"){
			// Movement input is zeroed while magnetized so the pull alone moves the player.
			if(isCharged && magnet.GetIsCharged()){
				inRange = true;
				controller.isMagnetized = true;
				controller.SetMoveDirection(Vector3.zero);
			}else{
				controller.isMagnetized = false;
			}
		}

		if(hit.gameObject.layer == LayerMask.NameToLayer("Metal") && !metalsInRange.Contains(hit.transform)){
			metalsInRange.Add(hit.transform);
		}

	}
	void OnTriggerExit(Collider hit){
		if(hit.gameObject.tag == "Player"){
			inRange = false;
			// startTime resets to 0 here but is set to Time.time on entry, so the pull restarts
			// from zero.
			startTime = 0f;
			controller.isMagnetized = false;
		}
	}
}
