using System.Linq;
using Stubs;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ControlsTests : GameTest
{
	static Rigidbody2D[] Bodies()
	{
		return Enumerable.Range(0, 9).Select(i => GameObject.Find("Liquid " + i).GetComponent<Rigidbody2D>()).ToArray();
	}

	static float[] Vy() { return Bodies().Select(b => b.velocity.y).ToArray(); }

	static string Label(string name) { return Scenes.Find(name).GetComponent<Text>().text; }

	static void Tap(string key)
	{
		Host.Press(key);
		Host.Frame();
		Host.Release(key);
		Host.Frame();
	}

	// The jump key rebound to J on the mapping screen is kept and jumps in a level.
	[Fact]
	public void AReboundKeyIsKeptAndJumpsInALevel()
	{
		Start("Main Menu");
		Assert.Equal("UPARROW", Label("Jump Key Main Text"));
		Assert.True(Scenes.Click("Jump Key Main Parent"));
		Assert.False(Scenes.Find("Jump Key Main Parent").GetComponent<Button>().interactable);
		Assert.False(GameObject.Find("EventSystem").GetComponent<EventSystem>().sendNavigationEvents);
		Tap("J");
		Assert.Equal("J", Label("Jump Key Main Text"));
		Assert.Equal("J", PlayerPrefs.GetString("JumpKeyboardKeyCode"));
		Host.Run(0.3f);
		Assert.True(Scenes.Find("Jump Key Main Parent").GetComponent<Button>().interactable);
		Assert.True(GameObject.Find("EventSystem").GetComponent<EventSystem>().sendNavigationEvents);

		// Into W1L1 through the level select
		Scenes.Click("Start Button");
		Host.Run(3);
		Assert.True(Scenes.Click("Level 1"));
		Host.Frame();
		Host.Frame();
		Assert.Equal("W1L1", SceneManager.GetActiveScene().name);
		float[] before = Vy();
		Tap("J");
		Assert.All(Vy().Zip(before), v => Assert.True(v.First > v.Second + 1));
		Assert.Empty(Errors);

		// A new launch shows the saved binding
		Start("Main Menu");
		Assert.Equal("J", Label("Jump Key Main Text"));
	}

	// The controller group, a gamepad button rebound (labelled for the platform), and back.
	// A key press keeps the binding, and a second row clicked while one waits is ignored.
	[Fact]
	public void AGamepadButtonIsReboundInTheControllerGroup()
	{
		Start("Main Menu", Host.ConnectGamepad);
		Assert.NotNull(GameObject.Find("Keyboard Stuff"));
		Assert.Null(GameObject.Find("Controller Stuff"));
		Scenes.Click("Select Controller Mappings Button");
		Assert.Null(GameObject.Find("Keyboard Stuff"));
		Assert.Equal("A", Label("Jump Controller Text"));
		Assert.True(Scenes.Click("Jump Controller Parent"));
		Host.Frame();
		Tap("J");
		Assert.Equal("A", Label("Jump Controller Text"));
		Assert.Equal("joystick button 0", PlayerPrefs.GetString("JumpButtonController", "joystick button 0"));
		Assert.True(Scenes.Click("Jump Controller Parent"));
		Host.Frame();
		Assert.True(Scenes.Click("Liquid Controller Parent"));
		Host.Frame();
		Tap("joystick button 3");
		Assert.Equal("Y", Label("Jump Controller Text"));
		Assert.Equal("B", Label("Liquid Controller Text"));
		Assert.Equal("joystick button 3", PlayerPrefs.GetString("JumpButtonController"));
		Assert.True(Scenes.Find("Jump Controller Parent").GetComponent<Button>().interactable);
		Assert.True(Scenes.Find("Liquid Controller Parent").GetComponent<Button>().interactable);
		// On macOS the face buttons are 16 to 19
		Host.Platform = RuntimePlatform.OSXPlayer;
		Assert.True(Scenes.Click("Liquid Controller Parent"));
		Host.Frame();
		Tap("joystick button 16");
		Assert.Equal("A", Label("Liquid Controller Text"));
		Assert.Equal("joystick button 16", PlayerPrefs.GetString("LiquidButtonController"));
		Host.Platform = RuntimePlatform.LinuxPlayer;
		Scenes.Click("Select Keyboard Mappings Button");
		Assert.NotNull(GameObject.Find("Keyboard Stuff"));
		Assert.Null(GameObject.Find("Controller Stuff"));

		// The saved button jumps in a level
		Start("W1L1", Host.ConnectGamepad);
		Host.Run(0.2f);
		float[] before = Vy();
		Tap("joystick button 3");
		Assert.All(Vy().Zip(before), v => Assert.True(v.First > v.Second + 1));
		Assert.Empty(Errors);
	}

	// Right moves the bodies and stops them on release; steam into liquid and back, each in its
	// own colour; jump and its pause.
	[Fact]
	public void TheKeysMoveSwitchFormAndJump()
	{
		Start("W1L1");
		Host.Press("RightArrow");
		Host.Run(1);
		Assert.All(Bodies(), b => Assert.True(b.velocity.x > 0.5f));
		Host.Release("RightArrow");
		Host.Frame();
		Assert.All(Bodies(), b => Assert.Equal(0f, b.velocity.x));

		// Steam, with liquid pressed too: the bodies stay steam, in steam's colour
		PlayerLiquidControl[] liquids = Bodies().Select(b => b.GetComponent<PlayerLiquidControl>()).ToArray();
		Host.Press("Space");
		Host.Frame();
		Host.Press("DownArrow");
		Host.Frame();
		Assert.All(liquids, l => Assert.Equal((0.35f, l.steamMetaColor), (l.joint.distance, l.colorToLerpTo)));
		// Steam released with liquid held passes into liquid; steam tapped then changes nothing
		Host.Release("Space");
		Host.Run(0.1f);
		Tap("Space");
		Host.Run(0.2f);
		Assert.All(liquids, l => Assert.Equal((0.9f, 0.5f, 5.5f, l.liquidMetaColor), (l.objectCollider.radius, l.joint.distance, l.speed, l.colorToLerpTo)));
		Host.Release("DownArrow");
		Host.Run(0.1f);
		Assert.All(liquids, l => Assert.Equal((3f, 0.2f, 2f, PlayerLiquidControl.defaultColor), (l.objectCollider.radius, l.joint.distance, l.speed, l.colorToLerpTo)));

		float[] before = Vy();
		Tap("UpArrow");
		Assert.All(Vy().Zip(before), v => Assert.True(v.First > v.Second + 1));
		// Pressed again within the DisableJump pause: no push
		Host.Run(0.06f);
		before = Vy();
		Tap("UpArrow");
		Assert.All(Vy().Zip(before), v => Assert.True(v.First <= v.Second));
		Host.Run(0.2f);
		before = Vy();
		Tap("UpArrow");
		Assert.All(Vy().Zip(before), v => Assert.True(v.First > v.Second + 1));
		Assert.Empty(Errors);
	}

	// The pause key stops time and resumes it; without control no key acts.
	[Fact]
	public void PauseStopsTimeAndNoKeyActsWithoutControl()
	{
		Start("W1L1");
		Tap("Escape");
		Assert.Equal(0f, Time.timeScale);
		float time = Time.time, vx = Bodies()[0].velocity.x;
		Host.Press("RightArrow");
		Host.Run(0.2f);
		Assert.Equal(time, Time.time);
		Assert.Equal(vx, Bodies()[0].velocity.x);
		Host.Release("RightArrow");
		Tap("Escape");
		Assert.Equal(1f, Time.timeScale);

		GameObject.Find("Canvas").GetComponent<UniversalControls>().controlAllowed = false;
		Host.Press("RightArrow");
		Host.Run(0.2f);
		Assert.Equal(vx, Bodies()[0].velocity.x);
		Tap("Escape");
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(Errors);
	}
}
