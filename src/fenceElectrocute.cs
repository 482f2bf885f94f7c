using UnityEngine;
using System.Collections;

public class fenceElectrocute : MonoBehaviour {

	public AudioSource electrocute;
	GameObject player;
	public AudioClip zap;
	Health4Player playerHealth;
	public GameObject prefab;

	GameObject lightning;
	// Use this for initialization
	void Start () {
		playerHealth = GameObject.FindGameObjectWithTag("Player").GetComponent<Health4Player>();
		// This source is shared with FenceNoiseStart, which disables it on exit.
		player = GameObject.Find("/PlayerCharacter/SoundPlayOneShot");
		electrocute = player.audio;
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider other){
		
		if(other.tag == "Player"){
			electrocute.enabled = true;			
			electrocute.PlayOneShot(zap, 1.0f);
			print ("zap!" + player.audio);
			
			// Damage equals the current health, so any touch of the fence kills the player.
			playerHealth.Interact(-playerHealth._current, CauseOfDeath.Fence);
			
			// The coroutine starts before the lightning is created; with a 0.1 second wait the
			// object always exists by the time it is destroyed.
			StartCoroutine("TurnLightningOff");
			
			// A second entry within 0.1 seconds overwrites the field, so the earlier instance is
			// never destroyed.
			lightning = (GameObject)Instantiate (prefab, transform.position, Quaternion.identity);
			lightning.transform.rotation = gameObject.transform.rotation;
			lightning.transform.parent = gameObject.transform;
			
		}
		
		
	}
	
	
	IEnumerator TurnLightningOff() {
		
		yield return new WaitForSeconds (0.1f);
		Destroy(lightning);
		
	}
}
