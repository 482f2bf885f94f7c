/*
 * Fades a light in as the player approaches, using its starting intensity as the maximum; the
 * light switches on within distance plus 1 and off beyond distance plus 2.
 */
using UnityEngine;

public class LightOnOff : MonoBehaviour {
	float intensity;
	Light l;
	GameObject player;

	public float distance = 20;
	float fadeLen = 2;


	// Use this for initialization
	void Start () {
		l = GetComponent<Light>();
		player = GameObject.FindGameObjectWithTag("Player");
		intensity = l.intensity;
		l.intensity = 0;
	}
	
	// Update is called once per frame
	void Update () {
		float playerDistance = (player.transform.position - gameObject.transform.position).magnitude;
		if(!l.enabled && playerDistance < distance + 1){
			l.enabled = true;
		}
		if(l.enabled && playerDistance >= distance+2){
			l.enabled = false;
			l.intensity = 0;
		}
		if(playerDistance < distance){		
			// With distance 20 and fadeLen 2, a player at 19 gives half intensity, and at 18 or
			// nearer gives full intensity.
			l.intensity = Mathf.Lerp(intensity, 0f, (playerDistance - (distance - fadeLen))/ fadeLen);
		}
	}
}
