/*
 * Plays the example scene's scripts under xUnit and checks what they leave behind: transforms,
 * parents, layers, sounds, material values, console output and what the GUI recorded. Each fact
 * starts from a freshly built level. Time passes only through PlayerLoop.Step, called directly or
 * through Run and Put. The helpers under the constructor read GUI.drawn and the crane's magnet
 * point, so assertions run against whatever state the last step produced.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Each test plays the example scene on the stand-in player loop.
public class ScriptTests {
	/// <summary>
	/// xUnit makes a new instance for each fact, so this reset runs before every test; Input and
	/// Application are static and would otherwise carry axes and the level name over from an
	/// earlier test.
	/// </summary>
	public ScriptTests() {
		PlayerLoop.Clear();
		Input.SetAxis("Vertical", 0);
		Input.SetAxis("Horizontal", 0);
		Application.loadedLevelName = "";
		Level.Build();
	}

	/// <summary>
	/// The float sum can drift by a step, so Run(1) takes about fifty 0.02 s steps; a duration of
	/// zero or less takes none.
	/// </summary>
	static void Run(float seconds, float deltaTime = 0.02f) {
		for (float t = 0; t < seconds; t += deltaTime) PlayerLoop.Step(deltaTime);
	}

	/// <summary>
	/// The single step lets triggers and Update react to the new position before the caller
	/// asserts.
	/// </summary>
	static void Put(GameObject go, float x, float y, float z) {
		go.transform.position = new Vector3(x, y, z);
		PlayerLoop.Step(0.02f);
	}

	/// <summary>
	/// Entries from Label carry no image, so the null check skips them. List.Find returns a default
	/// Drawn when nothing matches, so Rect then gives an all-zero rect rather than throwing.
	/// </summary>
	static bool Drew(string texture) { return GUI.drawn.Exists(d => d.image != null && d.image.name == texture); }
	static Rect Rect(string texture) { return GUI.drawn.Find(d => d.image != null && d.image.name == texture).rect; }
	/// <summary>
	/// Metal counts as held only while parented to the crane's magnet point; being parented to the
	/// magnet itself does not count.
	/// </summary>
	static bool Stuck(Metal m) { return m.transform.parent == Level.crane.magnetPoint; }

	[Fact]
	public void CranePullsChargedPlayerHoldsInputAndTopsUpMagnet() {
		// With no discharge power, the player must stay at height 1 for a whole second.
		Level.magnet.currentDischargePower = 0;
		Put(Level.player, 0, 1, 54);
		Run(1);
		Assert.Equal(1, Level.player.transform.position.y);
		Level.magnet.currentDischargePower = 30;
		// The vertical axis stays held for the rest of the test, since only the constructor resets
		// it.
		Input.SetAxis("Vertical", 1);
		Run(1.5f);
		Assert.True(Level.player.GetComponent<CameraOrientedCharacterController>().isMagnetized);
		Assert.True((Level.player.transform.position - Level.crane.magnetPoint.position).magnitude < 0.001f);
		Assert.Equal(100, Level.magnet.currentDischargePower);
	}

	[Fact]
	public void CraneSticksMetalOfEnoughMassAllInOneStep() {
		Metal can = Level.metals[0], pipe = Level.metals[1], girder = Level.metals[2], nail = Level.metals[3];
		while (!Stuck(can) && !Stuck(pipe)) PlayerLoop.Step(0.02f);
		// The loop stops at the first step in which either the can or the pipe is stuck, so
		// requiring both here checks that they attach in the same step.
		Assert.True(Stuck(can) && Stuck(pipe));
		Assert.Equal(LayerMask.NameToLayer("StickingMetal"), pipe.gameObject.layer);
		Run(2);
		Assert.True(Stuck(nail));
		// The girder must be neither picked up nor moved from where the level placed it.
		Assert.False(Stuck(girder));
		Assert.Equal(new Vector3(-0.5f, 6.4f, 55), girder.transform.position);
	}

	[Fact]
	public void DischargeDropsStuckMetalOnceAndChargeArmsAgain() {
		Run(2);
		Level.crane.Discharge();
		Run(0.5f);
		foreach (Metal m in new[] { Level.metals[0], Level.metals[1], Level.metals[3] }) {
			Assert.Null(m.transform.parent);
			Assert.Equal(LayerMask.NameToLayer("Metal"), m.gameObject.layer);
			Assert.True(m.transform.position.y < 6);
		}
		// This attaches to the magnet's own transform, not to the magnet point, so the Discharge
		// below is expected to leave it in place.
		Level.metals[0].Attatch(Vector3.zero, Vector3.one, Level.magnet.transform, false);
		Level.crane.Discharge();
		Assert.Equal(Level.magnet.transform, Level.metals[0].transform.parent);
		// Charge must arm the crane again, so the pipe is picked up a second time.
		Level.crane.Charge();
		Run(2);
		Assert.True(Stuck(Level.metals[1]));
	}

	[Fact]
	public void CreditsScrollUpAndGoToMenuWithOrWithoutRespawnManager() {
		foreach (bool withManager in new[] { true, false }) {
			Application.LoadLevel("Credits");
			if (withManager) new GameObject("RespawnManager") { tag = "RespawnManager" }.AddComponent<RespawnManager>();
			Credits credits = new GameObject("Credits").AddComponent<Credits>();
			credits.ScrollSpeed = 50;
			// The default GUIStyle has fontSize 12, so CalcSize gives a line height of 12 × 1.5 =
			// 18, which is the gap checked between the first two lines.
			credits.CreditsStyle = credits.CreditsHeadlineStyle = new GUIStyle();
			Run(1);
			GUI.Drawn first = GUI.drawn.Find(d => d.text == "Game Director");
			// At 50 pixels a second for one second, the first line sits about 50 above the screen
			// bottom; the 2-pixel range absorbs step drift.
			Assert.InRange(first.rect.y, Screen.height - 50, Screen.height - 48);
			Assert.Equal(first.rect.y + 18, GUI.drawn.Find(d => d.text == "Avery Example").rect.y);
			Input.SetKey("p", true);
			PlayerLoop.Step(0.02f);
			Input.SetKey("p", false);
			// The level must not change within 1.5 s of the key press but must have changed by
			// about 2.1 s.
			Run(1.5f);
			Assert.Equal("Credits", Application.loadedLevelName);
			Run(0.6f);
			Assert.Equal("10_InitialMenu", Application.loadedLevelName);
		}
	}

	[Fact]
	public void GravityActivatorDropsTargetWhenPlayerEnters() {
		Run(0.5f);
		Assert.Equal(10, Level.container.transform.position.y);
		Put(Level.player, 0, 1, 40);
		// Gravity is switched on in the same step that moves the player in.
		Assert.True(Level.container.rigidbody.useGravity && !Level.container.rigidbody.isKinematic);
		Run(0.5f);
		Assert.True(Level.container.transform.position.y < 9);
	}

	[Fact]
	public void FallingContainerFreezesWhereItHitsAndStartsDust() {
		Put(Level.player, 0, 1, 40);
		Run(2);
		Vector3 landed = Level.container.transform.position;
		Assert.InRange(landed.y, 0.5f, 1.1f);
		Assert.True(Level.container.rigidbody.isKinematic);
		Assert.True(Level.container.GetComponent<ParticleSystem>().enableEmission);
		Run(1);
		// Once frozen, the container must not move again.
		Assert.Equal(landed, Level.container.transform.position);
	}

	// The first move of either bolt, with a short step so that the two seldom move in one frame.
	static (float, float) FirstBoltMove() {
		while (Level.fence.Bolt1.transform.localPosition.x == -5 && Level.fence.Bolt2.transform.localPosition.x == 5) PlayerLoop.Step(0.002f);
		return (Level.fence.Bolt1.transform.localPosition.x, Level.fence.Bolt2.transform.localPosition.x);
	}

	[Fact]
	public void FenceBoltsMoveAlongTheFenceAndSwapWhenTheyOverlap() {
		(float x1, float x2) = FirstBoltMove();
		// Exactly one bolt has left its starting end. The product test below puts the two bolts on
		// opposite sides of zero, or at zero.
		Assert.True(x1 == -5 ^ x2 == 5);
		Assert.True(x1 * x2 <= 0);
		Run(6);
		Assert.NotEqual(x1, Level.fence.Bolt1.transform.localPosition.x);
		Assert.NotEqual(x2, Level.fence.Bolt2.transform.localPosition.x);

		PlayerLoop.Clear();
		Level.Build();
		// The level is rebuilt and each bolt's arc is stretched a millionfold along x, so the two
		// overlap from the start and the first move is expected to swap their ends.
		foreach (GameObject bolt in new[] { Level.fence.Bolt1, Level.fence.Bolt2 }) bolt.transform.FindChild("ElectricalArc_01_p").localScale = new Vector3(1e6f, 1, 1);
		(x1, x2) = FirstBoltMove();
		Assert.True(x1 == 5 ^ x2 == -5);
	}

	[Fact]
	public void FenceNoisePlaysWhilePlayerIsNear() {
		Put(Level.player, 0, 5, 66);
		Assert.Equal("noise", Level.sound.playing[0].name);
		// AudioClip.length defaults to 1, so without loop the noise would leave playing after one
		// second instead of lasting the 2 s run.
		Assert.True(Level.sound.loop);
		Run(2);
		Assert.Equal("noise", Assert.Single(Level.sound.playing).name);
		Put(Level.player, 0, 5, 50);
		Assert.Empty(Level.sound.playing);
		Assert.False(Level.sound.enabled);
	}

	[Fact]
	public void FenceZapsAndKillsThePlayerWithBriefLightning() {
		// Console output is captured so that the printed zap and death messages can be checked.
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Put(Level.player, 0, 5, 70);
		Assert.Contains("zap!", output.ToString());
		Assert.Contains("dead: Fence", output.ToString());
		Assert.Equal(0, Level.health.Current());
		Assert.Equal("zap", Level.sound.played[0].name);
		Assert.Equal(Level.fence.transform, GameObject.Find("Lightning(Clone)").transform.parent);
		// The lightning clone is expected to be gone within 0.12 s.
		Run(0.12f);
		Assert.Null(GameObject.Find("Lightning(Clone)"));
	}

	[Fact]
	public void FogWeightsColourByDensityCapsDensityAndSnapsChannels() {
		Run(0.1f);
		Assert.Equal(0.9f, Level.fog.material.GetFloat("fogDensity"));
		Assert.Equal(Color.white, Level.fog.material.GetColor("fogColor"));
		Put(Level.player, 0, 1, 20);
		Run(0.04f);
		Assert.Equal(1, Level.fog.material.GetFloat("fogDensity"));
		Color colour = Level.fog.material.GetColor("fogColor");
		Assert.Equal(1, colour.r, 3);
		Assert.Equal(1.06f / 1.7f, colour.g, 3);
		// The zone colour is set outside the 0–1 range to check how channels are snapped.
		Level.zones[0].MainFogColor = new Color(2, -2, 0.5f);
		Run(0.04f);
		colour = Level.fog.material.GetColor("fogColor");
		Assert.Equal(new[] { 1, 1, 1.3f / 1.7f }, new[] { colour.r, colour.g, colour.b }, (a, b) => Math.Abs(a - b) < 0.001f);
	}

	[Fact]
	public void FogZoneIsActiveOnlyWithPlayerInsideAndThinsTowardItsEdge() {
		FogActivator zone = Level.zones[0];
		// Density is expected to fall from 0.8 at z 20 to 0.4 at 23 and 0 at 24, with the zone
		// inactive by 25.
		Put(Level.player, 0, 1, 20);
		Assert.True(zone.IsActive);
		Assert.Equal(0.8f, zone.Density, 3);
		Put(Level.player, 0, 1, 23);
		Assert.Equal(0.4f, zone.Density, 3);
		Put(Level.player, 0, 1, 24);
		Assert.Equal(0, zone.Density, 3);
		Put(Level.player, 0, 1, 25);
		Assert.False(zone.IsActive);
		Assert.False(Level.zones[1].IsActive);
	}

	[Fact]
	public void LightSwitchesOnNearThePlayerFadesAndOffFarAway() {
		Run(0.1f);
		Assert.False(Level.lamp.enabled);
		// The lamp's intensity grows from 1 at z 6 to 2 at z 9. It is still on at 4.5 and off, at
		// intensity 0, at 3.
		Put(Level.player, 3, 3, 6);
		Assert.True(Level.lamp.enabled);
		Assert.Equal(1, Level.lamp.intensity, 3);
		Put(Level.player, 3, 3, 9);
		Assert.Equal(2, Level.lamp.intensity, 3);
		Put(Level.player, 3, 3, 4.5f);
		Assert.True(Level.lamp.enabled);
		Put(Level.player, 3, 3, 3);
		Assert.False(Level.lamp.enabled);
		Assert.Equal(0, Level.lamp.intensity);
	}

	[Fact]
	public void HudShowsMagnetOnceChargedHealthOnceDamagedAndFades() {
		Gui gui = GameObject.Find("Hud").GetComponent<Gui>();
		Run(0.1f);
		Assert.False(Drew("ma_bar"));
		Level.magnet.currentDischargePower = 25;
		Level.magnet.InitiallyCharged = true;
		Run(0.04f);
		// At power 25 the bar is 50 pixels wide and its end cap sits at x 120.
		Assert.Equal(50, Rect("ma_bar").width);
		Assert.Equal(120, Rect("ma_end").x);
		Assert.True(Drew("w_zero") && !Drew("h_fore"));
		Level.health.Interact(-40, CauseOfDeath.Fence);
		Run(0.04f);
		// Taking 40 of 100 health leaves 60%, which is 0.6 × 197 pixels of the health bar.
		Assert.Equal(0.6f * 197, Rect("h_fore").width, 3);
		gui.FadeOut(1);
		Run(0.05f);
		Assert.True(Drew("ma_bar"));
		Run(1);
		Assert.False(Drew("ma_bar"));
		// iTween's overlay is drawn with its fade value as alpha, so 1 means fully faded out.
		Assert.Equal(1, GUI.drawn.Find(d => d.image.name == "iTween CameraFade").color.a);
		gui.FadeIn(1);
		Run(0.8f);
		Assert.False(Drew("ma_bar"));
		Run(0.3f);
		Assert.True(Drew("ma_bar"));
	}

	[Fact]
	public void HudMassIconFollowsHeldMetal() {
		Level.magnet.SetMaxPower();
		string[] icons = { "w_light", "w_med", "w_heavy" };
		// Masses 1, 2 and 5 pair, in order, with the light, medium and heavy icons.
		float[] masses = { 1, 2, 5 };
		for (int i = 0; i < 3; i++) {
			Level.metals[2].rigidbody.mass = masses[i];
			Level.metals[2].Attatch(Vector3.zero, Vector3.one, Level.magnet.transform, false);
			Run(0.04f);
			Assert.True(Drew(icons[i]), icons[i]);
		}
	}

	[Fact]
	public void HealthStaysWithinRangeAndRespawnManagersFlagWins() {
		Level.magnet.SetMaxPower();
		// Healing above the maximum is capped at 100.
		Level.health.Interact(50, CauseOfDeath.Fence);
		Assert.Equal(100, Level.health.Current());
		Level.health.hasTakenDmg = true;
		Run(0.04f);
		Assert.False(Drew("h_fore"));
		// With the RespawnManager destroyed, hasTakenDmg alone now shows the health bar.
		UnityEngine.Object.Destroy(GameObject.FindGameObjectWithTag("RespawnManager"));
		Run(0.04f);
		Assert.True(Drew("h_fore"));
		Level.health.Interact(-500, CauseOfDeath.Fence);
		Assert.Equal(0, Level.health.Current());
	}
}
