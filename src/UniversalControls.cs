using UnityEngine;
using System.Collections;

/// <summary>
/// On a level's "Canvas": reads the bindings of the Player Controls Manager each frame and drives
/// the nine Liquid bodies. A binding counts as held when its primary, secondary or controller key
/// is held. Nothing is read while control is not allowed or the game is paused.
/// </summary>
[System.Serializable]
public class UniversalControls : MonoBehaviour
{
	// PlayerHealth clears this on a death that reloads the level
	public bool controlAllowed = true;
	// Cleared for a short moment by DisableJump
	public bool jumpAllowed = true;
	[System.NonSerialized]
	public static float jumpBlockTime = 0.2f;

	public PlayerControlsManager pcm;
	public PlayerLiquidControl[] liquids = new PlayerLiquidControl[9];
	public PlayerJump[] jumps = new PlayerJump[9];

	// Last frame's state, so that a start or a release is acted on once
	public bool leftHeld;
	public bool rightHeld;
	public bool jumpHeld;
	// The form the bodies are in: 0 none, 1 liquid, 2 steam
	public int form;

	public virtual void Start()
	{
		GameObject manager = GameObject.Find("Player Controls Manager");
		if (manager)
		{
			pcm = manager.GetComponent<PlayerControlsManager>();
		}
		for (int i = 0; i < 9; i++)
		{
			liquids[i] = GameObject.Find("Liquid " + i).GetComponent<PlayerLiquidControl>();
			jumps[i] = GameObject.Find("Liquid " + i).GetComponent<PlayerJump>();
		}
	}

	public virtual void Update()
	{
		if (!pcm)
		{
			return;
		}
		// The pause key stops time; pressed again while paused it resumes
		if (controlAllowed && Pressed(pcm.pauseKeyboardKeyCode, pcm.pauseKeyboardKeyCodeSecondary, pcm.pauseButtonController))
		{
			if (Time.timeScale == 0)
			{
				StartCoroutine(ResumeButton(false, false));
			}
			else
			{
				Time.timeScale = 0;
			}
		}
		if (Time.timeScale == 0)
		{
			return;
		}
		// Without control every binding counts as released, so the player stops
		bool left = controlAllowed && Held(pcm.leftKeyboardKeyCode, pcm.leftKeyboardKeyCodeSecondary, null);
		bool right = controlAllowed && Held(pcm.rightKeyboardKeyCode, pcm.rightKeyboardKeyCodeSecondary, null);
		bool jump = controlAllowed && Held(pcm.jumpKeyboardKeyCode, pcm.jumpKeyboardKeyCodeSecondary, pcm.jumpButtonController);
		bool jumpPressed = controlAllowed && Pressed(pcm.jumpKeyboardKeyCode, pcm.jumpKeyboardKeyCodeSecondary, pcm.jumpButtonController);
		bool liquid = controlAllowed && Held(pcm.liquidKeyboardKeyCode, pcm.liquidKeyboardKeyCodeSecondary, pcm.liquidButtonController);
		bool steam = controlAllowed && Held(pcm.steamKeyboardKeyCode, pcm.steamKeyboardKeyCodeSecondary, pcm.steamButtonController);
		// Liquid and steam exclude each other (PlayerLiquidControl.Update): a held form keeps the
		// bodies in it, and releasing one while the other is held passes into the other
		int next = form == 2 && steam ? 2 : liquid ? 1 : steam ? 2 : 0;

		for (int i = 0; i < 9; i++)
		{
			PlayerLiquidControl body = liquids[i];
			body.goLeft = left;
			body.goRight = right;
			if (leftHeld && !left)
			{
				body.StopLeft();
			}
			if (rightHeld && !right)
			{
				body.StopRight();
			}
			body.isLiquid = liquid;
			body.isSteam = steam;
			// A form entered fades to its own colour, one ended with no other form taking over back
			// to the default colour (tail and ears back)
			if (next != form)
			{
				body.LerpColors(next == 1 ? body.liquidMetaColor : next == 2 ? body.steamMetaColor : PlayerLiquidControl.defaultColor, next == 0 ? 1 : 0);
			}
		}

		// Every body carries PlayerJump, and each Jump pushes all nine bodies; only Liquid 0 plays
		// the sound. Jump itself starts DisableJump, so the next press waits a moment.
		if (jumpPressed && jumpAllowed)
		{
			for (int i = 0; i < 9; i++)
			{
				jumps[i].Jump();
				jumps[i].climbing = true;
			}
			jumpHeld = true;
		}
		else if (jumpHeld && !jump)
		{
			for (int i = 0; i < 9; i++)
			{
				jumps[i].climbing = false;
			}
			jumpHeld = false;
		}

		leftHeld = left;
		rightHeld = right;
		form = next;
	}

	// Blocks jumping for a short moment, then allows it again
	public virtual IEnumerator DisableJump()
	{
		jumpAllowed = false;
		yield return new WaitForSeconds(jumpBlockTime);
		jumpAllowed = true;
	}

	// Ends a pause. The level exit calls it with false, false; neither flag changes anything here
	public virtual IEnumerator ResumeButton(bool unusedA, bool unusedB)
	{
		Time.timeScale = 1;
		yield break;
	}

	// A KeyCode name (any case) or "joystick button N"; an empty or unknown name is no key
	public static KeyCode Code(string binding)
	{
		KeyCode code;
		int button;
		if (string.IsNullOrEmpty(binding))
		{
			return KeyCode.None;
		}
		if (binding.StartsWith("joystick button "))
		{
			return int.TryParse(binding.Substring(16), out button) ? KeyCode.JoystickButton0 + button : KeyCode.None;
		}
		return System.Enum.TryParse(binding, true, out code) ? code : KeyCode.None;
	}

	public static bool Held(string primary, string secondary, string controller)
	{
		return Input.GetKey(Code(primary)) || Input.GetKey(Code(secondary)) || Input.GetKey(Code(controller));
	}

	public static bool Pressed(string primary, string secondary, string controller)
	{
		return Input.GetKeyDown(Code(primary)) || Input.GetKeyDown(Code(secondary)) || Input.GetKeyDown(Code(controller));
	}
}
