// Stand-in for iTween (not its code): the camera fade overlay and ValueTo, tweened by the player loop.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	static iTween cameraFade;
	static Texture2D overlay = new Texture2D { name = "iTween CameraFade" };

	float from, to, time, startTime, value;
	string onupdate;
	bool running;

	public static void CameraFadeAdd() {
		cameraFade = new GameObject("iTween Camera Fade").AddComponent<iTween>();
	}

	// The overlay is drawn in the order the player loop calls OnGUI; depth is not modelled.
	public static void CameraFadeDepth(int depth) { }

	public static void CameraFadeTo(float amount, float time) {
		cameraFade.Tween(cameraFade.value, amount, time, null);
	}

	// Sends each value from "from" to "to" over "time" to the target's "onupdate" method.
	public static void ValueTo(GameObject target, Hashtable args) {
		target.AddComponent<iTween>().Tween((float)args["from"], (float)args["to"], (float)args["time"], (string)args["onupdate"]);
	}

	void Tween(float from, float to, float time, string onupdate) {
		this.from = from;
		this.to = to;
		this.time = time;
		this.onupdate = onupdate;
		startTime = Time.time;
		running = true;
	}

	void Update() {
		if (!running) return;
		float t = time > 0 ? Mathf.Clamp01((Time.time - startTime) / time) : 1;
		value = t < 1 ? Mathf.Lerp(from, to, t) : to;
		if (onupdate != null) gameObject.SendMessage(onupdate, value);
		if (t < 1) return;
		running = false;
		if (this != cameraFade) Destroy(this);
	}

	void OnGUI() {
		if (this != cameraFade || value <= 0) return;
		GUI.color = new Color(0, 0, 0, value);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), overlay);
		GUI.color = Color.white;
	}
}
