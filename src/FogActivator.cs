using UnityEngine;

public class FogActivator : MonoBehaviour {
	Transform player;
	public bool isActive = false;
	public float interpolaterDistance = 4;
	public float maxFogDensity = 0.8f;

	public Color MainFogColor = Color.white;

	Fog fog;

	public bool IsActive{
		get{
			return isActive;
		}
	}

	public float Density{
		get{

			// Density is full inside the sphere and falls to zero over the last
			// interpolaterDistance before its edge.
			float distance = (player.position - gameObject.transform.position).magnitude;
			// Only the x scale is used, so the sphere is assumed to be uniformly scaled.
			float radius = gameObject.GetComponent<SphereCollider>().radius * transform.localScale.x;
			float secDistance = radius - interpolaterDistance;
			// Example: radius 10 and interpolaterDistance 4 give 0 at distance 6 and 1 at distance
			// 10; fadeFraction below 0 keeps maxFogDensity because Lerp clamps.
			float fadeFraction = (distance - secDistance) / interpolaterDistance;

			return Mathf.Lerp(maxFogDensity, 0f, fadeFraction <= 1 ? fadeFraction : 1);
		}
	}

	public Color FogColor{
		get{
			return MainFogColor;
		}
	}
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player").transform;
		fog = Camera.mainCamera.GetComponent<Fog>();
		// Each activator registers once with the camera's Fog; a missing Fog component throws
		// here.
		fog.AddFogActivator(this);
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerExit(Collider other){
		if(other.tag == "Player"){
			isActive = false;
		}		
	}

	void OnTriggerEnter(Collider other){
		if(other.tag == "Player"){
			isActive = true;
		}
	}
}
