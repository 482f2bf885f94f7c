using UnityEngine;

public class FallingContainer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Any collision freezes the container where it hit and starts dust if a particle system
	/// exists.
	/// </summary>
	void OnCollisionEnter(){
		ParticleSystem dust = GetComponent<ParticleSystem>();
		if(dust != null){
			dust.enableEmission = true;
		}
		
		rigidbody.isKinematic = true;
	}
	
}
