using UnityEngine;

public class FenceNoiseStart : MonoBehaviour {
	
	public  AudioClip noise;
	AudioSource audios;
	GameObject player;
	
	// Use this for initialization
	void Start () {
		// The player path is fixed; a renamed hierarchy makes Find return null and Start throws.
		player = GameObject.Find("/PlayerCharacter/SoundPlayOneShot");
		audios = player.audio;
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	void OnTriggerEnter(Collider other){
		
		if(other.tag == "Player"){
			player.audio.enabled = true;
           	// The clip plays before loop is set, and loop has no effect on PlayOneShot.
           	audios.PlayOneShot(noise, 1.0f);
			audios.loop = true;
		}
	}
	
	
	void OnTriggerExit(Collider pik){
		if(pik.tag == "Player"){
			audios.loop = false;
			// Stop cuts every clip on the shared source, including sounds started by other
			// scripts.
			audios.Stop();
			player.audio.enabled = false;

		}
	}
	
}
