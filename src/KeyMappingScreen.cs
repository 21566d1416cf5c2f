/*
 * Runs a rebinding screen for keyboard and controller inputs, writing new bindings into a
 * PlayerControlsManager and mirroring them in UI Text labels. A UI button calls SelectKeyMapping
 * or SelectButtonMapping with a binding name, which is held in selectedMapping while a coroutine
 * disables the matching button, waits for the input that triggered it to be released, then waits
 * for a fresh press. Key presses are captured through OnGUI into inputsAndStuff, and joystick
 * buttons are polled by GetAllInput. ChangeKeyMapping writes the result to pcm and refreshes the
 * label. FindJoystickButtonMatch turns raw joystick button names into per-platform labels, and
 * SwitchControlEdit swaps which group of mapping buttons is shown and re-points navigation at it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class KeyMappingScreen : MonoBehaviour
{
	/// <summary>
	/// Looked up by name in Start only when not on a mobile platform. Every display refresh and
	/// every binding change reads or writes through this reference.
	/// </summary>
	public PlayerControlsManager pcm;
	/// <summary>
	/// Name of the last key that OnGUI saw go down. GetAllInput(false) returns it as the new
	/// keyboard binding, so it must be set before the key capture ends.
	/// </summary>
	public string inputsAndStuff = "";

	/// <summary>
	/// Set by SelectKeyMapping or SelectButtonMapping, then read by the waiting coroutine and by
	/// ChangeKeyMapping to decide which binding and which button to touch. Cleared when the
	/// capture ends; until then another selection is ignored.
	/// </summary>
	public string selectedMapping = "";
	/// <summary>
	/// Set true by OnGUI on a non-joystick key down and false on its key up. WaitForKeyPress reads
	/// it to wait first for a release and then for a new press.
	/// </summary>
	public bool holdingDownKey;
	/// <summary>
	/// Written only by Update: true while Input.anyKey holds, false on a frame with nothing held.
	/// The mouse tests beside it change this only when all three mouse buttons go down in the same
	/// frame.
	/// </summary>
	public bool holdingDownButton;
	/// <summary>
	/// Parent of the keyboard mapping buttons. It is stored here because SwitchControlEdit
	/// deactivates it, after which GameObject.Find can no longer reach it.
	/// </summary>
	public GameObject keyboardEditButtons;
	public GameObject controllerEditButtons;

	/// <summary>
	/// Each field name in these three groups is also a selectedMapping value that the coroutines
	/// and ChangeKeyMapping compare against. The bindings actually changed are the same-named
	/// fields on pcm.
	/// </summary>
	public string leftKeyboardKeyCode;
	public string rightKeyboardKeyCode;
	public string jumpKeyboardKeyCode;
	public string liquidKeyboardKeyCode;
	public string steamKeyboardKeyCode;
	public string switchKeyboardKeyCode;
	public string summonKeyboardKeyCode;
	public string pauseKeyboardKeyCode;

	public string leftKeyboardKeyCodeSecondary;
	public string rightKeyboardKeyCodeSecondary;
	public string jumpKeyboardKeyCodeSecondary;
	public string liquidKeyboardKeyCodeSecondary;
	public string steamKeyboardKeyCodeSecondary;
	public string switchKeyboardKeyCodeSecondary;
	public string summonKeyboardKeyCodeSecondary;
	public string pauseKeyboardKeyCodeSecondary;

	public string jumpButtonController;
	public string liquidButtonController;
	public string steamButtonController;
	public string switchButtonController;
	public string summonButtonController;
	public string pauseButtonController;

	public Text leftKeyboardDisplay;
	public Text rightKeyboardDisplay;
	public Text jumpKeyboardDisplay;
	public Text liquidKeyboardDisplay;
	public Text steamKeyboardDisplay;
	public Text switchKeyboardDisplay;
	public Text summonKeyboardDisplay;
	public Text pauseKeyboardDisplay;

	public Text leftKeyboardDisplaySecondary;
	public Text rightKeyboardDisplaySecondary;
	public Text jumpKeyboardDisplaySecondary;
	public Text liquidKeyboardDisplaySecondary;
	public Text steamKeyboardDisplaySecondary;
	public Text switchKeyboardDisplaySecondary;
	public Text summonKeyboardDisplaySecondary;
	public Text pauseKeyboardDisplaySecondary;

	public Text jumpButtonControllerDisplay;
	public Text liquidButtonControllerDisplay;
	public Text steamButtonControllerDisplay;
	public Text switchButtonControllerDisplay;
	public Text summonButtonControllerDisplay;
	public Text pauseButtonControllerDisplay;

	/// <summary>
	/// Forces the pause binding on WebGL and in the editor, caches the two button groups, shows the
	/// keyboard group, and fills every label from pcm's current bindings.
	/// </summary>
	public virtual void Start()
	{
		if (Application.isMobilePlatform == false)
		{
			pcm = GameObject.Find("Player Controls Manager").GetComponent<PlayerControlsManager>();
		}
		// On WebGL and in the editor the pause keys are fixed to BACKQUOTE and F10 in PlayerPrefs.
		// Their rows are hidden by scaling to zero rather than deactivation, so they stay active
		// and the GameObject.Find calls for these names in SwitchControlEdit and WaitForKeyPress
		// still return them.
		if (Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
		{
			PlayerPrefs.SetString("PauseKeyboardKeyCode", "BACKQUOTE");
			PlayerPrefs.SetString("PauseKeyboardKeyCodeSecondary", "F10");
			GameObject.Find("Pause Key Main Title").transform.localScale = Vector3.zero;
			GameObject.Find("Pause Key Main Parent").transform.localScale = Vector3.zero;
			GameObject.Find("Pause Key Secondary Parent").transform.localScale = Vector3.zero;
		}
		// GameObject.Find returns only active objects, so both groups are found before
		// SwitchControlEdit deactivates one of them. That call needs both references already set.
		keyboardEditButtons = GameObject.Find("Keyboard Stuff");
		controllerEditButtons = GameObject.Find("Controller Stuff");
		GameObject.Find("Mapping Warning").GetComponent<Text>().text = "";
		SwitchControlEdit("Keyboard");
		// Keyboard labels show the stored key name in upper case, for example "Space" shows as
		// "SPACE". Controller labels below go through FindJoystickButtonMatch instead.
		leftKeyboardDisplay.text = pcm.leftKeyboardKeyCode.ToUpper();
		rightKeyboardDisplay.text = pcm.rightKeyboardKeyCode.ToUpper();
		jumpKeyboardDisplay.text = pcm.jumpKeyboardKeyCode.ToUpper();
		liquidKeyboardDisplay.text = pcm.liquidKeyboardKeyCode.ToUpper();
		steamKeyboardDisplay.text = pcm.steamKeyboardKeyCode.ToUpper();
		switchKeyboardDisplay.text = pcm.switchKeyboardKeyCode.ToUpper();
		summonKeyboardDisplay.text = pcm.summonKeyboardKeyCode.ToUpper();
		pauseKeyboardDisplay.text = pcm.pauseKeyboardKeyCode.ToUpper();
		leftKeyboardDisplaySecondary.text = pcm.leftKeyboardKeyCodeSecondary.ToUpper();
		rightKeyboardDisplaySecondary.text = pcm.rightKeyboardKeyCodeSecondary.ToUpper();
		jumpKeyboardDisplaySecondary.text = pcm.jumpKeyboardKeyCodeSecondary.ToUpper();
		liquidKeyboardDisplaySecondary.text = pcm.liquidKeyboardKeyCodeSecondary.ToUpper();
		steamKeyboardDisplaySecondary.text = pcm.steamKeyboardKeyCodeSecondary.ToUpper();
		switchKeyboardDisplaySecondary.text = pcm.switchKeyboardKeyCodeSecondary.ToUpper();
		summonKeyboardDisplaySecondary.text = pcm.summonKeyboardKeyCodeSecondary.ToUpper();
		pauseKeyboardDisplaySecondary.text = pcm.pauseKeyboardKeyCodeSecondary.ToUpper();
		jumpButtonControllerDisplay.text = FindJoystickButtonMatch(pcm.jumpButtonController);
		liquidButtonControllerDisplay.text = FindJoystickButtonMatch(pcm.liquidButtonController);
		steamButtonControllerDisplay.text = FindJoystickButtonMatch(pcm.steamButtonController);
		switchButtonControllerDisplay.text = FindJoystickButtonMatch(pcm.switchButtonController);
		summonButtonControllerDisplay.text = FindJoystickButtonMatch(pcm.summonButtonController);
		pauseButtonControllerDisplay.text = FindJoystickButtonMatch(pcm.pauseButtonController);
	}

	/// <summary>
	/// Tracks whether any key or button is held, frame by frame.
	/// </summary>
	public virtual void Update()
	{
		if (Input.anyKey)
		{
			// The negated mouse tests joined by || are false only when buttons 0, 1 and 2 all went
			// down this frame, so in practice this branch follows Input.anyKey alone.
			if (!Input.GetMouseButtonDown(0) || !Input.GetMouseButtonDown(1) || !Input.GetMouseButtonDown(2))
			{
				holdingDownButton = true;
			}
		}
		if (!Input.anyKey)
		{
			if (holdingDownButton)
			{
				if (!Input.GetMouseButtonDown(0) || !Input.GetMouseButtonDown(1) || !Input.GetMouseButtonDown(2))
				{
					holdingDownButton = false;
				}
			}
		}
	}

	/// <summary>
	/// Captures keyboard presses for rebinding, because an IMGUI key event carries the KeyCode of
	/// the key pressed.
	/// </summary>
	public virtual void OnGUI()
	{
		Event e = Event.current;
		if (e.type == EventType.KeyDown)
		{
			// Input.GetKeyDown limits this to the frame the key went down, since OnGUI can run
			// several times per frame. A key whose name FindJoystickButtonMatch maps to a
			// controller label is skipped. For example, pressing Space stores "Space" and sets
			// holdingDownKey.
			if (Input.GetKeyDown(e.keyCode) && FindJoystickButtonMatch(e.keyCode.ToString()) == "Incompatible Controller")
			{
				holdingDownKey = true;
				inputsAndStuff = e.keyCode.ToString();
			}
		}
		else
		{
			if (e.type == EventType.KeyUp)
			{
				// Clears holdingDownKey when a key that passed the same filter is released, which
				// ends the first wait loop in WaitForKeyPress.
				if (Input.GetKeyUp(e.keyCode) && FindJoystickButtonMatch(e.keyCode.ToString()) == "Incompatible Controller")
				{
					holdingDownKey = false;
				}
			}
		}
	}

	/// <summary>
	/// Starts a keyboard capture for the binding named by mappingToChange. While selectedMapping is
	/// non-empty, further calls are ignored, so only one capture runs at a time.
	/// </summary>
	public virtual void SelectKeyMapping(string mappingToChange)
	{
		if (selectedMapping != "") return;
		selectedMapping = mappingToChange;
		StartCoroutine(WaitForKeyPress());
	}

	/// <summary>
	/// Same guard as SelectKeyMapping, but starts the joystick capture instead.
	/// </summary>
	public virtual void SelectButtonMapping(string mappingToChange)
	{
		if (selectedMapping != "") return;
		selectedMapping = mappingToChange;
		StartCoroutine(WaitForButtonPress());
	}

	/// <summary>
	/// Captures one key for the selected keyboard binding. It disables that binding's button, waits
	/// for a release and then a fresh press, applies the key, and then re-enables and reselects the
	/// button.
	/// </summary>
	public virtual IEnumerator WaitForKeyPress()
	{
		// Only the button whose name matches selectedMapping is disabled, so it cannot be clicked
		// again mid-capture. An unknown name disables nothing but the capture still runs.
		if (selectedMapping == "leftKeyboardKeyCode")
		{
			GameObject.Find("Left Key Main Parent").GetComponent<Button>().interactable = false;
		}
		else
		{
			if (selectedMapping == "rightKeyboardKeyCode")
			{
				GameObject.Find("Right Key Main Parent").GetComponent<Button>().interactable = false;
			}
			else
			{
				if (selectedMapping == "jumpKeyboardKeyCode")
				{
					GameObject.Find("Jump Key Main Parent").GetComponent<Button>().interactable = false;
				}
				else
				{
					if (selectedMapping == "liquidKeyboardKeyCode")
					{
						GameObject.Find("Liquid Key Main Parent").GetComponent<Button>().interactable = false;
					}
					else
					{
						if (selectedMapping == "steamKeyboardKeyCode")
						{
							GameObject.Find("Steam Key Main Parent").GetComponent<Button>().interactable = false;
						}
						else
						{
							if (selectedMapping == "switchKeyboardKeyCode")
							{
								GameObject.Find("Switch Key Main Parent").GetComponent<Button>().interactable = false;
							}
							else
							{
								if (selectedMapping == "summonKeyboardKeyCode")
								{
									GameObject.Find("Summon Key Main Parent").GetComponent<Button>().interactable = false;
								}
								else
								{
									if (selectedMapping == "pauseKeyboardKeyCode")
									{
										GameObject.Find("Pause Key Main Parent").GetComponent<Button>().interactable = false;
									}
									else
									{
										if (selectedMapping == "leftKeyboardKeyCodeSecondary")
										{
											GameObject.Find("Left Key Secondary Parent").GetComponent<Button>().interactable = false;
										}
										else
										{
											if (selectedMapping == "rightKeyboardKeyCodeSecondary")
											{
												GameObject.Find("Right Key Secondary Parent").GetComponent<Button>().interactable = false;
											}
											else
											{
												if (selectedMapping == "jumpKeyboardKeyCodeSecondary")
												{
													GameObject.Find("Jump Key Secondary Parent").GetComponent<Button>().interactable = false;
												}
												else
												{
													if (selectedMapping == "liquidKeyboardKeyCodeSecondary")
													{
														GameObject.Find("Liquid Key Secondary Parent").GetComponent<Button>().interactable = false;
													}
													else
													{
														if (selectedMapping == "steamKeyboardKeyCodeSecondary")
														{
															GameObject.Find("Steam Key Secondary Parent").GetComponent<Button>().interactable = false;
														}
														else
														{
															if (selectedMapping == "switchKeyboardKeyCodeSecondary")
															{
																GameObject.Find("Switch Key Secondary Parent").GetComponent<Button>().interactable = false;
															}
															else
															{
																if (selectedMapping == "summonKeyboardKeyCodeSecondary")
																{
																	GameObject.Find("Summon Key Secondary Parent").GetComponent<Button>().interactable = false;
																}
																else
																{
																	if (selectedMapping == "pauseKeyboardKeyCodeSecondary")
																	{
																		GameObject.Find("Pause Key Secondary Parent").GetComponent<Button>().interactable = false;
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// Navigation events are turned off so that arrow keys or other navigation input pressed as
		// the new binding do not move the UI selection during the capture.
		GameObject.Find("EventSystem").GetComponent<UnityEngine.EventSystems.EventSystem>().sendNavigationEvents = false;
		// If the capture was started with a keyboard submit key, that key is still down here.
		// Waiting for its release stops it from being taken as the new binding. A mouse click
		// leaves holdingDownKey false, so this loop exits at once.
		while (holdingDownKey)
		{
			yield return new WaitForEndOfFrame();
		}
		// Ends on the first frame after OnGUI records a new non-joystick key down, by which point
		// inputsAndStuff holds that key's name.
		while (!holdingDownKey)
		{
			yield return new WaitForEndOfFrame();
		}
		// Example: with selectedMapping "jumpKeyboardKeyCode" and Space pressed,
		// pcm.jumpKeyboardKeyCode becomes "Space" and the jump label reads "SPACE".
		ChangeKeyMapping(GetAllInput(false));
		// Navigation stays off for 0.2 seconds after the binding is written, so a key still held
		// from the capture is not also handled as a navigation move.
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("EventSystem").GetComponent<UnityEngine.EventSystems.EventSystem>().sendNavigationEvents = true;
		// Re-enables and selects the same button disabled at the start, returning focus to the row
		// just edited.
		if (selectedMapping == "leftKeyboardKeyCode")
		{
			GameObject.Find("Left Key Main Parent").GetComponent<Button>().interactable = true;
			GameObject.Find("Left Key Main Parent").GetComponent<Button>().Select();
		}
		else
		{
			if (selectedMapping == "rightKeyboardKeyCode")
			{
				GameObject.Find("Right Key Main Parent").GetComponent<Button>().interactable = true;
				GameObject.Find("Right Key Main Parent").GetComponent<Button>().Select();
			}
			else
			{
				if (selectedMapping == "jumpKeyboardKeyCode")
				{
					GameObject.Find("Jump Key Main Parent").GetComponent<Button>().interactable = true;
					GameObject.Find("Jump Key Main Parent").GetComponent<Button>().Select();
				}
				else
				{
					if (selectedMapping == "liquidKeyboardKeyCode")
					{
						GameObject.Find("Liquid Key Main Parent").GetComponent<Button>().interactable = true;
						GameObject.Find("Liquid Key Main Parent").GetComponent<Button>().Select();
					}
					else
					{
						if (selectedMapping == "steamKeyboardKeyCode")
						{
							GameObject.Find("Steam Key Main Parent").GetComponent<Button>().interactable = true;
							GameObject.Find("Steam Key Main Parent").GetComponent<Button>().Select();
						}
						else
						{
							if (selectedMapping == "switchKeyboardKeyCode")
							{
								GameObject.Find("Switch Key Main Parent").GetComponent<Button>().interactable = true;
								GameObject.Find("Switch Key Main Parent").GetComponent<Button>().Select();
							}
							else
							{
								if (selectedMapping == "summonKeyboardKeyCode")
								{
									GameObject.Find("Summon Key Main Parent").GetComponent<Button>().interactable = true;
									GameObject.Find("Summon Key Main Parent").GetComponent<Button>().Select();
								}
								else
								{
									if (selectedMapping == "pauseKeyboardKeyCode")
									{
										GameObject.Find("Pause Key Main Parent").GetComponent<Button>().interactable = true;
										GameObject.Find("Pause Key Main Parent").GetComponent<Button>().Select();
									}
									else
									{
										if (selectedMapping == "leftKeyboardKeyCodeSecondary")
										{
											GameObject.Find("Left Key Secondary Parent").GetComponent<Button>().interactable = true;
											GameObject.Find("Left Key Secondary Parent").GetComponent<Button>().Select();
										}
										else
										{
											if (selectedMapping == "rightKeyboardKeyCodeSecondary")
											{
												GameObject.Find("Right Key Secondary Parent").GetComponent<Button>().interactable = true;
												GameObject.Find("Right Key Secondary Parent").GetComponent<Button>().Select();
											}
											else
											{
												if (selectedMapping == "jumpKeyboardKeyCodeSecondary")
												{
													GameObject.Find("Jump Key Secondary Parent").GetComponent<Button>().interactable = true;
													GameObject.Find("Jump Key Secondary Parent").GetComponent<Button>().Select();
												}
												else
												{
													if (selectedMapping == "liquidKeyboardKeyCodeSecondary")
													{
														GameObject.Find("Liquid Key Secondary Parent").GetComponent<Button>().interactable = true;
														GameObject.Find("Liquid Key Secondary Parent").GetComponent<Button>().Select();
													}
													else
													{
														if (selectedMapping == "steamKeyboardKeyCodeSecondary")
														{
															GameObject.Find("Steam Key Secondary Parent").GetComponent<Button>().interactable = true;
															GameObject.Find("Steam Key Secondary Parent").GetComponent<Button>().Select();
														}
														else
														{
															if (selectedMapping == "switchKeyboardKeyCodeSecondary")
															{
																GameObject.Find("Switch Key Secondary Parent").GetComponent<Button>().interactable = true;
																GameObject.Find("Switch Key Secondary Parent").GetComponent<Button>().Select();
															}
															else
															{
																if (selectedMapping == "summonKeyboardKeyCodeSecondary")
																{
																	GameObject.Find("Summon Key Secondary Parent").GetComponent<Button>().interactable = true;
																	GameObject.Find("Summon Key Secondary Parent").GetComponent<Button>().Select();
																}
																else
																{
																	if (selectedMapping == "pauseKeyboardKeyCodeSecondary")
																	{
																		GameObject.Find("Pause Key Secondary Parent").GetComponent<Button>().interactable = true;
																		GameObject.Find("Pause Key Secondary Parent").GetComponent<Button>().Select();
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// Clearing the name reopens SelectKeyMapping and SelectButtonMapping for the next capture.
		// It must come last, because ChangeKeyMapping and the branches above still read it.
		selectedMapping = "";
	}

	/// <summary>
	/// Captures one joystick button for the selected controller binding, following the same
	/// disable, wait, apply and reselect pattern as WaitForKeyPress. Unlike that method, it leaves
	/// navigation events on.
	/// </summary>
	public virtual IEnumerator WaitForButtonPress()
	{
		if (selectedMapping == "jumpButtonController")
		{
			GameObject.Find("Jump Controller Parent").GetComponent<Button>().interactable = false;
		}
		else
		{
			if (selectedMapping == "liquidButtonController")
			{
				GameObject.Find("Liquid Controller Parent").GetComponent<Button>().interactable = false;
			}
			else
			{
				if (selectedMapping == "steamButtonController")
				{
					GameObject.Find("Steam Controller Parent").GetComponent<Button>().interactable = false;
				}
				else
				{
					if (selectedMapping == "switchButtonController")
					{
						GameObject.Find("Switch Controller Parent").GetComponent<Button>().interactable = false;
					}
					else
					{
						if (selectedMapping == "summonButtonController")
						{
							GameObject.Find("Summon Controller Parent").GetComponent<Button>().interactable = false;
						}
						else
						{
							if (selectedMapping == "pauseButtonController")
							{
								GameObject.Find("Pause Controller Parent").GetComponent<Button>().interactable = false;
							}
						}
					}
				}
			}
		}
		// Waiting one frame before the release loop keeps the press that started the capture from
		// counting as the new one, even if Input.anyKey has not yet updated.
		yield return new WaitForEndOfFrame();
		// Waits until every key and button, including the submit button that opened the capture,
		// is released.
		while (Input.anyKey)
		{
			yield return new WaitForEndOfFrame();
		}
		// Input.anyKey also fires for keyboard keys and mouse buttons. If the new press is not a
		// joystick button, GetAllInput returns "" and the binding is kept.
		while (!Input.anyKey)
		{
			yield return new WaitForEndOfFrame();
		}
		// If two joystick buttons are held at once, the result is their names joined together, for
		// example "joystick button 0joystick button 1". That string is stored as is, and its label
		// comes out as "Incompatible Controller".
		string pressed = GetAllInput(true);
		if (pressed != "") ChangeKeyMapping(pressed);
		if (selectedMapping == "jumpButtonController")
		{
			GameObject.Find("Jump Controller Parent").GetComponent<Button>().interactable = true;
			GameObject.Find("Jump Controller Parent").GetComponent<Button>().Select();
		}
		else
		{
			if (selectedMapping == "liquidButtonController")
			{
				GameObject.Find("Liquid Controller Parent").GetComponent<Button>().interactable = true;
				GameObject.Find("Liquid Controller Parent").GetComponent<Button>().Select();
			}
			else
			{
				if (selectedMapping == "steamButtonController")
				{
					GameObject.Find("Steam Controller Parent").GetComponent<Button>().interactable = true;
					GameObject.Find("Steam Controller Parent").GetComponent<Button>().Select();
				}
				else
				{
					if (selectedMapping == "switchButtonController")
					{
						GameObject.Find("Switch Controller Parent").GetComponent<Button>().interactable = true;
						GameObject.Find("Switch Controller Parent").GetComponent<Button>().Select();
					}
					else
					{
						if (selectedMapping == "summonButtonController")
						{
							GameObject.Find("Summon Controller Parent").GetComponent<Button>().interactable = true;
							GameObject.Find("Summon Controller Parent").GetComponent<Button>().Select();
						}
						else
						{
							if (selectedMapping == "pauseButtonController")
							{
								GameObject.Find("Pause Controller Parent").GetComponent<Button>().interactable = true;
								GameObject.Find("Pause Controller Parent").GetComponent<Button>().Select();
							}
						}
					}
				}
			}
		}
		// Ends the capture so that a new selection is accepted.
		selectedMapping = "";
	}

	/// <summary>
	/// Returns the raw name of the new binding. For controllers, it is built from the joystick
	/// buttons held right now. For keys, it is the name OnGUI last recorded.
	/// </summary>
	public virtual string GetAllInput(bool detectControllerInput)
	{
		// Stays empty when no polled joystick button is held. WaitForButtonPress treats that as
		// "keep the old binding".
		string stuff = "";
		string output;
		if (detectControllerInput)
		{
			// Buttons 0 to 19 are polled, as FindJoystickButtonMatch names them.
			if (Input.GetKey("joystick button 0"))
			{
				stuff += "joystick button 0";
			}
			if (Input.GetKey("joystick button 1"))
			{
				stuff += "joystick button 1";
			}
			if (Input.GetKey("joystick button 2"))
			{
				stuff += "joystick button 2";
			}
			if (Input.GetKey("joystick button 3"))
			{
				stuff += "joystick button 3";
			}
			if (Input.GetKey("joystick button 4"))
			{
				stuff += "joystick button 4";
			}
			if (Input.GetKey("joystick button 5"))
			{
				stuff += "joystick button 5";
			}
			if (Input.GetKey("joystick button 6"))
			{
				stuff += "joystick button 6";
			}
			if (Input.GetKey("joystick button 7"))
			{
				stuff += "joystick button 7";
			}
			if (Input.GetKey("joystick button 8"))
			{
				stuff += "joystick button 8";
			}
			if (Input.GetKey("joystick button 9"))
			{
				stuff += "joystick button 9";
			}
			if (Input.GetKey("joystick button 10"))
			{
				stuff += "joystick button 10";
			}
			if (Input.GetKey("joystick button 11"))
			{
				stuff += "joystick button 11";
			}
			if (Input.GetKey("joystick button 12"))
			{
				stuff += "joystick button 12";
			}
			if (Input.GetKey("joystick button 13"))
			{
				stuff += "joystick button 13";
			}
			// Buttons 14 to 19 are polled in a loop. The name built here matches the form used for
			// 0 to 13, for example "joystick button 15".
			for (int n = 14; n <= 19; n++)
			{
				if (Input.GetKey("joystick button " + n))
				{
					stuff += "joystick button " + n;
				}
			}
			output = stuff;
		}
		else
		{
			// For keyboard capture no polling is done here. The value is whatever OnGUI stored on
			// the last qualifying key down.
			output = inputsAndStuff;
		}
		return output;
	}

	/// <summary>
	/// Writes mappingToChangeTo into the pcm field named by selectedMapping and updates that
	/// field's label. Any other selectedMapping value changes no binding but still logs and saves.
	/// </summary>
	public virtual void ChangeKeyMapping(string mappingToChangeTo)
	{
		// Three separate chains follow: primary keys, secondary keys and controller buttons. A
		// binding name appears in only one chain, so at most one assignment runs per call.
		if (selectedMapping == "leftKeyboardKeyCode")
		{
			pcm.leftKeyboardKeyCode = mappingToChangeTo;
			leftKeyboardDisplay.text = mappingToChangeTo.ToUpper();
		}
		else
		{
			if (selectedMapping == "rightKeyboardKeyCode")
			{
				pcm.rightKeyboardKeyCode = mappingToChangeTo;
				rightKeyboardDisplay.text = mappingToChangeTo.ToUpper();
			}
			else
			{
				if (selectedMapping == "jumpKeyboardKeyCode")
				{
					pcm.jumpKeyboardKeyCode = mappingToChangeTo;
					jumpKeyboardDisplay.text = mappingToChangeTo.ToUpper();
				}
				else
				{
					if (selectedMapping == "liquidKeyboardKeyCode")
					{
						pcm.liquidKeyboardKeyCode = mappingToChangeTo;
						liquidKeyboardDisplay.text = mappingToChangeTo.ToUpper();
					}
					else
					{
						if (selectedMapping == "steamKeyboardKeyCode")
						{
							pcm.steamKeyboardKeyCode = mappingToChangeTo;
							steamKeyboardDisplay.text = mappingToChangeTo.ToUpper();
						}
						else
						{
							if (selectedMapping == "switchKeyboardKeyCode")
							{
								pcm.switchKeyboardKeyCode = mappingToChangeTo;
								switchKeyboardDisplay.text = mappingToChangeTo.ToUpper();
							}
							else
							{
								if (selectedMapping == "summonKeyboardKeyCode")
								{
									pcm.summonKeyboardKeyCode = mappingToChangeTo;
									summonKeyboardDisplay.text = mappingToChangeTo.ToUpper();
								}
								else
								{
									if (selectedMapping == "pauseKeyboardKeyCode")
									{
										pcm.pauseKeyboardKeyCode = mappingToChangeTo;
										pauseKeyboardDisplay.text = mappingToChangeTo.ToUpper();
									}
								}
							}
						}
					}
				}
			}
		}
		// The secondary keyboard chain mirrors the primary one and stores the raw key name with an
		// upper-case label.
		if (selectedMapping == "leftKeyboardKeyCodeSecondary")
		{
			pcm.leftKeyboardKeyCodeSecondary = mappingToChangeTo;
			leftKeyboardDisplaySecondary.text = mappingToChangeTo.ToUpper();
		}
		else
		{
			if (selectedMapping == "rightKeyboardKeyCodeSecondary")
			{
				pcm.rightKeyboardKeyCodeSecondary = mappingToChangeTo;
				rightKeyboardDisplaySecondary.text = mappingToChangeTo.ToUpper();
			}
			else
			{
				if (selectedMapping == "jumpKeyboardKeyCodeSecondary")
				{
					pcm.jumpKeyboardKeyCodeSecondary = mappingToChangeTo;
					jumpKeyboardDisplaySecondary.text = mappingToChangeTo.ToUpper();
				}
				else
				{
					if (selectedMapping == "liquidKeyboardKeyCodeSecondary")
					{
						pcm.liquidKeyboardKeyCodeSecondary = mappingToChangeTo;
						liquidKeyboardDisplaySecondary.text = mappingToChangeTo.ToUpper();
					}
					else
					{
						if (selectedMapping == "steamKeyboardKeyCodeSecondary")
						{
							pcm.steamKeyboardKeyCodeSecondary = mappingToChangeTo;
							steamKeyboardDisplaySecondary.text = mappingToChangeTo.ToUpper();
						}
						else
						{
							if (selectedMapping == "switchKeyboardKeyCodeSecondary")
							{
								pcm.switchKeyboardKeyCodeSecondary = mappingToChangeTo;
								switchKeyboardDisplaySecondary.text = mappingToChangeTo.ToUpper();
							}
							else
							{
								if (selectedMapping == "summonKeyboardKeyCodeSecondary")
								{
									pcm.summonKeyboardKeyCodeSecondary = mappingToChangeTo;
									summonKeyboardDisplaySecondary.text = mappingToChangeTo.ToUpper();
								}
								else
								{
									if (selectedMapping == "pauseKeyboardKeyCodeSecondary")
									{
										pcm.pauseKeyboardKeyCodeSecondary = mappingToChangeTo;
										pauseKeyboardDisplaySecondary.text = mappingToChangeTo.ToUpper();
									}
								}
							}
						}
					}
				}
			}
		}
		Debug.Log(mappingToChangeTo);
		// Controller bindings keep the raw "joystick button N" string in pcm, while the label
		// shows the per-platform name from FindJoystickButtonMatch.
		if (selectedMapping == "jumpButtonController")
		{
			pcm.jumpButtonController = mappingToChangeTo;
			jumpButtonControllerDisplay.text = FindJoystickButtonMatch(mappingToChangeTo);
		}
		else
		{
			if (selectedMapping == "liquidButtonController")
			{
				pcm.liquidButtonController = mappingToChangeTo;
				liquidButtonControllerDisplay.text = FindJoystickButtonMatch(mappingToChangeTo);
			}
			else
			{
				if (selectedMapping == "steamButtonController")
				{
					pcm.steamButtonController = mappingToChangeTo;
					steamButtonControllerDisplay.text = FindJoystickButtonMatch(mappingToChangeTo);
				}
				else
				{
					if (selectedMapping == "switchButtonController")
					{
						pcm.switchButtonController = mappingToChangeTo;
						switchButtonControllerDisplay.text = FindJoystickButtonMatch(mappingToChangeTo);
					}
					else
					{
						if (selectedMapping == "summonButtonController")
						{
							pcm.summonButtonController = mappingToChangeTo;
							summonButtonControllerDisplay.text = FindJoystickButtonMatch(mappingToChangeTo);
						}
						else
						{
							if (selectedMapping == "pauseButtonController")
							{
								pcm.pauseButtonController = mappingToChangeTo;
								pauseButtonControllerDisplay.text = FindJoystickButtonMatch(mappingToChangeTo);
							}
						}
					}
				}
			}
		}
		// PlayerPrefs.Save writes any pending PlayerPrefs changes to disk. This method sets no
		// PlayerPrefs keys itself.
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Maps a raw joystick button name to the label for the running platform. Any other string, and
	/// any platform not tested here, falls through to "Incompatible Controller", the same string
	/// OnGUI uses to tell keyboard keys apart.
	/// </summary>
	public virtual string FindJoystickButtonMatch(string joyButton)
	{
		// Windows, WebGL and any editor share one layout: buttons 0 to 9 are A, B, X, Y, LEFT
		// BUMPER, RIGHT BUMPER, BACK, START, LEFT STICK and RIGHT STICK, and 10 to 19 are
		// incompatible. Because isEditor is part of the first test, the editor uses this layout on
		// every host.
		if (joyButton == "joystick button 0")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{
				return "A";
			}
			// On macOS players, buttons 0 to 4 are incompatible, 5 to 8 are the D-pad, and the
			// face buttons are 16 to 19, as the branches below show.
			if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "Incompatible Controller";
			}
		}
		if (joyButton == "joystick button 1")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{
				return "B";
			}
			if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "Incompatible Controller";
			}
		}
		if (joyButton == "joystick button 2")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{
				return "X";
			}
			if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "Incompatible Controller";
			}
		}
		if (joyButton == "joystick button 3")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{
				return "Y";
			}
			if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "Incompatible Controller";
			}
		}
		if (joyButton == "joystick button 4")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{
				return "LEFT BUMPER";
			}
			if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "Incompatible Controller";
			}
		}
		if (joyButton == "joystick button 5")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{
				return "RIGHT BUMPER";
			}
			if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "D-PAD UP";
			}
		}
		if (joyButton == "joystick button 6")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{
				return "BACK";
			}
			if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "D-PAD DOWN";
			}
		}
		if (joyButton == "joystick button 7")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{
				return "START";
			}
			if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "D-PAD LEFT";
			}
		}
		// From button 8 on, Linux leaves the shared layout. Button 8 is incompatible, 9 and 10 are
		// the sticks, 11 to 14 are D-pad left, right, up and down, and 15 to 19 are incompatible.
		if (joyButton == "joystick button 8")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{
				return "LEFT STICK";
			}
			if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "D-PAD RIGHT";
			}
			if (Application.platform == RuntimePlatform.LinuxPlayer)
			{
				return "Incompatible Controller";
			}
		}
		if (joyButton == "joystick button 9")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{
				return "RIGHT STICK";
			}
			if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "START";
			}
			if (Application.platform == RuntimePlatform.LinuxPlayer)
			{
				return "LEFT STICK";
			}
		}
		// Windows, WebGL and the editor have no label for buttons 10 to 19. A binding to one of
		// them displays as "Incompatible Controller" on those platforms.
		if (joyButton == "joystick button 10")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{
				return "Incompatible Controller";
			}
			if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "BACK";
			}
			if (Application.platform == RuntimePlatform.LinuxPlayer)
			{
				return "RIGHT STICK";
			}
		}
		if (joyButton == "joystick button 11")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{
				return "Incompatible Controller";
			}
			if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "LEFT STICK";
			}
			if (Application.platform == RuntimePlatform.LinuxPlayer)
			{
				return "D-PAD LEFT";
			}
		}
		if (joyButton == "joystick button 12")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{
				return "Incompatible Controller";
			}
			if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "RIGHT STICK";
			}
			if (Application.platform == RuntimePlatform.LinuxPlayer)
			{
				return "D-PAD RIGHT";
			}
		}
		if (joyButton == "joystick button 13")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{
				return "Incompatible Controller";
			}
			if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "LEFT BUMPER";
			}
			if (Application.platform == RuntimePlatform.LinuxPlayer)
			{
				return "D-PAD UP";
			}
		}
		if (joyButton == "joystick button 14")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{
				return "Incompatible Controller";
			}
			if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "RIGHT BUMPER";
			}
			if (Application.platform == RuntimePlatform.LinuxPlayer)
			{
				return "D-PAD DOWN";
			}
		}
		if (joyButton == "joystick button 15")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{
				return "Incompatible Controller";
			}
			if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "CENTER BUTTON";
			}
			if (Application.platform == RuntimePlatform.LinuxPlayer)
			{
				return "Incompatible Controller";
			}
		}
		if (joyButton == "joystick button 16")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{
				return "Incompatible Controller";
			}
			if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "A";
			}
			if (Application.platform == RuntimePlatform.LinuxPlayer)
			{
				return "Incompatible Controller";
			}
		}
		if (joyButton == "joystick button 17")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{
				return "Incompatible Controller";
			}
			if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "B";
			}
			if (Application.platform == RuntimePlatform.LinuxPlayer)
			{
				return "Incompatible Controller";
			}
		}

		if (joyButton == "joystick button 18")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{
				return "Incompatible Controller";
			}
			if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "X";
			}
			if (Application.platform == RuntimePlatform.LinuxPlayer)
			{
				return "Incompatible Controller";
			}
		}

		if (joyButton == "joystick button 19")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{
				return "Incompatible Controller";
			}
			if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "Y";
			}
			if (Application.platform == RuntimePlatform.LinuxPlayer)
			{
				return "Incompatible Controller";
			}
		}
		// Reached for strings such as "Space", for combined multi-button names, and for unlisted
		// platforms.
		return "Incompatible Controller";
	}

	/// <summary>
	/// Shows the controller mapping group for "Controller" and the keyboard group for any other
	/// value. It then re-points the left-navigation targets of the three side buttons at a button
	/// in the visible group.
	/// </summary>
	public virtual void SwitchControlEdit(string editingControlType)
	{
		if (editingControlType == "Controller")
		{
			keyboardEditButtons.SetActive(false);
			controllerEditButtons.SetActive(true);
			// Selectable.navigation is a struct, so it is copied, changed and assigned back.
			// Editing the copy alone would leave the button unchanged.
			Navigation Navigation = GameObject.Find("Select Keyboard Mappings Button").GetComponent<Button>().navigation;
			Navigation.selectOnLeft = GameObject.Find("Jump Controller Parent").GetComponent<Button>();
			GameObject.Find("Select Keyboard Mappings Button").GetComponent<Button>().navigation = Navigation;
			Navigation Navigation2 = GameObject.Find("Select Controller Mappings Button").GetComponent<Button>().navigation;
			Navigation2.selectOnLeft = GameObject.Find("Jump Controller Parent").GetComponent<Button>();
			GameObject.Find("Select Controller Mappings Button").GetComponent<Button>().navigation = Navigation2;
			Navigation Navigation3 = GameObject.Find("Mapping Apply Button").GetComponent<Button>().navigation;
			Navigation3.selectOnLeft = GameObject.Find("Pause Controller Parent").GetComponent<Button>();
			GameObject.Find("Mapping Apply Button").GetComponent<Button>().navigation = Navigation3;
			// On WebGL a warning text is filled in here. The keyboard branch leaves that text as
			// it is.
			if (Application.platform == RuntimePlatform.WebGLPlayer)
			{
				GameObject.Find("XInput Warning").GetComponent<Text>().text = "Please note that only Xbox One controllers are fully supported.";
			}
		}
		else
		{
			// Uses the stored group references, because the keyboard group may be inactive now,
			// and GameObject.Find would not find it.
			keyboardEditButtons.SetActive(true);
			controllerEditButtons.SetActive(false);
			Navigation Navigation4 = GameObject.Find("Select Keyboard Mappings Button").GetComponent<Button>().navigation;
			Navigation4.selectOnLeft = GameObject.Find("Left Key Secondary Parent").GetComponent<Button>();
			GameObject.Find("Select Keyboard Mappings Button").GetComponent<Button>().navigation = Navigation4;
			Navigation Navigation5 = GameObject.Find("Select Controller Mappings Button").GetComponent<Button>().navigation;
			Navigation5.selectOnLeft = GameObject.Find("Right Key Secondary Parent").GetComponent<Button>();
			GameObject.Find("Select Controller Mappings Button").GetComponent<Button>().navigation = Navigation5;
			Navigation Navigation6 = GameObject.Find("Mapping Apply Button").GetComponent<Button>().navigation;
			Navigation6.selectOnLeft = GameObject.Find("Pause Key Secondary Parent").GetComponent<Button>();
			GameObject.Find("Mapping Apply Button").GetComponent<Button>().navigation = Navigation6;
		}
	}
}
