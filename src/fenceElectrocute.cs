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
			
			lightning = (GameObject)Instantiate (prefab, transform.position, Quaternion.identity);
			lightning.transform.rotation = gameObject.transform.rotation;
			lightning.transform.parent = gameObject.transform;
			
			// Each coroutine is handed its own lightning, so a second entry within 0.1 seconds
			// leaves none behind.
			StartCoroutine("TurnLightningOff", lightning);
			
		}
		
		
	}
	
	
	IEnumerator TurnLightningOff(GameObject bolt) {
		
		yield return new WaitForSeconds (0.1f);
		Destroy(bolt);
		
	}
}
