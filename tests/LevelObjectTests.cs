/*
 * Tests level components by building small object setups inside a started level, advancing
 * simulated time through Host and then reading the resulting state. Tests start a named level with
 * Start, add objects with Make or Firewall, and run one Host.Frame so the new components
 * initialise. They then send contacts with Scenes.Touch and move time with Host.Run or Host.Frame.
 * Assertions find objects by the names given at creation, so a renamed object breaks its lookups.
 * Most tests end by checking the Errors list inherited from GameTest, which collects logged
 * errors.
 */
using System;
using Stubs;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelObjectTests : GameTest
{
	/// <summary>
	/// The object is created without a parent; a null tag leaves the default tag, so only objects
	/// that must match by tag, such as Companion or Lava, get one.
	/// </summary>
	static GameObject Make(string name, string tag, params Type[] types)
	{
		GameObject g = Scenes.Make(name, null, types);
		if (tag != null) g.tag = tag;
		return g;
	}

	// A firewall with its sound and its three particle systems.
	static GameObject Firewall(string name)
	{
		// The wall's collider enabled state is what the button test reads as open or closed; the
		// clip gives the AudioSource something to play when the wall opens.
		GameObject wall = Make(name, null, typeof(BoxCollider2D), typeof(AudioSource));
		wall.GetComponent<AudioSource>().clip = new AudioClip();
		// Each particle child is named after the wall plus a fixed suffix and parented under it,
		// so the test later finds "Firewall Particles" and its two outline siblings by name.
		foreach (string p in new[] { " Particles", " Particles Outline Orange", " Particles Outline White" })
			Scenes.Make(name + p, wall, typeof(ParticleSystem));
		return wall;
	}

	// A player-only button ignores the companion, slides down under the player and turns
	// "Firewall" off, once.
	[Fact]
	public void PlayerButtonSlidesAndOpensTheFirewall()
	{
		Start("W1L3");
		// Interaction 1 is the player-only kind here: a companion touch must not press it, a
		// player touch must.
		GameObject button = Make("Button", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(PhysicalButton));
		button.GetComponent<PhysicalButton>().interaction = 1;
		BoxCollider2D wall = Firewall("Firewall").GetComponent<BoxCollider2D>();
		Make("Companion", "Companion", typeof(Rigidbody2D));
		// One frame lets the button initialise; for this interaction value its sprite stays white.
		Host.Frame();
		Assert.Equal(Color.white, button.GetComponent<SpriteRenderer>().color);
		// After the companion's touch and half a second, the wall is still enabled and the button
		// has not left y 0.
		Scenes.Touch("Companion", "Button");
		Host.Run(0.5f);
		Assert.True(wall.enabled);
		Assert.Equal(0, button.transform.position.y);

		// A player body's touch opens the wall within one frame, plays its sound and sets each
		// particle system to playback speed 3 with emission off.
		Scenes.Touch("Liquid 0", "Button");
		Host.Frame();
		Assert.False(wall.enabled);
		Assert.True(wall.GetComponent<AudioSource>().isPlaying);
		foreach (string name in new[] { "Firewall Particles", "Firewall Particles Outline Orange", "Firewall Particles Outline White" })
		{
			ParticleSystem p = Scenes.Find(name).GetComponent<ParticleSystem>();
			Assert.Equal(3, p.playbackSpeed);
			Assert.False(p.emission.enabled);
		}
		// By 2.5 s the button has slid to y -1, compared to three decimals.
		Host.Run(2.5f);
		Assert.Equal(-1, button.transform.position.y, 3);
		// The wall is re-enabled by hand and the player presses again; it stays enabled and the
		// button stays at -1, showing the press acts only once.
		wall.enabled = true;
		Scenes.Touch("Liquid 0", "Button");
		Host.Run(0.5f);
		Assert.True(wall.enabled);
		Assert.Equal(-1, button.transform.position.y, 3);
		Assert.Empty(Errors);
	}

	// Who may press which companion button, on entry or exit, and what each one removes.
	[Fact]
	public void CompanionButtonsPressForTheirBodies()
	{
		Start("LP1L2");
		// The companion-only button takes this orange from "Companion Sprite", as the colour check
		// after the first frame shows.
		Make("Companion Sprite", null, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().color = new Color(1, 0.5f, 0);
		// Each tuple holds the button name, its interaction kind, its buttonNumber and the object
		// its press removes.
		var buttons = new (string name, float interaction, float number, string removes)[] {
			("Both Button", 0, 8, "Edge Cube"), ("Companion Button", 2, 2, "Wall 1"), ("Box Button", 3, 3, "Wall 2") };
		foreach (var b in buttons)
		{
			RealCompanionButton button = Make(b.name, null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(RealCompanionButton)).GetComponent<RealCompanionButton>();
			button.interaction = b.interaction;
			button.buttonNumber = b.number;
			Make(b.removes, null, typeof(BoxCollider2D));
		}
		Make("Companion", "Companion", typeof(Rigidbody2D));
		Make("Box", null, typeof(Rigidbody2D));
		// Ground is static; its touch on Box Button below must not count as a press.
		Make("Ground", null, typeof(BoxCollider2D)).isStatic = true;
		// Interaction 5 is not a handled kind; this button exists to log the single "Invalid
		// interaction number!" error asserted at the end.
		Make("Odd Button", null, typeof(SpriteRenderer), typeof(RealCompanionButton)).GetComponent<RealCompanionButton>().interaction = 5;
		Host.Frame();
		Assert.Equal(new Color(1, 0.5f, 0), Scenes.Find("Companion Button").GetComponent<SpriteRenderer>().color);
		Assert.Equal(Color.green, Scenes.Find("Box Button").GetComponent<SpriteRenderer>().color);

		// The wrong bodies leave every button up.
		Scenes.Touch("Liquid 0", "Companion Button");
		// Ground and companion on the box button, and the player on the companion button, are all
		// wrong bodies, so no target is removed; the check skips interaction 0, which was not
		// touched.
		Scenes.Touch("Ground", "Box Button");
		Scenes.Touch("Companion", "Box Button");
		Host.Run(0.2f);
		foreach (var b in buttons) if (b.interaction > 0) Assert.NotNull(Scenes.Find(b.removes));

		Scenes.Touch("Companion", "Both Button");
		Scenes.Touch("Companion", "Companion Button");
		// The box button is pressed by the box leaving it, so this contact is sent as an "Exit"
		// event with a zero contact vector.
		Scenes.Touch("Box", "Box Button", default(Vector2), "Exit");
		// Within 2.1 s every pressed button sinks to y -1 and its target is destroyed.
		Host.Run(2.1f);
		foreach (var b in buttons)
		{
			Assert.Null(Scenes.Find(b.removes));
			Assert.Equal(-1, Scenes.Find(b.name).transform.position.y, 3);
		}
		Assert.Equal(new[] { "Error: Invalid interaction number!" }, Errors);
	}

	// A box breaks only above its breakForce, or on a hazard, and never in W9 and LP1 levels.
	[Fact]
	public void BoxesBreakOnHardHitsOutsideW9AndLP1()
	{
		Start("W2L5");
		// Box and Small Box are broken by impact; Crate is the one broken by lava.
		foreach (string name in new[] { "Box", "Small Box", "Crate" })
			Make(name, null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(ObjectBreak));
		Make("Lava", "Lava", typeof(BoxCollider2D));
		// climbing is set beforehand so the test can see a break clear it on the jump component.
		Scenes.Find("Liquid 3").GetComponent<PlayerJump>().climbing = true;
		Host.Frame();
		// Contacts of 14 upward and 10 sideways do not break: after half a second neither collider
		// has become a trigger and climbing is still set.
		Scenes.Touch("Liquid 0", "Box", new Vector2(0, 14));
		Scenes.Touch("Liquid 0", "Small Box", new Vector2(10, 0));
		Host.Run(0.5f);
		Assert.False(Scenes.Find("Box").GetComponent<BoxCollider2D>().isTrigger);
		Assert.False(Scenes.Find("Small Box").GetComponent<BoxCollider2D>().isTrigger);
		Assert.True(Scenes.Find("Liquid 3").GetComponent<PlayerJump>().climbing);

		// Contacts of 14.5 and 10.5 do break, so Box's threshold lies above 14 and up to 14.5,
		// Small Box's above 10 and up to 10.5.
		Scenes.Touch("Liquid 0", "Box", new Vector2(0, 14.5f));
		Scenes.Touch("Liquid 0", "Small Box", new Vector2(10.5f, 0));
		Scenes.Touch("Lava", "Crate");
		Host.Frame();
		Assert.False(Scenes.Find("Liquid 3").GetComponent<PlayerJump>().climbing);
		foreach (string name in new[] { "Box", "Small Box", "Crate" })
		{
			GameObject box = Scenes.Find(name);
			Assert.True(box.GetComponent<BoxCollider2D>().isTrigger);
			// A broken box becomes a trigger on layer 30 and starts fading; within 2 s it is
			// destroyed.
			Assert.Equal(30, box.layer);
			Assert.True(box.GetComponent<SpriteRenderer>().color.a < 1);
		}
		Host.Run(2);
		foreach (string name in new[] { "Box", "Small Box", "Crate" }) Assert.Null(Scenes.Find(name));

		foreach (string level in new[] { "W9L4", "LP1L1" })
		{
			Start(level);
			Make("Box", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(ObjectBreak));
			Make("Lava", "Lava", typeof(BoxCollider2D));
			Host.Frame();
			// In W9 and LP1 levels neither a contact of 30 nor lava breaks the box, even after 2.5
			// s.
			Scenes.Touch("Liquid 0", "Box", new Vector2(0, 30));
			Scenes.Touch("Lava", "Box");
			Host.Run(2.5f);
			Assert.False(Scenes.Find("Box").GetComponent<BoxCollider2D>().isTrigger);
		}
		Assert.Empty(Errors);
	}

	// A floor fades under the player (not under the companion or static ground), drops its
	// collider, blocks the jump while gone, and returns after waitTime.
	[Fact]
	public void DisappearingFloorFadesBlocksTheJumpAndReturns()
	{
		Start("W3L1");
		GameObject floor = Make("Floor", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DisappearingFloor));
		Make("Companion", "Companion", typeof(Rigidbody2D));
		Make("Ground", null, typeof(BoxCollider2D)).isStatic = true;
		Host.Frame();
		// Neither the companion nor static ground triggers the fade: after a second the alpha is
		// still 1.
		Scenes.Touch("Companion", "Floor");
		Scenes.Touch("Ground", "Floor");
		Host.Run(1);
		Assert.Equal(1, floor.GetComponent<SpriteRenderer>().color.a);

		// The player's touch fades the floor to zero alpha within 0.8 s and disables its collider.
		Scenes.Touch("Liquid 0", "Floor");
		Host.Run(0.8f);
		Assert.True(floor.GetComponent<SpriteRenderer>().color.a <= 0);
		Assert.False(floor.GetComponent<BoxCollider2D>().enabled);
		AudioSource jump = Scenes.Find("Liquid 0").GetComponent<AudioSource>();
		// A jump pressed at once is refused, so the jump sound on Liquid 0 does not start.
		Host.Press("UpArrow");
		Host.Frame();
		Host.Release("UpArrow");
		Assert.False(jump.isPlaying);
		// The block is a short one, not held while the floor stays gone
		Host.Run(0.3f);
		Host.Press("UpArrow");
		Host.Frame();
		Host.Release("UpArrow");
		Assert.True(jump.isPlaying);

		// Subtracting the 0.8 s already spent means the floor gets about waitTime plus 1.5 s from
		// the touch (counting the 0.3 s wait) to come back opaque with its collider on.
		Host.Run(DisappearingFloor.waitTime - 0.8f + 1.2f);
		Assert.True(floor.GetComponent<SpriteRenderer>().color.a >= 1);
		Assert.True(floor.GetComponent<BoxCollider2D>().enabled);
		Host.Press("UpArrow");
		Host.Frame();
		Assert.True(jump.isPlaying);
		Assert.Empty(Errors);
	}

	// A spawner drops its box warmup + 1 s after it starts; the void sinks and removes it.
	[Fact]
	public void SpawnedBoxSinksIntoTheVoid()
	{
		Start("W4L2");
		// The spawner instantiates this template, so its copies appear under the name "Falling
		// Box(Clone)".
		GameObject box = Host.Prefab("Falling Box");
		box.AddComponent<SpriteRenderer>();
		box.AddComponent<Rigidbody2D>().velocity = new Vector2(1, -5);
		box.AddComponent<AudioSource>();
		Spawner spawner = Make("Spawner", null, typeof(AudioSource), typeof(Spawner)).GetComponent<Spawner>();
		spawner.transform.position = new Vector3(3, 4, 0);
		spawner.@object = box;
		spawner.buildupParticles = Host.Prefab("Buildup");
		spawner.spawnParticles = Host.Prefab("Spawn Burst");
		// With warmupTime 1, the buildup particles exist by 1.1 s but no box does; after one more
		// second the box appears at the spawner's position (3, 4, 0).
		spawner.warmupTime = 1;
		Make("Void", null, typeof(BoxCollider2D), typeof(DeathScript)).GetComponent<DeathScript>().destroyAudio = Host.Prefab("Destroy Audio");
		Make("Companion", "Companion", typeof(Rigidbody2D), typeof(SpriteRenderer));
		Host.Frame();
		Host.Run(1.1f);
		Assert.NotNull(Scenes.Find("Buildup(Clone)"));
		Assert.Null(Scenes.Find("Falling Box(Clone)"));
		Host.Run(1);
		GameObject copy = Scenes.Find("Falling Box(Clone)");
		Assert.Equal(new Vector3(3, 4, 0), copy.transform.position);
		Assert.NotNull(Scenes.Find("Spawn Burst(Clone)"));

		// In the void the box sinks: gravity goes to 0, velocity becomes (1, -0.3), alpha and
		// volume start dropping and a destroy audio copy appears; the companion keeps full alpha.
		Scenes.Touch("Void", "Falling Box(Clone)");
		Scenes.Touch("Void", "Companion");
		Host.Run(0.5f);
		Assert.NotNull(Scenes.Find("Destroy Audio(Clone)"));
		Assert.Equal(0, copy.GetComponent<Rigidbody2D>().gravityScale);
		Assert.Equal(new Vector2(1, -0.3f), copy.GetComponent<Rigidbody2D>().velocity);
		Assert.InRange(copy.GetComponent<SpriteRenderer>().color.a, 0.01f, 0.99f);
		Assert.True(copy.GetComponent<AudioSource>().volume < 1);
		Host.Run(0.6f);
		Assert.Null(Scenes.Find("Falling Box(Clone)"));
		Assert.Equal(1, Scenes.Find("Companion").GetComponent<SpriteRenderer>().color.a);

		// Spawns turned off: nothing more comes
		spawner.allowSpawns = false;
		// The old buildup copy is destroyed by hand so that the check below can only see a new
		// one; with allowSpawns off none appears in 5 s.
		UnityEngine.Object.Destroy(Scenes.Find("Buildup(Clone)"));
		Host.Run(5);
		Assert.Null(Scenes.Find("Buildup(Clone)"));
		Assert.Null(Scenes.Find("Falling Box(Clone)"));
		Assert.Empty(Errors);
	}

	// A wall decoration tilts itself by 0 to 79 degrees and drops its script.
	[Fact]
	public void WallDecorationsTiltUpTo79Degrees()
	{
		Start("W1L3");
		for (int i = 0; i < 10; i++)
		{
			// Each decoration gets one frame to tilt itself and remove its script.
			GameObject decoration = Make("Decoration " + i, null, typeof(WallDecoration));
			Host.Frame();
			Quaternion q = decoration.transform.rotation;
			// The rotation angle is 2·acos(w/|q|) in degrees; the identity quaternion, w 1, gives
			// 0. The bound 79.01 allows float slack over 79.
			double angle = 2 * Math.Acos(q.w / Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w)) * 180 / Math.PI;
			Assert.InRange(angle, 0, 79.01);
			Assert.Null(decoration.GetComponent<WallDecoration>());
		}
	}

	// A world's background particles stay in its own levels, go elsewhere; ColorChanger
	// colours by the scene's world and reports a scene it doesn't know.
	[Fact]
	public void SceneLookFollowsTheWorld()
	{
		foreach (string level in new[] { "W2L4", "W5L1" })
		{
			Start(level);
			// The W2 particles survive in W2L4 and are gone from W5L1 within 0.1 s.
			Make("Background Particles W2", null, typeof(ParticleSystem), typeof(BackgroundParticles));
			Host.Run(0.1f);
			Assert.Equal(level == "W2L4", Scenes.Find("Background Particles W2") != null);
		}
		foreach (string level in new[] { "W3L2", "LP2L10" })
		{
			Start(level);
			GameObject g = Make("Tile", null, typeof(SpriteRenderer), typeof(ParticleSystem), typeof(ColorChanger));
			Host.Frame();
			// W3L2 colours both the sprite and the particle start colour with dynamicColor3;
			// LP2L10 falls back to white and logs the one error asserted after the loop.
			Color expected = level == "W3L2" ? ColorChanger.dynamicColor3 : Color.white;
			Assert.Equal(expected, g.GetComponent<SpriteRenderer>().color);
			Assert.Equal(expected, g.GetComponent<ParticleSystem>().startColor);
		}
		Assert.Equal(new[] { "Error: Colors not programmed! Using default colors." }, Errors);
	}

	// MainCamera without metaballs drops the metaball camera, and in W9L3 sets the grey
	// background; the loading image fades away, then back to black on a death.
	[Fact]
	public void CameraAndLoadingImageInW9L3()
	{
		// The metaball preference is set to 0 in the Start callback, before the scene's objects
		// read it.
		Start("W9L3", () => PlayerPrefs.SetInt("UseMetaballs", 0));
		Camera camera = Scenes.Find("Main Camera").GetComponent<Camera>();
		Assert.Null(Scenes.Find("Metaball Camera"));
		// The camera culls every layer, clears to a solid 0.15 grey and removes its MainCamera
		// script.
		Assert.Equal(-1, camera.cullingMask);
		Assert.Equal(CameraClearFlags.SolidColor, camera.clearFlags);
		Assert.Equal(new Color(0.15f, 0.15f, 0.15f), camera.backgroundColor);
		Assert.Null(camera.GetComponent<MainCamera>());

		Image image = Scenes.Find("Loading Image").GetComponent<Image>();
		// At 1 s the loading image is partway faded; by 2.1 s it is fully transparent and scaled
		// to zero.
		Host.Run(1);
		Assert.InRange(image.color.a, 0.01f, 0.99f);
		Host.Run(1.1f);
		Assert.True(image.color.a <= 0);
		Assert.Equal(Vector3.zero, image.transform.localScale);

		// A hit of 3 brings the image back within half a second at full scale, opaque and black.
		Scenes.Find("Player").GetComponent<PlayerHealth>().GetHit(3);
		Host.Run(0.5f);
		Assert.Equal(Vector3.one, image.transform.localScale);
		Assert.True(image.color.a >= 1);
		Assert.Equal(0, image.color.r);
		Assert.Empty(Errors);
	}
}
