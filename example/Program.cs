// The start: builds the example scene in code, as Unity would load it from the editor, and plays it on the stand-in player loop.
using System;
using System.Reflection;
using UnityEngine;

public static class Level {
	public static GameObject player, container;
	public static Fog fog;
	public static Magnet magnet;
	public static Health4Player health;
	public static AudioSource sound;
	public static CraneMagnet crane;
	public static Metal[] metals;
	public static FenceBolts fence;
	public static Light lamp;
	public static FogActivator[] zones;

	/// <summary>
	/// The parent is set first and the parent setter keeps world position, so x, y, z are world
	/// coordinates: Bolt1 at -5, 5, 70 under the fence at (0, 5, 70) gets local (-5, 0, 0).
	/// </summary>
	static GameObject Make(string name, float x, float y, float z, Transform parent = null, string tag = "Untagged") {
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// ?? checks the plain reference, so an existing BoxCollider is resized rather than a second
	/// one added.
	/// </summary>
	static BoxCollider Box(GameObject go, float x, float y, float z, bool isTrigger) {
		BoxCollider box = go.GetComponent<BoxCollider>() ?? go.AddComponent<BoxCollider>();
		box.size = new Vector3(x, y, z);
		box.isTrigger = isTrigger;
		return box;
	}

	// Fills the art and sound slots that the editor would, with blank placeholders named after them.
	static T Placeholders<T>(T script) where T : MonoBehaviour {
		// GetFields finds only public fields and the type test is exact, so private slots and
		// fields of other types stay as they are.
		foreach (FieldInfo f in typeof(T).GetFields()) {
			if (f.FieldType == typeof(Texture) || f.FieldType == typeof(Texture2D)) f.SetValue(script, new Texture2D { name = f.Name });
			if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip { name = f.Name });
		}
		return script;
	}

	static FogActivator Zone(string name, float z, Color colour) {
		GameObject go = Make(name, 0, 1, z);
		// The default radius 0.5 times scale 8 makes a trigger of radius 4: the red zone spans z
		// 16 to 24 and the blue one 26 to 34.
		go.transform.localScale = Vector3.one * 8;
		go.AddComponent<SphereCollider>().isTrigger = true;
		FogActivator zone = go.AddComponent<FogActivator>();
		zone.interpolaterDistance = 2;
		zone.MainFogColor = colour;
		return zone;
	}

	static Metal Scrap(string name, float x, float y, InterpretedMass requiredMass) {
		GameObject go = Make(name, x, y, 55);
		go.layer = LayerMask.NameToLayer("Metal");
		Box(go, 0.5f, 0.5f, 0.5f, false);
		Metal metal = go.AddComponent<Metal>();
		metal.requiredMass = requiredMass;
		// Half the 0.5 box, so Metal.Attatch leaves the piece's centre half a box past the contact
		// point.
		metal.radius = 0.25f;
		return metal;
	}

	/// <summary>
	/// Needs Level.fence already set, as each bolt is parented to it.
	/// </summary>
	static GameObject Bolt(string name, float x) {
		GameObject bolt = Make(name, x, 5, 70, fence.transform);
		Make("ElectricalArc_01_p", x, 5, 70, bolt.transform).AddComponent<Renderer>().transform.localScale = new Vector3(2, 1, 1);
		return bolt;
	}

