using UnityEngine;

public class GravityActivator : MonoBehaviour {

	public GameObject target;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other){
		if(other.tag == "Player"){
			TriggerEntered();
		}
	}
	
	public void TriggerEntered(){
		// Setting isKinematic false is needed too, or gravity has no effect on the body.
		target.GetComponent<Rigidbody>().useGravity = true;
		target.GetComponent<Rigidbody>().isKinematic = false;
	}
}
