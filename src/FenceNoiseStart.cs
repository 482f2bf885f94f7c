/*
 * Loops a noise clip on the player's one-shot sound source while the player is inside this
 * trigger, and stops and disables that source on exit.
 */
using UnityEngine;

public class FenceNoiseStart : MonoBehaviour {
	
	public  AudioClip noise;
	AudioSource audios;
	GameObject player;
	
	// Use this for initialization
	void Start () {
		player = GameObject.Find("/PlayerCharacter/SoundPlayOneShot");
		audios = player.audio;
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	void OnTriggerEnter(Collider other){
		
		if(other.tag == "Player"){
			// The source is enabled first, since exit disables it.
			player.audio.enabled = true;
			audios.clip = noise;
			audios.loop = true;
			audios.Play();
		}
	}
	
	
	void OnTriggerExit(Collider other){
		if(other.tag == "Player"){
			audios.loop = false;
			audios.Stop();
			player.audio.enabled = false;

		}
	}
	
}
