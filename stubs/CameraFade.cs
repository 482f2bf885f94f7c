// Stand-in for the CameraFade script (not its code): a full-screen overlay of one colour, faded in or out by the player loop.
using System;
using UnityEngine;

public class CameraFade : MonoBehaviour {
	static CameraFade instance;
	static Texture2D overlay = new Texture2D { name = "CameraFade" };

	Color colour;
	bool isFadeIn;
	float duration;
	float startTime;
	Action onFadeFinish;

	// A new fade takes the place of the one running.
	public static void StartAlphaFade(Color colour, bool isFadeIn, float duration, float delay = 0, Action onFadeFinish = null) {
		if (instance == null) instance = new GameObject("CameraFade").AddComponent<CameraFade>();
		instance.colour = colour;
		instance.isFadeIn = isFadeIn;
		instance.duration = duration;
		instance.startTime = Time.time + delay;
		instance.onFadeFinish = onFadeFinish;
	}

	void OnGUI() {
		float t = duration > 0 ? Mathf.Clamp01((Time.time - startTime) / duration) : 1;
		colour.a = isFadeIn ? 1 - t : t;
		if (colour.a > 0) {
			GUI.color = colour;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), overlay);
			GUI.color = Color.white;
		}
		if (t >= 1 && onFadeFinish != null) {
			Action done = onFadeFinish;
			onFadeFinish = null;
			done();
		}
	}
}