	/// <summary>
	/// Scripts get Start and every later message only from PlayerLoop.Step, so fields set after
	/// AddComponent are in place before any script runs.
	/// </summary>
	public static void Build() {
		GameObject cam = Make("Main Camera", 0, 5, -10, null, "MainCamera");
		cam.AddComponent<Camera>();
		fog = Placeholders(cam.AddComponent<Fog>());
		fog.shader = new Shader { name = "Fog" };

		// No Rigidbody, so the physics step never moves the player; only the controller writes its
		// position.
		player = Make("PlayerCharacter", 0, 1, 0, null, "Player");
		Box(player, 1, 2, 1, false);
		player.AddComponent<CameraOrientedCharacterController>();
		health = player.AddComponent<Health4Player>();
		magnet = Make("Magnet", 0, 1, 0.5f, player.transform).AddComponent<Magnet>();
		magnet.currentDischargePower = 30;
		sound = Make("SoundPlayOneShot", 0, 1, 0, player.transform).AddComponent<AudioSource>();
		sound.enabled = false;
		Placeholders(new GameObject("Hud").AddComponent<Gui>());
		// Tagged so Health4Player.Interact can find it when the player is hurt.
		Make("RespawnManager", 0, 0, 0, null, "RespawnManager").AddComponent<RespawnManager>();

		lamp = Make("Lamp", 3, 3, 10).AddComponent<Light>();
		lamp.intensity = 2;
		lamp.gameObject.AddComponent<LightOnOff>().distance = 5;
		zones = new FogActivator[] { Zone("RedFog", 20, new Color(1, 0.2f, 0.2f)), Zone("BlueFog", 30, new Color(0.2f, 0.2f, 1)) };

		Box(Make("Ground", 0, -0.5f, 50), 40, 1, 120, false);
		container = Make("Container", 3, 10, 40);
		Box(container, 2, 2, 2, false);
		// Kinematic, so the physics step holds the container at y 10.
		container.AddComponent<Rigidbody>().isKinematic = true;
		container.AddComponent<ParticleSystem>().enableEmission = false;
		container.AddComponent<FallingContainer>();
		GameObject activator = Make("GravityActivator", 0, 1, 40);
		// A 4 by 4 by 1 trigger at z 40: the player's 1-deep box overlaps it while its centre is
		// between z 39 and 41.
		Box(activator, 4, 4, 1, true);
		activator.AddComponent<GravityActivator>().target = container;

		crane = Make("Crane", 0, 4, 55).AddComponent<CraneMagnet>();
		crane.rigidbody.isKinematic = true;
		Box(crane.gameObject, 4, 10, 4, true);
		crane.mass = InterpretedMass.medium;
		GameObject point = Make("MagnetPoint", 0, 7, 55, crane.transform, "ElectroMagnet");
		Box(point, 1, 0.4f, 1, false);
		crane.magnetPoint = point.transform;
		// Given the crane's medium class, Metal.attract moves the light can and nail and the
		// medium pipe, never the heavy girder.
		metals = new Metal[] {
			Scrap("Can", 0, 6.3f, InterpretedMass.light), Scrap("Pipe", 0.5f, 6.4f, InterpretedMass.medium),
			Scrap("Girder", -0.5f, 6.4f, InterpretedMass.heavy), Scrap("Nail", 0, 4.5f, InterpretedMass.light)
		};
		metals[2].rigidbody.useGravity = false;

		// Set before Bolt runs; the trigger spans z 69.75 to 70.25.
		fence = Make("Fence", 0, 5, 70).AddComponent<FenceBolts>();
		Box(fence.gameObject, 20, 12, 0.5f, true);
		fence.Bolt1 = Bolt("Bolt1", -5);
		fence.Bolt2 = Bolt("Bolt2", 5);
		fenceElectrocute electrocute = Placeholders(fence.gameObject.AddComponent<fenceElectrocute>());
		// Parked at y -50; Main detects a copy by the name "Lightning(Clone)", which Instantiate
		// gives clones.
		electrocute.prefab = Make("Lightning", 0, -50, 0);
		GameObject noise = Make("FenceNoise", 0, 5, 66, fence.transform);
		Box(noise, 20, 12, 6, true);
		Placeholders(noise.AddComponent<FenceNoiseStart>());
	}
}

public static class Program {
	/// <summary>
	/// Each frame is 0.02 s, so about seconds / 0.02 frames run, give or take one as t sums floats;
	/// the axes stay set afterwards.
	/// </summary>
	static void Walk(float vertical, float horizontal, float seconds) {
		Input.SetAxis("Vertical", vertical);
		Input.SetAxis("Horizontal", horizontal);
		for (float t = 0; t < seconds; t += 0.02f) PlayerLoop.Step(0.02f);
	}

	static void Say(string what) {
		Console.WriteLine("{0,5:F2}s  {1}", Time.time, what);
	}

