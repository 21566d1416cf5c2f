using UnityEngine;

/// <summary>
/// Holds the key bindings, on "Player Controls Manager" (made once, kept across scenes). A keyboard
/// binding is a KeyCode name, a controller binding "joystick button N". Each binding lives in
/// PlayerPrefs under its name with a capital first letter, with the default below until it is
/// changed; setting one writes it at once, so the PlayerPrefs.Save that follows a rebinding in
/// KeyMappingScreen keeps it.
/// </summary>
[System.Serializable]
public class PlayerControlsManager : MonoBehaviour
{
	// Arrow keys first, WASD second
	public string leftKeyboardKeyCode { get { return Get("LeftKeyboardKeyCode", "LeftArrow"); } set { Set("LeftKeyboardKeyCode", value); } }
	public string rightKeyboardKeyCode { get { return Get("RightKeyboardKeyCode", "RightArrow"); } set { Set("RightKeyboardKeyCode", value); } }
	public string jumpKeyboardKeyCode { get { return Get("JumpKeyboardKeyCode", "UpArrow"); } set { Set("JumpKeyboardKeyCode", value); } }
	public string liquidKeyboardKeyCode { get { return Get("LiquidKeyboardKeyCode", "DownArrow"); } set { Set("LiquidKeyboardKeyCode", value); } }
	public string steamKeyboardKeyCode { get { return Get("SteamKeyboardKeyCode", "Space"); } set { Set("SteamKeyboardKeyCode", value); } }
	public string switchKeyboardKeyCode { get { return Get("SwitchKeyboardKeyCode", "Q"); } set { Set("SwitchKeyboardKeyCode", value); } }
	public string summonKeyboardKeyCode { get { return Get("SummonKeyboardKeyCode", "E"); } set { Set("SummonKeyboardKeyCode", value); } }
	public string pauseKeyboardKeyCode { get { return Get("PauseKeyboardKeyCode", "Escape"); } set { Set("PauseKeyboardKeyCode", value); } }

	// "None" is no key: steam, switch, summon and pause have one key each until one is bound here
	public string leftKeyboardKeyCodeSecondary { get { return Get("LeftKeyboardKeyCodeSecondary", "A"); } set { Set("LeftKeyboardKeyCodeSecondary", value); } }
	public string rightKeyboardKeyCodeSecondary { get { return Get("RightKeyboardKeyCodeSecondary", "D"); } set { Set("RightKeyboardKeyCodeSecondary", value); } }
	public string jumpKeyboardKeyCodeSecondary { get { return Get("JumpKeyboardKeyCodeSecondary", "W"); } set { Set("JumpKeyboardKeyCodeSecondary", value); } }
	public string liquidKeyboardKeyCodeSecondary { get { return Get("LiquidKeyboardKeyCodeSecondary", "S"); } set { Set("LiquidKeyboardKeyCodeSecondary", value); } }
	public string steamKeyboardKeyCodeSecondary { get { return Get("SteamKeyboardKeyCodeSecondary", "None"); } set { Set("SteamKeyboardKeyCodeSecondary", value); } }
	public string switchKeyboardKeyCodeSecondary { get { return Get("SwitchKeyboardKeyCodeSecondary", "None"); } set { Set("SwitchKeyboardKeyCodeSecondary", value); } }
	public string summonKeyboardKeyCodeSecondary { get { return Get("SummonKeyboardKeyCodeSecondary", "None"); } set { Set("SummonKeyboardKeyCodeSecondary", value); } }
	public string pauseKeyboardKeyCodeSecondary { get { return Get("PauseKeyboardKeyCodeSecondary", "None"); } set { Set("PauseKeyboardKeyCodeSecondary", value); } }

	// Gamepad: A jumps, B liquid, X steam, Y switch, right bumper summons, START pauses
	public string jumpButtonController { get { return Get("JumpButtonController", "joystick button 0"); } set { Set("JumpButtonController", value); } }
	public string liquidButtonController { get { return Get("LiquidButtonController", "joystick button 1"); } set { Set("LiquidButtonController", value); } }
	public string steamButtonController { get { return Get("SteamButtonController", "joystick button 2"); } set { Set("SteamButtonController", value); } }
	public string switchButtonController { get { return Get("SwitchButtonController", "joystick button 3"); } set { Set("SwitchButtonController", value); } }
	public string summonButtonController { get { return Get("SummonButtonController", "joystick button 5"); } set { Set("SummonButtonController", value); } }
	public string pauseButtonController { get { return Get("PauseButtonController", "joystick button 7"); } set { Set("PauseButtonController", value); } }

	public virtual void Awake()
	{
		// Made once and kept across scenes
		DontDestroyOnLoad(gameObject);
	}

	// The stored binding, else the default
	static string Get(string key, string defaultBinding)
	{
		return PlayerPrefs.GetString(key, defaultBinding);
	}

	static void Set(string key, string binding)
	{
		PlayerPrefs.SetString(key, binding);
	}
}
