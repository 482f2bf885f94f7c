/*
 * Moves two electric bolt effects along a fence at random intervals. Start measures the fence
 * collider and each bolt's arc renderer, then starts one repeating coroutine per bolt. Each pass
 * waits up to three seconds and places its bolt on the opposite side of local x 0 from the other
 * bolt. It then gives the bolt a random x rotation and swaps the two bolts' x positions when their
 * extents overlap.
 */
using UnityEngine;
using System.Collections;

public class FenceBolts : MonoBehaviour {

	public GameObject Bolt1;
	public GameObject Bolt2;
	
	
	Vector3 FenceSize;
	Vector3 Bolt1size;
	Vector3 Bolt2size;	
	float x1;
	float x2;

	float temp1;
	float temp2;
	
	// Use this for initialization
	void Start () {
		FenceSize = collider.bounds.size;
		
		Bolt1size = Bolt1.transform.FindChild("ElectricalArc_01_p").renderer.bounds.size;
		Bolt2size = Bolt2.transform.FindChild("ElectricalArc_01_p").renderer.bounds.size;
		
		StartCoroutine("MakeBolt1");
		StartCoroutine("MakeBolt2");
		
	}
	
	/// <summary>
	/// Maps Random.value from 0 to 1 onto min to max, so with min -2 and max 3 a value of 0.5 gives
	/// 0.5.
	/// </summary>
	float getRandom(float min, float max) {
		return (Random.value * (max - min) + min);
	}
	
	
	/// <summary>
	/// Treats each bolt as an x interval of its position plus or minus half its measured width, and
	/// counts gaps under 0.1 as overlap; spans of -1 to 1 and 1.05 to 3.05 still intersect.
	/// </summary>
	bool doIntersect(){
			
		return ((Bolt1.transform.localPosition.x + (Bolt1size.x / 2) - (Bolt2.transform.localPosition.x - (Bolt2size.x / 2))) >= -0.1f
           && (Bolt2.transform.localPosition.x + (Bolt2size.x / 2) - (Bolt1.transform.localPosition.x - (Bolt1size.x / 2))) >= -0.1f);
		
	}
	
	
	
	IEnumerator MakeBolt1() {
		
		
		yield return new WaitForSeconds(getRandom(0.0f, 3.0f)) ;
		
		if(Bolt2.transform.localPosition.x < 0f)  {
		x1 = getRandom(0.0f, FenceSize.x + Bolt1size.x);
		
		}
		else {
			x1 = getRandom(-FenceSize.x - Bolt1size.x, 0);
		}
		
		Bolt1.transform.localPosition = new Vector3(x1, Bolt1.transform.localPosition.y,Bolt1.transform.localPosition.z);
		Bolt1.transform.eulerAngles = new Vector3 (Random.Range(0,360), Bolt1.transform.eulerAngles.y, Bolt1.transform.eulerAngles.z);
	
			
		if (doIntersect ()){
			temp1 = Bolt1.transform.localPosition.x;
			Bolt1.transform.localPosition = new Vector3(Bolt2.transform.localPosition.x, Bolt1.transform.localPosition.y,Bolt1.transform.localPosition.z);
			Bolt2.transform.localPosition = new Vector3(temp1, Bolt2.transform.localPosition.y,Bolt2.transform.localPosition.z);
			
		}
		
		
		// Starting itself again by name repeats the cycle with a new random wait.
		StartCoroutine("MakeBolt1");
		}
		
	
	IEnumerator MakeBolt2() {
		
		yield return new WaitForSeconds(getRandom(0.0f, 3.0f)) ;
		
		if(Bolt1.transform.localPosition.x < 0f) {
		
		x2 = getRandom(0.0f, FenceSize.x + Bolt2size.x);
		}
		else {
			x2 = getRandom(-FenceSize.x - Bolt2size.x, 0);
		}
		Bolt2.transform.localPosition = new Vector3(x2, Bolt2.transform.localPosition.y ,Bolt2.transform.localPosition.z);
		Bolt2.transform.eulerAngles = new Vector3 (Random.Range(0,360), Bolt2.transform.eulerAngles.y, Bolt2.transform.eulerAngles.z);
	
		
		if (doIntersect ()){
			temp2 = Bolt2.transform.localPosition.x;
			Bolt2.transform.localPosition = new Vector3(Bolt1.transform.localPosition.x, Bolt2.transform.localPosition.y,Bolt2.transform.localPosition.z);
			Bolt1.transform.localPosition = new Vector3(temp2, Bolt1.transform.localPosition.y,Bolt1.transform.localPosition.z);
		}
		
		StartCoroutine("MakeBolt2");
	}
	
}
