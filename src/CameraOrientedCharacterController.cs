using UnityEngine;

//Moves the player each frame; the input axes are turned to where the main camera looks
public class CameraOrientedCharacterController : MonoBehaviour {

	public float speed = 5;
	public bool isMagnetized = false;
	Vector3 moveDirection = Vector3.zero;

	public void SetMoveDirection(Vector3 direction){
		moveDirection = direction;
	}

	void Update () {
		// While magnetized the magnet sets the direction, so the input is left alone.
		if(!isMagnetized){
			Vector3 forward = Camera.mainCamera.transform.forward;
			forward.y = 0;
			forward = forward.normalized;
			Vector3 right = new Vector3(forward.z, 0, -forward.x);
			SetMoveDirection(forward * Input.GetAxis("Vertical") + right * Input.GetAxis("Horizontal"));
		}
		transform.position += moveDirection * speed * Time.deltaTime;
	}
}
