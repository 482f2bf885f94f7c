using UnityEngine;

//A piece of metal that magnets pull and stick, when their mass is enough for it
[RequireComponent(typeof(Rigidbody))]
public class Metal : MonoBehaviour {

	public InterpretedMass requiredMass = InterpretedMass.light;
	public float radius = 0.5f;

	public void attract(Vector3 force, float maxVelocity, InterpretedMass mass){
		if(mass >= requiredMass){
			rigidbody.AddForce(force);
			if(rigidbody.velocity.magnitude > maxVelocity){
				rigidbody.velocity = rigidbody.velocity.normalized * maxVelocity;
			}
		}
	}

	// Sticks the metal radius away from point, along direction, and lets it move with magnetPoint.
	public void Attatch(Vector3 point, Vector3 direction, Transform magnetPoint, bool flag){
		rigidbody.isKinematic = true;
		rigidbody.velocity = Vector3.zero;
		transform.position = point + direction * radius;
		transform.parent = magnetPoint;
		gameObject.layer = LayerMask.NameToLayer("StickingMetal");
	}

	public void Detach(){
		rigidbody.isKinematic = false;
		transform.parent = null;
		gameObject.layer = LayerMask.NameToLayer("Metal");
	}
}