	static void Player() {
		Say("player at " + Level.player.transform.position + ", magnet power " + Level.magnet.currentDischargePower + "/" + Level.magnet.dischargePower);
	}

	static void Fog() {
		Say("fog density " + Level.fog.material.GetFloat("fogDensity").ToString("F2") + ", colour " + Level.fog.material.GetColor("fogColor"));
	}

	static void Metals() {
		foreach (Metal m in Level.metals) {
			Transform parent = m.transform.parent;
			Say("  " + m.name + " (needs " + m.requiredMass + ") " + (parent == null ? "free" : "stuck to " + parent.name) + " at " + m.transform.position);
		}
	}

	static void Sound() {
		Say("sound " + (Level.sound.playing.Count > 0 ? "playing " + Level.sound.playing[Level.sound.playing.Count - 1].name : "stopped") + ", played " + Level.sound.played.Count);
	}

	static void Hud() {
		// PlayerLoop.Step clears GUI.drawn before OnGUI, so this lists only the last frame's
		// drawing.
		Say("HUD drew: " + string.Join("; ", GUI.drawn));
	}

	public static void Main() {
		Level.Build();
		// Build never turns the camera, so forward is +z and speed 5 moves the player about 5
		// units a second: z 11 here, then about 20, 30 and 40 after the next walks.
		Walk(1, 0, 2.2f);
		Player();
		Say("lamp intensity " + Level.lamp.intensity.ToString("F2") + ", on " + Level.lamp.enabled);
		Fog();
		Walk(1, 0, 1.8f);
		Say("in the red fog");
		Fog();
		Walk(1, 0, 2);
		Say("in the blue fog, lamp on " + Level.lamp.enabled);
		Fog();
		Walk(1, 0, 2);
		Say("under the gravity activator; container at " + Level.container.transform.position);
		Walk(1, 0, 2.6f);
		Say("container at " + Level.container.transform.position + ", kinematic " + Level.container.rigidbody.isKinematic + ", dust " + Level.container.GetComponent<ParticleSystem>().enableEmission);
		Walk(1, 0, 1.5f);
		Say("pulled by the crane:");
		Player();
		Metals();
		Hud();
		Level.crane.Discharge();
		Walk(1, 0, 1);
		Say("crane discharged, player walks on:");
		Player();
		Metals();
		Level.crane.Charge();
		Walk(1, 0, 1);
		Sound();
		// Horizontal 1 uses the controller's right vector (forward.z, 0, -forward.x) = (1, 0, 0),
		// so this walk runs along +x, parallel to the fence.
		Walk(0, 1, 1);
		Say("along the fence; bolts at " + Level.fence.Bolt1.transform.localPosition + " and " + Level.fence.Bolt2.transform.localPosition);
		Sound();
		Say("crane charged again:");
		Metals();
		Walk(-1, 0, 1);
		Sound();
		Walk(1, 0, 1.86f);
		Say("onto the fence: health " + Level.health.Current() + "/" + Level.health.Max + ", lightning " + (GameObject.Find("Lightning(Clone)") != null ? "on" : "gone"));
		Sound();
		Walk(0, 0, 0.12f);
		Say("lightning " + (GameObject.Find("Lightning(Clone)") != null ? "on" : "gone"));
		Hud();

		// Destroys every object, Level's included; the credits then run alone in the emptied
		// scene.
		Application.LoadLevel("Credits");
		Credits credits = new GameObject("Credits").AddComponent<Credits>();
		credits.ScrollSpeed = 60;
		credits.CreditsStyle = new GUIStyle { fontSize = 16 };
		credits.CreditsHeadlineStyle = new GUIStyle { fontSize = 24 };
		Walk(0, 0, 3);
		// Needs at least four entries drawn in the last frame.
		for (int i = 0; i < 4; i++) Say("credits: " + GUI.drawn[i]);
		Input.SetKey("p", true);
		PlayerLoop.Step(0.02f);
		Input.SetKey("p", false);
		Walk(0, 0, 2.1f);
		// Whatever Application.LoadLevel last received.
		Say("level loaded: " + Application.loadedLevelName);
	}
}
