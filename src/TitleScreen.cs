/*
 * Runs the title menu. On load it resets audio, time scale and the cursor, removes or rearranges
 * buttons by platform and by the saved levelUnlock value, wires controller navigation by hand, and
 * parks the sub-screens out of view. Each menu change is a coroutine that moves a RectTransform
 * part of the remaining distance each frame with Mathf.Lerp, waits a frame, and then snaps to the
 * end value. Credits, settings, key mapping and extras slide vertically between y 0 and
 * screenAwayYAxis. Level select instead shrinks the title screen's scale and slides the world,
 * level, pack and info panels sideways. The playingMenuAnimation flag and the EventSystem's
 * sendNavigationEvents switch gate the pack-switch entry points and the Cancel handler in Update.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System.Diagnostics;
using UnityScript.Lang;
using Debug = UnityEngine.Debug;

/// <summary>
/// Holds inspector references to every animated panel. The static fields below are shared by all
/// instances and keep their values across scene loads within a session, so a speed set here carries
/// into later menus.
/// </summary>
[Serializable]
public class TitleScreen : MonoBehaviour {
	// The object to disable when entering the level select menu, re-enable when leaving level select menu
	public GameObject levelSelectCanvas;
	
	// I made these all public since different games will require diverse transition animations
	public RectTransform levelListDefault;
	/// <summary>
	/// Companion and reset level lists are parked off to the left (at -1000 or -700 after the exit
	/// animation) and slide in to x -100 when their pack is chosen, the same resting spot as
	/// levelListDefault.
	/// </summary>
	public RectTransform levelListCompanion;
	public RectTransform levelListReset;
	/// <summary>
	/// World lists rest at x 0 when shown and x 1000 when parked; only the list for the current
	/// pack is kept active.
	/// </summary>
	public RectTransform worldList;
	public RectTransform worldListCompanion;
	public RectTransform worldListReset;
	/// <summary>
	/// packList rests at x 0 in level select and is pushed to x -1000 on exit.
	/// </summary>
	public RectTransform packList;
	/// <summary>
	/// worldInfo rests at x 200 in level select and is parked at x 700.
	/// </summary>
	public RectTransform worldInfo;
	/// <summary>
	/// titleScreen is animated two ways: its scale goes to 0 for level select, and its local y goes
	/// to screenAwayYAxis for the sub-screens.
	/// </summary>
	public RectTransform titleScreen;
	public RectTransform creditsScreen;
	public RectTransform settingsScreen;
	public RectTransform keyMappingScreen;
	public RectTransform extrasScreen;
	public Image levelSelectBG;
	/// <summary>
	/// True while a level-select coroutine is running. SelectDefaultPack, SelectCompanionPack and
	/// SelectResetPack start nothing while it is set. Every level-select coroutine clears it on its
	/// last line, so a coroutine stopped part way leaves it set.
	/// </summary>
	public bool playingMenuAnimation = false;
	
	/// <summary>
	/// Prefab instantiated by Start when no copy from an earlier load is found.
	/// </summary>
	public GameObject musicObject;

	public GameObject unlockNotification;
	public GameObject newsNotification;
	
	// These two update depending on the settings, so default values are supplied
	[NonSerialized]
	public static float menuAnimationSpeed = 40;
	/// <summary>
	/// Off-screen y for the vertical sub-screens. Start and every back or forward transition snap
	/// to exactly this value or to 0, and Update relies on those exact values to tell which screen
	/// is showing.
	/// </summary>
	[NonSerialized]
	public static int screenAwayYAxis = 800;
	
	// Used to loop the animations
	[NonSerialized]
	public static int loopAmount = 20;

	/// <summary>
	/// Runs once when the title scene loads. Platform and progress checks here decide which buttons
	/// survive, so later code that finds those buttons by name assumes this has already run.
	/// </summary>
	public virtual void Start(){
		// Fix bugs with Jump Desktop
		AudioListener.volume = 0;
		// Timescale is forced back to 1 because WaitForSeconds in ShowUnlockNotification runs on
		// scaled time and would never finish at 0.
		Time.timeScale = 1;
		Cursor.visible = true;
		//If it is JumpDesktop…
		if (GameObject.Find("JumpPlugin")){
			//Increase the UI Scale of the title screen. I played around with different values and these seemed to work best.
			gameObject.GetComponent<CanvasScaler>().matchWidthOrHeight = 0.5f;
			
			//Since there is no internet on JumpDesktop we don't need these buttons.
			//We could disable it, but we'll destroy it to save a little RAM.
			UnityEngine.Object.Destroy(GameObject.Find("Social Buttons Parent"));
		}
		
		//Since the "DontDestroyOnLoad" can remain causing issues when returning to title,
		//we'll destroy it of the back button is present. (This has to be here due to some bugs)
		UnityEngine.Object.Destroy(GameObject.Find("Level Select Back Button"));
		
		//To make first and last levels in other worlds work correctly.
		GameObject.Find("Save Data Writer").GetComponent<SaveDataWriter>().Start();
		//If there is volume saved…
		if (PlayerPrefs.HasKey("MainVolumeSetting")){
			// The stored setting is an integer percent, so 75 becomes 0.75. Without the key the
			// volume is reset to full, undoing the 0 set above.
			AudioListener.volume = UnityBuiltins.parseFloat(PlayerPrefs.GetInt("MainVolumeSetting")) / 100f;
		}
		//If not…
		else{
			AudioListener.volume = 1;
		}
		
		// Progress gate. At 89 or above the Player object is removed and the full button column
		// stays. Below it the Extras button is hidden and Start and Settings are linked directly
		// to each other.
		if (GameObject.Find("Save Progress").GetComponent<SaveProgress>().levelUnlock >= 89){
			UnityEngine.Object.Destroy(GameObject.Find("Player"));
		}
		else{
			GameObject.Find("Extras Button").SetActive(false);
			
			{
				// Button.navigation is a struct, so it is copied, edited and written back. Editing
				// the copy alone would leave the button unchanged. The same pattern repeats for
				// every navigation change in this file.
				var button = GameObject.Find("Settings Button").GetComponent<Button>();
				var button2 = GameObject.Find("Start Button").GetComponent<Button>();
				var navigation = button2.navigation;
				navigation.selectOnDown = button;
				button2.navigation = navigation;
			}
			{
				var button = GameObject.Find("Start Button").GetComponent<Button>();
				var button2 = GameObject.Find("Settings Button").GetComponent<Button>();
				var navigation = button2.navigation;
				navigation.selectOnUp = button;
				button2.navigation = navigation;
			}
		}
		
		//This code fixes a few issues when exiting levels.
		GameObject Canvas = GameObject.Find("Canvas");
		// Switching the canvas off and on makes Unity run OnDisable and OnEnable on everything
		// under it, which resets the state of its UI components.
		Canvas.SetActive(false);
		Canvas.SetActive(true);
		//Change canvas back to main menu post scene transition.
		settingsScreen.gameObject.SetActive(false);
		// Same off-and-on pulse for the settings screen before it is moved away below.
		settingsScreen.gameObject.SetActive(true);
		
		//Go to title screen…
		// Only the title sits at y 0. Every other screen starts at screenAwayYAxis, which matches
		// the exact position checks in Update.
		titleScreen.localPosition = new Vector3(titleScreen.localPosition.x, 0, titleScreen.localPosition.z);
		//Set all other menu screens away from our view…
		creditsScreen.localPosition = new Vector3(creditsScreen.localPosition.x, screenAwayYAxis, creditsScreen.localPosition.z);
		// Key mapping is not placed here. It keeps whatever position it has in the scene until
		// KeyMappingButton moves it.
		settingsScreen.localPosition = new Vector3(settingsScreen.localPosition.x, screenAwayYAxis, settingsScreen.localPosition.z);
		extrasScreen.localPosition = new Vector3(extrasScreen.localPosition.x, screenAwayYAxis, extrasScreen.localPosition.z);
		
		// Instantiate names a copy after its prefab with a "(Clone)" suffix, and that is the name
		// looked up here. An existing copy is restarted rather than duplicated.
		if (!GameObject.Find ("Music(Clone)")){
			//Music doesn’t play throughout scenes’ loading and transitions,
			//so we have to play it differently than it was in Cats are Liquid v1.0
			Instantiate(musicObject);
		}
		else{
			GameObject.Find ("Music(Clone)").GetComponent<AudioSource>().Play();
		}
		
		//This is a version of Cats are Liquid that is NOT released on GameJolt.
		//so we’ll destroy these things first.
		UnityEngine.Object.Destroy(GameObject.Find("Sign In GameJolt"));
		// These objects are removed on every platform, so nothing later in this class reaches them
		// through the scene.
		UnityEngine.Object.Destroy(GameObject.Find("GameJoltAPI"));
		
		//This is a version of Cats are Liquid that is NOT released on Mobile stores…
		//So we’ll destroy it first.
		if (!Application.isMobilePlatform){
			// Off mobile, the mobile sign-in and loading screens are removed. On mobile, Map
			// Controls is removed instead.
			UnityEngine.Object.Destroy(GameObject.Find("Sign In Google Play"));
			UnityEngine.Object.Destroy(GameObject.Find("GPGS Loading Screen"));
			UnityEngine.Object.Destroy(GameObject.Find("GPGS Cloud Loading Screen"));
		}
		//If we are on mobile, we have to get rid of Map Controls since
		//NativeMenus takes up the left stick and d-Pad.
		else{
			// Runs only on mobile.
			UnityEngine.Object.Destroy(GameObject.Find("Map Controls"));
		}
		
		if (Input.GetJoystickNames().Length > 0 && !Application.isMobilePlatform)
			GameObject.Find("Start Button").GetComponent<Button>().Select();
		
		//Buggy ways of getting controller navigation to work properly.
		//I don’t know why the title screen doesn’t work when every other
		//menu here does, but we’ll fix it manually)
		//Select(-)
		{
			//Select(?) Normal Worlds
			{
				// Each world button's down direction is pointed at the first level of its pack's
				// list: World 1 to 9 go to Level 1, and the companion world buttons go to
				// Companion Level 1.
				var button = GameObject.Find("Level 1").GetComponent<Button>();
				var button2 = GameObject.Find("World 1 Button").GetComponent<Button>();
				var navigation = button2.navigation;
				navigation.selectOnDown = button;
				button2.navigation = navigation;
			}
			//Select (^)
			{
				var button = GameObject.Find("Level 1").GetComponent<Button>();
				var button2 = GameObject.Find("World 2 Button").GetComponent<Button>();
				var navigation = button2.navigation;
				navigation.selectOnDown = button;
				button2.navigation = navigation;
			}
			//Select (>)
			{
				var button = GameObject.Find("Level 1").GetComponent<Button>();
				var button2 = GameObject.Find("World 3 Button").GetComponent<Button>();
				var navigation = button2.navigation;
				navigation.selectOnDown = button;
				button2.navigation = navigation;
			}
			//Select (>)
			{
				var button = GameObject.Find("Level 1").GetComponent<Button>();
				var button2 = GameObject.Find("World 4 Button").GetComponent<Button>();
				var navigation = button2.navigation;
				navigation.selectOnDown = button;
				button2.navigation = navigation;
			}
			//Select (>)
			{
				var button = GameObject.Find("Level 1").GetComponent<Button>();
				var button2 = GameObject.Find("World 5 Button").GetComponent<Button>();
				var navigation = button2.navigation;
				navigation.selectOnDown = button;
				button2.navigation = navigation;
			}
			//Select (<)
			{
				var button = GameObject.Find("Level 1").GetComponent<Button>();
				var button2 = GameObject.Find("World 6 Button").GetComponent<Button>();
				var navigation = button2.navigation;
				navigation.selectOnDown = button;
				button2.navigation = navigation;
			}
			//Select (^)
			{
				var button = GameObject.Find("Level 1").GetComponent<Button>();
				var button2 = GameObject.Find("World 7 Button").GetComponent<Button>();
				var navigation = button2.navigation;
				navigation.selectOnDown = button;
				button2.navigation = navigation;
			}
			//Select (<)
			{
				var button = GameObject.Find("Level 1").GetComponent<Button>();
				var button2 = GameObject.Find("World 8 Button").GetComponent<Button>();
				var navigation = button2.navigation;
				navigation.selectOnDown = button;
				button2.navigation = navigation;
			}
			//Select (>)
			{
				var button = GameObject.Find("Level 1").GetComponent<Button>();
				var button2 = GameObject.Find("World 9 Button").GetComponent<Button>();
				var navigation = button2.navigation;
				navigation.selectOnDown = button;
				button2.navigation = navigation;
			}
			//Select Companion Worlds
			{
				// Companion world buttons, pointing down into the companion level list.
				var button = GameObject.Find("Companion Level 1").GetComponent<Button>();
				var button2 = GameObject.Find("World 1 Companion Button").GetComponent<Button>();
				var navigation = button2.navigation;
				navigation.selectOnDown = button;
				button2.navigation = navigation;
			}
			//Select (^)
			{
				var button = GameObject.Find("Companion Level 1").GetComponent<Button>();
				var button2 = GameObject.Find("World 2 Companion Button").GetComponent<Button>();
				var navigation = button2.navigation;
				navigation.selectOnDown = button;
				button2.navigation = navigation;
			}
			//Select (>)
			{
				var button = GameObject.Find("Companion Level 1").GetComponent<Button>();
				var button2 = GameObject.Find("World 3 Companion Button").GetComponent<Button>();
				var navigation = button2.navigation;
				navigation.selectOnDown = button;
				button2.navigation = navigation;
			}
			//Select (^)
			{
				// Pack buttons point up to Level 10 at start. The pack-switch coroutines rewrite
				// this link to match the list that is showing.
				var button = GameObject.Find("Level 10").GetComponent<Button>();
				var button2 = GameObject.Find("Level Pack 0 Button").GetComponent<Button>();
				var navigation = button2.navigation;
				navigation.selectOnUp = button;
				button2.navigation = navigation;
			}
			//Select (^)
			{
				var button = GameObject.Find("Level 10").GetComponent<Button>();
				var button2 = GameObject.Find("Level Pack 1 Button").GetComponent<Button>();
				var navigation = button2.navigation;
				navigation.selectOnUp = button;
				button2.navigation = navigation;
			}
			//Select (^)
			{
				var button = GameObject.Find("Level 10").GetComponent<Button>();
				var button2 = GameObject.Find("Level Pack 2 Button").GetComponent<Button>();
				var navigation = button2.navigation;
				navigation.selectOnUp = button;
				button2.navigation = navigation;
			}
		}
		
		//Gather on init for insurance...
		levelSelectCanvas = GameObject.Find("Level Select Canvas");
		
		// Second pass for the same below-89 case. It reapplies the Start/Settings links, raises
		// Settings, Credits and Exit by 25 units each to close the gap left by Extras, and locks
		// packs 1 and 2.
		if (GameObject.Find("Save Progress").GetComponent<SaveProgress>().levelUnlock < 89){
			UnityEngine.Object.Destroy(GameObject.Find("Extras Button"));
			
			{
				var button = GameObject.Find("Settings Button").GetComponent<Button>();
				var button2 = GameObject.Find("Start Button").GetComponent<Button>();
				var navigation = button2.navigation;
				navigation.selectOnDown = button;
				button2.navigation = navigation;
			}
			{
				var button = GameObject.Find("Start Button").GetComponent<Button>();
				var button2 = GameObject.Find("Settings Button").GetComponent<Button>();
				var navigation = button2.navigation;
				navigation.selectOnUp = button;
				button2.navigation = navigation;
			}
			
			//Move Other Buttons up a bit to make space...
			RectTransform settingsButtonTransform = GameObject.Find("Settings Button").GetComponent<RectTransform>();
			// Example: a Settings button at y -50 moves to y -25. The shift is relative, so
			// running this twice would move the buttons twice.
			var valueDifference = settingsButtonTransform.localPosition.y + 25;
			settingsButtonTransform.localPosition = new Vector3(settingsButtonTransform.localPosition.x, valueDifference, settingsButtonTransform.localPosition.z);
			
			RectTransform creditsButtonTransform = GameObject.Find("Credits Button").GetComponent<RectTransform>();
			valueDifference = creditsButtonTransform.localPosition.y + 25;
			creditsButtonTransform.localPosition = new Vector3(creditsButtonTransform.localPosition.x, valueDifference, creditsButtonTransform.localPosition.z);
			
			RectTransform exitButtonTransform = GameObject.Find("Exit Button").GetComponent<RectTransform>();
			valueDifference = exitButtonTransform.localPosition.y + 25;
			exitButtonTransform.localPosition = new Vector3(exitButtonTransform.localPosition.x, valueDifference, exitButtonTransform.localPosition.z);
			
			//Lock other packs...
			GameObject.Find("Level Pack 1 Button").GetComponent<Button>().interactable = false;
			// Locked packs are made non-interactable and relabelled. Their selectOnLeft and
			// selectOnRight links are cleared on pack 0 below, so a controller cannot move onto
			// them.
			GameObject.Find("Level Pack 2 Button").GetComponent<Button>().interactable = false;
			GameObject.Find("Level Pack 1 Button Text").GetComponent<Text>().text = "Locked";
			GameObject.Find("Level Pack 2 Button Text").GetComponent<Text>().text = "Locked";
			{
				// Clearing both side links leaves pack 0 with no horizontal neighbour.
				var button = GameObject.Find("Level Pack 0 Button").GetComponent<Button>();
				var navigation = button.navigation;
				navigation.selectOnLeft = null;
				button.navigation = navigation;
			}
			{
				var button = GameObject.Find("Level Pack 0 Button").GetComponent<Button>();
				var navigation = button.navigation;
				navigation.selectOnRight = null;
				button.navigation = navigation;
			}
		}
		
		// On mobile, or when a JumpPlugin object exists, Section 1 is removed and Sections 2 to 4
		// are spaced evenly at x -200, 0 and 200.
		if (Application.isMobilePlatform || GameObject.Find("JumpPlugin")){
			UnityEngine.Object.Destroy(GameObject.Find("Section 1"));
			
			RectTransform section2 = GameObject.Find("Section 2").GetComponent<RectTransform>();
			section2.localPosition = new Vector3(-200, section2.localPosition.y, section2.localPosition.z);
			
			RectTransform section3 = GameObject.Find("Section 3").GetComponent<RectTransform>();
			section3.localPosition = new Vector3(0, section3.localPosition.y, section3.localPosition.z);
			
			RectTransform section4 = GameObject.Find("Section 4").GetComponent<RectTransform>();
			section4.localPosition = new Vector3(200, section4.localPosition.y, section4.localPosition.z);
		}
		
		// The flag is set elsewhere. The coroutine clears it, so the notice shows once.
		if (PlayerPrefs.GetInt("ShowUnlockMessage") == 1){
			StartCoroutine(ShowUnlockNotification());
		}
		
		// Final selection for non-mobile platforms. It runs even with no controller connected.
		if (!Application.isMobilePlatform) GameObject.Find("Start Button").GetComponent<Button>().Select();
	}
	
	/// <summary>
	/// Waits one second of scaled time, clears and saves the flag so the notice is not repeated,
	/// shows the notification by setting its scale to one, and focuses its Done button for
	/// controller use.
	/// </summary>
	public virtual IEnumerator ShowUnlockNotification(){
		yield return new WaitForSeconds(1);
		
		PlayerPrefs.SetInt("ShowUnlockMessage", 0);
		PlayerPrefs.Save();
		
		GameObject.Find("Unlock Notification").GetComponent<RectTransform>().localScale = Vector3.one;
		
		GameObject.Find("Unlock Notification Done Button").GetComponent<Button>().Select();
	}
	
	/// <summary>
	/// Closes the notice and hands controller focus back to Start. It clears the flag again, so
	/// closing counts even if the coroutine's save had not happened.
	/// </summary>
	public virtual void DestroyUnlockNotification(){
		UnityEngine.Object.Destroy(GameObject.Find("Unlock Notification"));
		
		if (Input.GetJoystickNames().Length > 0 && !Application.isMobilePlatform)
			GameObject.Find("Start Button").GetComponent<Button>().Select();
		
		PlayerPrefs.SetInt("ShowUnlockMessage", 0);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Cancel acts on whichever sub-screen sits at exactly y 0. While a screen is still sliding its
	/// y is not 0, so Cancel is ignored until the transition has snapped into place.
	/// </summary>
	public virtual void Update(){
		if (Input.GetButtonDown("Cancel")){
			// These checks are independent ifs. If two screens were both at 0, each would get its
			// own back coroutine in the same frame.
			if (creditsScreen.localPosition.y == 0){
				StartCoroutine(CreditsBackButton());
			}
			if (settingsScreen.localPosition.y == 0){
				StartCoroutine(SettingsBackButton());
			}
			if (extrasScreen.localPosition.y == 0){
				StartCoroutine(ExtrasBackButton());
			}
			
			// GameObject.Find returns null for an inactive object, so Cancel does nothing here
			// while the level select canvas is off.
			if (GameObject.Find("Level Select Canvas")){
				// changeBackgroundColor is true only between the end of RealStartButton and the
				// start of ExitLevelSelect, and sendNavigationEvents is false during pack
				// switches. Together they keep Cancel from starting an exit mid-animation.
				if (GameObject.Find("Level Select Canvas").GetComponent<UIColors>().changeBackgroundColor && GameObject.Find("EventSystem").GetComponent<EventSystem>().sendNavigationEvents){
					StartCoroutine(ExitLevelSelect());
				}
			}
		}
	}
	
	/// <summary>
	/// UI-callable wrapper. A button event cannot start a coroutine directly.
	/// </summary>
	public virtual void StartButton(){
		//Switch...
		StartCoroutine(RealStartButton());
	}
	
	/// <summary>
	/// Opens level select in stages: it shrinks the title, fades the backdrop to 0.8 alpha, brings
	/// in the world and pack lists, then the default level list and the world info panel. Each
	/// stage waits for the one before it, and the Cancel gate is opened only at the end.
	/// </summary>
	public virtual IEnumerator RealStartButton(){
		playingMenuAnimation = true;
		// The canvas must be active before its components are used, and before Update's Find can
		// see it.
		levelSelectCanvas.SetActive(true);
		levelSelectCanvas.gameObject.GetComponent<UIColors>().fadeToDefault = false;
		levelSelectCanvas.gameObject.GetComponent<LevelSelectMenu>().CheckForLockedLevels();
		
		//Shrink the title screen while fading in the level select background...
		while (titleScreen.localScale.y != 0){
			// Mathf.Lerp clamps t to 0..1. At speed 40 and 60 fps t is about 0.67, so each frame
			// covers two thirds of the remaining distance. A huge speed clamps t to 1 and finishes
			// in one frame.
			var valueX0 = Mathf.Lerp(titleScreen.localScale.x, 0, menuAnimationSpeed * Time.deltaTime);
			titleScreen.localScale = new Vector3(valueX0, titleScreen.localScale.y, titleScreen.localScale.z);
			
			var valueY1 = Mathf.Lerp(titleScreen.localScale.y, 0, menuAnimationSpeed * Time.deltaTime);
			titleScreen.localScale = new Vector3(titleScreen.localScale.x, valueY1, titleScreen.localScale.z);
			
			// A Lerp toward 0 only ever gets closer without arriving. Once x drops below 0.01,
			// both axes are forced to exactly 0 so the != 0 loop test can end. Y is snapped on the
			// x test because both shrink at the same rate.
			if (!(titleScreen.localScale.x >= 0.01f)){
				var snapX = 0;
				titleScreen.localScale = new Vector3(snapX, titleScreen.localScale.y, titleScreen.localScale.z);
				
				var snapY = 0;
				titleScreen.localScale = new Vector3(titleScreen.localScale.x, snapY, titleScreen.localScale.z);
			}
			
			// The fade uses a fixed rate of 10 rather than menuAnimationSpeed, so it may still be
			// short of 0.8 when the scale loop ends. The value is set to exactly 0.8 afterwards.
			var valueA = Mathf.Lerp(levelSelectBG.color.a, 0.8f, 10 * Time.deltaTime);
			levelSelectBG.color = new Color(levelSelectBG.color.r, levelSelectBG.color.g, levelSelectBG.color.b, valueA);
			
			yield return new WaitForEndOfFrame();
		}
		var finalA = 0.8f;
		levelSelectBG.color = new Color(levelSelectBG.color.r, levelSelectBG.color.g, levelSelectBG.color.b, finalA);
		
		// Only the default pack's panels take part in opening, so the companion panels are
		// switched off first.
		worldListCompanion.gameObject.SetActive(false);
		levelListCompanion.gameObject.SetActive(false);
		
		//Bring in the world list and pack list...
		while (worldList.localPosition.x > 0){
			// The target is -1 rather than 0, so x actually passes below 0 and the > 0 test ends.
			// A Lerp toward 0 would only approach it. The exact 0 is set just after the loop.
			var valueX0 = Mathf.Lerp(worldList.localPosition.x, -1, menuAnimationSpeed * Time.deltaTime);
			worldList.localPosition = new Vector3(valueX0, worldList.localPosition.y, worldList.localPosition.z);
			
			var valueX1 = Mathf.Lerp(packList.localPosition.x, 0, menuAnimationSpeed * Time.deltaTime);
			packList.localPosition = new Vector3(valueX1, packList.localPosition.y, packList.localPosition.z);
			
			yield return new WaitForEndOfFrame();
		}
		{
			// Both panels are snapped to their resting x. packList only follows worldList's loop,
			// so it is also forced to 0 here.
			worldList.localPosition = new Vector3(0, worldList.localPosition.y, worldList.localPosition.z);
			
			packList.localPosition = new Vector3(0, packList.localPosition.y, packList.localPosition.z);
		}
		
		while (packList.localPosition.x < 0){
			var valueX0 = Mathf.Lerp(packList.localPosition.x, 0, menuAnimationSpeed * Time.deltaTime);
			packList.localPosition = new Vector3(valueX0, packList.localPosition.y, packList.localPosition.z);
			
			yield return new WaitForEndOfFrame();
		}
		{
			packList.localPosition = new Vector3(0, packList.localPosition.y, packList.localPosition.z);
		}
		
		// The rounded test ends once x is within half a unit of -100, for example at -100.4. There
		// is no snap afterwards, so the panel can rest a fraction off.
		while (Mathf.Round(levelListDefault.localPosition.x) < -100){
			var valueX0 = Mathf.Lerp(levelListDefault.localPosition.x, -100, menuAnimationSpeed * Time.deltaTime);
			levelListDefault.localPosition = new Vector3(valueX0, levelListDefault.localPosition.y, levelListDefault.localPosition.z);
			
			yield return new WaitForEndOfFrame();
		}
		
		while (Mathf.Round(worldInfo.localPosition.x) > 200){
			var valueX0 = Mathf.Lerp(worldInfo.localPosition.x, 200, menuAnimationSpeed * Time.deltaTime);
			worldInfo.localPosition = new Vector3(valueX0, worldInfo.localPosition.y, worldInfo.localPosition.z);
			
			yield return new WaitForEndOfFrame();
		}
		
		// This opens the Cancel path in Update. It is set after every slide, so Cancel cannot
		// interrupt the opening.
		GameObject.Find("Level Select Canvas").GetComponent<UIColors>().changeBackgroundColor = true;
		// Focus goes to the first level only when a controller is connected.
		if (Input.GetJoystickNames().Length > 0) GameObject.Find("Level 1").GetComponent<Button>().Select();
		
		playingMenuAnimation = false;
	}
	
	/// <summary>
	/// UI-callable wrapper for the back button. Unlike the pack entry points, it does not check
	/// playingMenuAnimation.
	/// </summary>
	public virtual void ExitLevelSelectButton(){
		Debug.Log("Exiting level select.");
		StartCoroutine(ExitLevelSelect());
	}
	
	/// <summary>
	/// Closes level select in stages: it returns to pack 0 if needed, pushes the info, level and
	/// world/pack panels away, regrows the title while fading the backdrop, and deactivates the
	/// canvas.
	/// </summary>
	public virtual IEnumerator ExitLevelSelect(){
		// Focus moves to Start before anything animates, so the level buttons that are about to
		// hide do not keep the selection.
		GameObject.Find("Start Button").GetComponent<Button>().Select();
		playingMenuAnimation = true;
		// Closes the Cancel gate at once, so a second Cancel during the exit cannot start another.
		GameObject.Find("Level Select Canvas").GetComponent<UIColors>().changeBackgroundColor = false;
		
		//Switch to default level pack.
		if (levelSelectCanvas.GetComponent<LevelSelectMenu>().pack != 0){
			//We don’t always want to switch to the normal pack upon entering Level Select
			//And this offset has it’s own animation...
			yield return StartCoroutine(SelectDefaultPackReal());
		}
		
		//To not waste player's time...
		if (PlayerPrefs.GetInt("MenuAnimationsSetting") == 1){
			// The setting value 1 keeps the normal speed. Any other value uses a speed so large
			// that Lerp's t clamps to 1 and each loop below takes a single frame. The field is
			// static, so this choice also applies to later menus in the session.
			menuAnimationSpeed = 40;
		}
		else{
			menuAnimationSpeed = 10000000000;
		}
		
		// Asks UIColors to fade back to its default colours while the panels leave.
		levelSelectCanvas.gameObject.GetComponent<UIColors>().fadeToDefault = true;
		
		// Info and level panels go out first, then the world and pack lists, each loop ending at a
		// rounded threshold.
		while (Mathf.Round(worldInfo.localPosition.x) < 700){
			var valueX0 = Mathf.Lerp(worldInfo.localPosition.x, 700, menuAnimationSpeed * Time.deltaTime);
			worldInfo.localPosition = new Vector3(valueX0, worldInfo.localPosition.y, worldInfo.localPosition.z);
			
			yield return new WaitForEndOfFrame();
		}
		
		// Both level lists are driven here, but only levelListDefault's position ends the loop.
		while (Mathf.Round(levelListDefault.localPosition.x) > -700){
			var valueX0 = Mathf.Lerp(levelListDefault.localPosition.x, -700, menuAnimationSpeed * Time.deltaTime);
			levelListDefault.localPosition = new Vector3(valueX0, levelListDefault.localPosition.y, levelListDefault.localPosition.z);
			
			
			var valueX1 = Mathf.Lerp(levelListCompanion.localPosition.x, -700, menuAnimationSpeed * Time.deltaTime);
			levelListCompanion.localPosition = new Vector3(valueX1, levelListCompanion.localPosition.y, levelListCompanion.localPosition.z);
			yield return new WaitForEndOfFrame();
		}
		
		// The loop ends at 999, not 1000, because the Lerp never reaches 1000 exactly. The exact
		// parked values are set just after.
		while (worldList.localPosition.x < 999){
			var valueX0 = Mathf.Lerp(worldList.localPosition.x, 1000, menuAnimationSpeed * Time.deltaTime);
			worldList.localPosition = new Vector3(valueX0, worldList.localPosition.y, worldList.localPosition.z);
			
			var valueX1 = Mathf.Lerp(worldListCompanion.localPosition.x, 1000, menuAnimationSpeed * Time.deltaTime);
			worldListCompanion.localPosition = new Vector3(valueX1, worldListCompanion.localPosition.y, worldListCompanion.localPosition.z);
			
			
			var valueX2 = Mathf.Lerp(packList.localPosition.x, -1000, menuAnimationSpeed * Time.deltaTime);
			packList.localPosition = new Vector3(valueX2, packList.localPosition.y, packList.localPosition.z);
			
			yield return new WaitForEndOfFrame();
		}
		
		{
			// The parked positions used on the next opening: world lists at 1000, pack list at
			// -1000.
			worldList.localPosition = new Vector3(1000, worldList.localPosition.y, worldList.localPosition.z);
			
			worldListCompanion.localPosition = new Vector3(1000, worldListCompanion.localPosition.y, worldListCompanion.localPosition.z);
			
			
			packList.localPosition = new Vector3(-1000, packList.localPosition.y, packList.localPosition.z);
		}
		
		// Regrows the title to scale 1. Once x passes 0.99 both axes snap to 1, so the != 1 test
		// can end.
		while (this.titleScreen.localScale.y != 1){
			var valueX0 = Mathf.Lerp(titleScreen.localScale.x, 1, menuAnimationSpeed * Time.deltaTime);
			titleScreen.localScale = new Vector3(valueX0, titleScreen.localScale.y, titleScreen.localScale.z);
			
			var valueY1 = Mathf.Lerp(titleScreen.localScale.y, 1, menuAnimationSpeed * Time.deltaTime);
			titleScreen.localScale = new Vector3(titleScreen.localScale.x, valueY1, titleScreen.localScale.z);
			
			if (!(titleScreen.localScale.x <= 0.99f)){
				var snapX = 1;
				titleScreen.localScale = new Vector3(snapX, titleScreen.localScale.y, titleScreen.localScale.z);
				
				var snapY = 1;
				titleScreen.localScale = new Vector3(titleScreen.localScale.x, snapY, titleScreen.localScale.z);
			}
			
			// The alpha falls by a fixed 0.05 per frame, not scaled by time. At 60 fps and speed
			// 40 the scale snaps after about five frames, for example 0.67, 0.89, 0.96, 0.99,
			// 0.996, so the alpha goes from 0.8 to about 0.55 before the loop stops.
			if (levelSelectBG.color.a > 0){
				var valueA = levelSelectBG.color.a - 0.05f;
				levelSelectBG.color = new Color(levelSelectBG.color.r, levelSelectBG.color.g, levelSelectBG.color.b, valueA);
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		// Companion panels and the whole canvas are switched off. From here, Update's Find no
		// longer sees the canvas.
		worldListCompanion.gameObject.SetActive(false);
		levelListCompanion.gameObject.SetActive(false);
		levelSelectCanvas.SetActive(false);
		// Both selects can run on a mobile device with a controller. The later one, Start, is the
		// one that stays selected.
		if (Application.isMobilePlatform) GameObject.Find("Level 1").GetComponent<Button>().Select();
		if (Input.GetJoystickNames().Length > 0) GameObject.Find("Start Button").GetComponent<Button>().Select();
		levelSelectCanvas.gameObject.GetComponent<UIColors>().fadeToDefault = true;
		
		playingMenuAnimation = false;
	}
	
	/// <summary>
	/// Entry points for the pack buttons. They do nothing while another level-select animation is
	/// running.
	/// </summary>
	public virtual void SelectDefaultPack(){
		//We want to avoid bugs…
		if (!playingMenuAnimation)
			StartCoroutine(SelectDefaultPackReal());
	}
	
	public virtual void SelectCompanionPack(){
		//We want to avoid bugs…
		if (!playingMenuAnimation)
			StartCoroutine(SelectCompanionPackReal());
	}
	public virtual void SelectResetPack(){
		//We want to avoid bugs…
		if (!playingMenuAnimation)
			StartCoroutine(SelectResetPackReal());
	}
	
	/// <summary>
	/// Switches to pack 0. It pushes the other packs' world lists right and their level lists left,
	/// updates the pack and world, then slides the default lists in. Controller navigation is
	/// paused until the up links are rewired.
	/// </summary>
	public virtual IEnumerator SelectDefaultPackReal(){
		playingMenuAnimation = true;
		// Turning off navigation events also closes the Cancel gate in Update for the whole
		// switch.
		GameObject.Find("EventSystem").GetComponent<EventSystem>().sendNavigationEvents = false;
		
		// The pack number is written first, before any panel moves.
		GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().pack = 0;
		
		// The incoming panels are switched on before they move, because lists parked off-screen
		// may have been deactivated by an earlier switch.
		levelListDefault.gameObject.SetActive(true);
		worldList.gameObject.SetActive(true);
		
		// The loop runs until both outgoing lists round to at least 1000. An already parked list
		// simply stays put.
		while (Mathf.Round(worldListCompanion.localPosition.x) < 1000 || Mathf.Round(worldListReset.localPosition.x) < 1000){
			var valueX0 = Mathf.Lerp(worldListCompanion.localPosition.x, 1000, menuAnimationSpeed * Time.deltaTime);
			worldListCompanion.localPosition = new Vector3(valueX0, worldListCompanion.localPosition.y, worldListCompanion.localPosition.z);
			
			var valueX1 = Mathf.Lerp(worldListReset.localPosition.x, 1000, menuAnimationSpeed * Time.deltaTime);
			worldListReset.localPosition = new Vector3(valueX1, worldListReset.localPosition.y, worldListReset.localPosition.z);
			
			yield return new WaitForEndOfFrame();
		}
		
		// Outgoing world lists are switched off once they are out of view.
		worldListCompanion.gameObject.SetActive(false);
		worldListReset.gameObject.SetActive(false);
		
		// Outgoing level lists slide to -1000. The loop ends only when both are past the rounded
		// threshold.
		while (Mathf.Round(levelListCompanion.localPosition.x) > -1000 || Mathf.Round(levelListReset.localPosition.x) > -1000){
			var valueX0 = Mathf.Lerp(levelListCompanion.localPosition.x, -1000, menuAnimationSpeed * Time.deltaTime);
			levelListCompanion.localPosition = new Vector3(valueX0, levelListCompanion.localPosition.y, levelListCompanion.localPosition.z);
			
			var valueX1 = Mathf.Lerp(levelListReset.localPosition.x, -1000, menuAnimationSpeed * Time.deltaTime);
			levelListReset.localPosition = new Vector3(valueX1, levelListReset.localPosition.y, levelListReset.localPosition.z);
			
			yield return new WaitForEndOfFrame();
		}
		
		// ChangeWorld runs while every level list is off-screen, so the switch happens out of
		// view.
		GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().ChangeWorld(1);
		
		levelListCompanion.gameObject.SetActive(false);
		levelListReset.gameObject.SetActive(false);
		
		// Incoming level list to -100, then world list to 0. Both end on rounded tests with no
		// snap.
		while (Mathf.Round(levelListDefault.localPosition.x) < -100){
			var valueX0 = Mathf.Lerp(levelListDefault.localPosition.x, -100, menuAnimationSpeed * Time.deltaTime);
			levelListDefault.localPosition = new Vector3(valueX0, levelListDefault.localPosition.y, levelListDefault.localPosition.z);
			
			yield return new WaitForEndOfFrame();
		}
		
		// The world list comes in only after the level list has settled.
		while (Mathf.Round(worldList.localPosition.x) > 0){
			var valueX0 = Mathf.Lerp(worldList.localPosition.x, 0, menuAnimationSpeed * Time.deltaTime);
			worldList.localPosition = new Vector3(valueX0, worldList.localPosition.y, worldList.localPosition.z);
			
			yield return new WaitForEndOfFrame();
		}
		//This has to be under, not over.
		{
			// Pack buttons now point up to the last level of the default list. This is set after
			// the slides finish.
			var button = GameObject.Find("Level 10").GetComponent<Button>();
			var button2 = GameObject.Find("Level Pack 0 Button").GetComponent<Button>();
			var navigation = button2.navigation;
			navigation.selectOnUp = button;
			button2.navigation = navigation;
		}
		{
			var button = GameObject.Find("Level 10").GetComponent<Button>();
			var button2 = GameObject.Find("Level Pack 1 Button").GetComponent<Button>();
			var navigation = button2.navigation;
			navigation.selectOnUp = button;
			button2.navigation = navigation;
		}
		{
			var button = GameObject.Find("Level 10").GetComponent<Button>();
			var button2 = GameObject.Find("Level Pack 2 Button").GetComponent<Button>();
			var navigation = button2.navigation;
			navigation.selectOnUp = button;
			button2.navigation = navigation;
		}
		// Navigation and the Cancel gate are restored only at the very end, together with the
		// flag.
		GameObject.Find("EventSystem").GetComponent<EventSystem>().sendNavigationEvents = true;
		playingMenuAnimation = false;
	}
	
	/// <summary>
	/// Companion version of the pack switch. It follows the same stages with pack 1, the companion
	/// lists coming in, and ChangeWorld(10).
	/// </summary>
	public virtual IEnumerator SelectCompanionPackReal(){
		playingMenuAnimation = true;
		GameObject.Find("EventSystem").GetComponent<EventSystem>().sendNavigationEvents = false;
		
		GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().pack = 1;
		
		levelListCompanion.gameObject.SetActive(true);
		worldListCompanion.gameObject.SetActive(true);
		
		// Pushes the default and reset world lists out, but deactivates only worldList afterwards.
		while (Mathf.Round(worldList.localPosition.x) < 1000 || Mathf.Round(worldListReset.localPosition.x) < 1000){
			var valueX0 = Mathf.Lerp(worldList.localPosition.x, 1000, menuAnimationSpeed * Time.deltaTime);
			worldList.localPosition = new Vector3(valueX0, worldList.localPosition.y, worldList.localPosition.z);
			
			var valueX1 = Mathf.Lerp(worldListReset.localPosition.x, 1000, menuAnimationSpeed * Time.deltaTime);
			worldListReset.localPosition = new Vector3(valueX1, worldListReset.localPosition.y, worldListReset.localPosition.z);
			
			yield return new WaitForEndOfFrame();
		}
		
		// worldListReset stays active here, off-screen at 1000.
		worldList.gameObject.SetActive(false);
		
		while (Mathf.Round(levelListDefault.localPosition.x) > -1000 || Mathf.Round(levelListReset.localPosition.x) > -1000){
			var valueX0 = Mathf.Lerp(levelListDefault.localPosition.x, -1000, menuAnimationSpeed * Time.deltaTime);
			levelListDefault.localPosition = new Vector3(valueX0, levelListDefault.localPosition.y, levelListDefault.localPosition.z);
			
			var valueX1 = Mathf.Lerp(levelListReset.localPosition.x, -1000, menuAnimationSpeed * Time.deltaTime);
			levelListReset.localPosition = new Vector3(valueX1, levelListReset.localPosition.y, levelListReset.localPosition.z);
			
			yield return new WaitForEndOfFrame();
		}
		
		levelListDefault.gameObject.SetActive(false);
		
		// The world change for pack 1 happens after the default and reset level lists have left.
		GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().ChangeWorld(10);
		
		while (Mathf.Round(levelListCompanion.localPosition.x) < -100){
			var valueX0 = Mathf.Lerp(levelListCompanion.localPosition.x, -100, menuAnimationSpeed * Time.deltaTime);
			levelListCompanion.localPosition = new Vector3(valueX0, levelListCompanion.localPosition.y, levelListCompanion.localPosition.z);
			
			yield return new WaitForEndOfFrame();
		}
		
		while (Mathf.Round(worldListCompanion.localPosition.x) > 0){
			var valueX0 = Mathf.Lerp(worldListCompanion.localPosition.x, 0, menuAnimationSpeed * Time.deltaTime);
			worldListCompanion.localPosition = new Vector3(valueX0, worldListCompanion.localPosition.y, worldListCompanion.localPosition.z);
			
			yield return new WaitForEndOfFrame();
		}
		//This has to be under, not over.
		{
			// Up from any pack button leads to Companion Level 10 while this pack is shown.
			var button = GameObject.Find("Companion Level 10").GetComponent<Button>();
			var button2 = GameObject.Find("Level Pack 0 Button").GetComponent<Button>();
			var navigation = button2.navigation;
			navigation.selectOnUp = button;
			button2.navigation = navigation;
		}
		{
			var button = GameObject.Find("Companion Level 10").GetComponent<Button>();
			var button2 = GameObject.Find("Level Pack 1 Button").GetComponent<Button>();
			var navigation = button2.navigation;
			navigation.selectOnUp = button;
			button2.navigation = navigation;
		}
		{
			var button = GameObject.Find("Companion Level 10").GetComponent<Button>();
			var button2 = GameObject.Find("Level Pack 2 Button").GetComponent<Button>();
			var navigation = button2.navigation;
			navigation.selectOnUp = button;
			button2.navigation = navigation;
		}
		GameObject.Find("EventSystem").GetComponent<EventSystem>().sendNavigationEvents = true;
		playingMenuAnimation = false;
	}
	
	/// <summary>
	/// Reset-pack version of the same sequence, with pack 2 and ChangeWorld(40). Both other packs'
	/// lists are pushed out and deactivated.
	/// </summary>
	public virtual IEnumerator SelectResetPackReal(){
		playingMenuAnimation = true;
		GameObject.Find("EventSystem").GetComponent<EventSystem>().sendNavigationEvents = false;
		
		GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().pack = 2;
		
		levelListReset.gameObject.SetActive(true);
		worldListReset.gameObject.SetActive(true);
		
		// Both the default and companion world lists must reach 1000 before the level lists move.
		while (Mathf.Round(worldList.localPosition.x) < 1000 || Mathf.Round(worldListCompanion.localPosition.x) < 1000){
			var valueX0 = Mathf.Lerp(worldList.localPosition.x, 1000, menuAnimationSpeed * Time.deltaTime);
			worldList.localPosition = new Vector3(valueX0, worldList.localPosition.y, worldList.localPosition.z);
			
			var valueX1 = Mathf.Lerp(worldListCompanion.localPosition.x, 1000, menuAnimationSpeed * Time.deltaTime);
			worldListCompanion.localPosition = new Vector3(valueX1, worldListCompanion.localPosition.y, worldListCompanion.localPosition.z);
			
			yield return new WaitForEndOfFrame();
		}
		
		worldList.gameObject.SetActive(false);
		worldListCompanion.gameObject.SetActive(false);
		
		while (Mathf.Round(levelListDefault.localPosition.x) > -1000 || Mathf.Round(levelListCompanion.localPosition.x) > -1000){
			var valueX0 = Mathf.Lerp(levelListDefault.localPosition.x, -1000, menuAnimationSpeed * Time.deltaTime);
			levelListDefault.localPosition = new Vector3(valueX0, levelListDefault.localPosition.y, levelListDefault.localPosition.z);
			
			var valueX1 = Mathf.Lerp(levelListCompanion.localPosition.x, -1000, menuAnimationSpeed * Time.deltaTime);
			levelListCompanion.localPosition = new Vector3(valueX1, levelListCompanion.localPosition.y, levelListCompanion.localPosition.z);
			
			yield return new WaitForEndOfFrame();
		}
		
		levelListDefault.gameObject.SetActive(false);
		levelListCompanion.gameObject.SetActive(false);
		
		// Called after both other level lists are switched off and off-screen.
		GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().ChangeWorld(40);
		
		while (Mathf.Round(levelListReset.localPosition.x) < -100){
			var valueX0 = Mathf.Lerp(levelListReset.localPosition.x, -100, menuAnimationSpeed * Time.deltaTime);
			levelListReset.localPosition = new Vector3(valueX0, levelListReset.localPosition.y, levelListReset.localPosition.z);
			
			yield return new WaitForEndOfFrame();
		}
		
		while (Mathf.Round(worldListReset.localPosition.x) > 0){
			var valueX0 = Mathf.Lerp(worldListReset.localPosition.x, 0, menuAnimationSpeed * Time.deltaTime);
			worldListReset.localPosition = new Vector3(valueX0, worldListReset.localPosition.y, worldListReset.localPosition.z);
			
			yield return new WaitForEndOfFrame();
		}
		//This has to be under, not over.
		{
			// For this pack the up link goes to Reset Level 1 rather than a tenth level.
			var button = GameObject.Find("Reset Level 1").GetComponent<Button>();
			var button2 = GameObject.Find("Level Pack 0 Button").GetComponent<Button>();
			var navigation = button2.navigation;
			navigation.selectOnUp = button;
			button2.navigation = navigation;
		}
		{
			var button = GameObject.Find("Reset Level 1").GetComponent<Button>();
			var button2 = GameObject.Find("Level Pack 1 Button").GetComponent<Button>();
			var navigation = button2.navigation;
			navigation.selectOnUp = button;
			button2.navigation = navigation;
		}
		{
			var button = GameObject.Find("Reset Level 1").GetComponent<Button>();
			var button2 = GameObject.Find("Level Pack 2 Button").GetComponent<Button>();
			var navigation = button2.navigation;
			navigation.selectOnUp = button;
			button2.navigation = navigation;
		}
		GameObject.Find("EventSystem").GetComponent<EventSystem>().sendNavigationEvents = true;
		playingMenuAnimation = false;
	}
	
	/// <summary>
	/// A platform plugin is asked to quit first when one of the named objects exists, then the app
	/// itself ends. On Linux the process is killed outright, so nothing after this call runs there.
	/// </summary>
	public virtual void ExitButton(){
		if(GameObject.Find("This is not Steam")) GameObject.Find("This is not Steam").GetComponent<SteamScriptConverter>().QuitSteam();
		else if (GameObject.Find("JumpPlugin")) GameObject.Find("JumpPlugin").GetComponent<JumpPlugin>().Exit();
		
		// Process.Kill ends the player immediately, with no shutdown callbacks. Application.Quit
		// is used everywhere else.
		if (Application.platform == RuntimePlatform.LinuxPlayer) Process.GetCurrentProcess().Kill();
		else Application.Quit();
	}
	
	/// <summary>
	/// Looks up the UI object by name each time and asks its manager to show sign-in. Start removes
	/// the sign-in button, so this only matters where such a UI object still exists.
	/// </summary>
	public virtual void LogInGameJolt(){
		GameObject.Find("UI").GetComponent<GameJolt.UI.Manager>().ShowSignIn();
	}
	
	/// <summary>
	/// The social buttons open a fixed external page in the system browser through
	/// Application.OpenURL.
	/// </summary>
	public virtual void DiscordButton(){
		Application.OpenURL("http://discord.studio.example");
	}
	
	public virtual void TwitterButton(){
		Application.OpenURL("https://twitter.com/examplestudio");
	}
	
	public virtual void TumblrButton(){
		Application.OpenURL("https://tumblr.studio.example");
	}
	
	/// <summary>
	/// Focus goes to the Credits back button before the slide starts, so a controller user can back
	/// out as soon as the screen arrives.
	/// </summary>
	public virtual void CreditsButtonFunctionActivationFunction(){
		Debug.Log("");
		if (Input.GetJoystickNames().Length > 0){
			GameObject.Find("Credits Back Button").GetComponent<Button>().Select();
		}
		StartCoroutine(CreditsButton());
	}
	
	/// <summary>
	/// The remaining wrappers give UI events a void method that starts the matching coroutine.
	/// </summary>
	public virtual void CreditsBackButtonFunctionActivationFunction(){
		Debug.Log("");
		StartCoroutine(CreditsBackButton());
	}
	
	public virtual void SettingsButtonFunctionActivationFunction(){
		Debug.Log("");
		StartCoroutine(SettingsButton());
	}
	
	public virtual void SettingsBackButtonFunctionActivationFunction(){
		Debug.Log("");
		StartCoroutine(SettingsBackButton());
	}
	
	public virtual void KeyMappingButtonFunctionActivationFunction(){
		Debug.Log("");
		StartCoroutine(KeyMappingButton());
	}
	
	public virtual void KeyMappingBackButtonFunctionActivationFunction(){
		Debug.Log("");
		StartCoroutine(KeyMappingBackButton());
	}
	
	public virtual void ExtrasButtonFunctionActivationFunction(){
		Debug.Log("");
		StartCoroutine(ExtrasButton());
	}
	
	public virtual void ExtrasBackButtonFunctionActivationFunction(){
		Debug.Log("");
		StartCoroutine(ExtrasBackButton());
	}
	
	/// <summary>
	/// Each sub-screen transition has two phases of loopAmount frames each. The leaving screen
	/// moves to screenAwayYAxis and snaps, then the arriving one moves to 0 and snaps. The count is
	/// fixed, so at 60 fps a switch takes 40 frames however far the screens are.
	/// </summary>
	public virtual IEnumerator CreditsButton(){
		//First, let’s exit all menus…
		var i = 0;
		// Example at speed 40 and 60 fps: from 0 toward 800 the y goes to about 533, 711, 770 and
		// so on. After 20 frames the gap is far below a unit, and the snap below makes it exact.
		while (i < loopAmount){
			var valueY0 = Mathf.Lerp(titleScreen.localPosition.y, screenAwayYAxis, menuAnimationSpeed * Time.deltaTime);
			titleScreen.localPosition = new Vector3(titleScreen.localPosition.x, valueY0, titleScreen.localPosition.z);
			
			yield return new WaitForEndOfFrame();
			
			i = i + 1;
		}
		// The exact value matters: Start and Update compare these positions with ==.
		var awayY = screenAwayYAxis;
		titleScreen.localPosition = new Vector3(titleScreen.localPosition.x, awayY, titleScreen.localPosition.z);
		
		i = 0;
		while (i < loopAmount){
			var valueY0 = Mathf.Lerp(creditsScreen.localPosition.y, 0, menuAnimationSpeed * Time.deltaTime);
			creditsScreen.localPosition = new Vector3(creditsScreen.localPosition.x, valueY0, creditsScreen.localPosition.z);
			
			yield return new WaitForEndOfFrame();
			
			i = i + 1;
		}
		// An exact 0 is what Update's Cancel check looks for.
		var shownY = 0;
		creditsScreen.localPosition = new Vector3(creditsScreen.localPosition.x, shownY, creditsScreen.localPosition.z);
	}
	
	/// <summary>
	/// Mirror of CreditsButton: credits leave first, then the title returns. Controller focus goes
	/// back to Start only once the title is in place.
	/// </summary>
	public virtual IEnumerator CreditsBackButton(){
		//First, let’s exit all menus…
		var i = 0;
		while (i < loopAmount){
			var valueY0 = Mathf.Lerp(creditsScreen.localPosition.y, screenAwayYAxis, menuAnimationSpeed * Time.deltaTime);
			creditsScreen.localPosition = new Vector3(creditsScreen.localPosition.x, valueY0, creditsScreen.localPosition.z);
			
			yield return new WaitForEndOfFrame();
			
			i = i + 1;
		}
		var awayY = screenAwayYAxis;
		creditsScreen.localPosition = new Vector3(creditsScreen.localPosition.x, awayY, creditsScreen.localPosition.z);
		
		i = 0;
		while (i < loopAmount){
			var valueY0 = Mathf.Lerp(titleScreen.localPosition.y, 0, menuAnimationSpeed * Time.deltaTime);
			titleScreen.localPosition = new Vector3(titleScreen.localPosition.x, valueY0, titleScreen.localPosition.z);
			
			yield return new WaitForEndOfFrame();
			
			i = i + 1;
		}
		// Restores the exact 0 that other code compares against.
		var shownY = 0;
		titleScreen.localPosition = new Vector3(titleScreen.localPosition.x, shownY, titleScreen.localPosition.z);
		
		//To fix controller bug...
		if (Input.GetJoystickNames().Length > 0)
			GameObject.Find("Start Button").GetComponent<Button>().Select();
	}
	
	/// <summary>
	/// Refreshes the light-detail display before the settings screen arrives, so it shows current
	/// values on entry.
	/// </summary>
	public virtual IEnumerator SettingsButton(){
		// Looked up by name, so the object called "Setting Screen" must be active when this runs.
		GameObject.Find("Setting Screen").GetComponent<SettingsScreenScript>().UpdateLightDetailDisplay();
		
		//First, let’s exit all menus…
		var i = 0;
		while (i < loopAmount){
			var valueY0 = Mathf.Lerp(titleScreen.localPosition.y, screenAwayYAxis, menuAnimationSpeed * Time.deltaTime);
			titleScreen.localPosition = new Vector3(titleScreen.localPosition.x, valueY0, titleScreen.localPosition.z);
			
			yield return new WaitForEndOfFrame();
			
			i = i + 1;
		}
		var awayY = screenAwayYAxis;
		titleScreen.localPosition = new Vector3(titleScreen.localPosition.x, awayY, titleScreen.localPosition.z);
		
		i = 0;
		while (i < loopAmount){
			var valueY0 = Mathf.Lerp(settingsScreen.localPosition.y, 0, menuAnimationSpeed * Time.deltaTime);
			settingsScreen.localPosition = new Vector3(settingsScreen.localPosition.x, valueY0, settingsScreen.localPosition.z);
			
			yield return new WaitForEndOfFrame();
			
			i = i + 1;
		}
		var shownY = 0;
		settingsScreen.localPosition = new Vector3(settingsScreen.localPosition.x, shownY, settingsScreen.localPosition.z);
		
		//To fix controller bug...
		if (Input.GetJoystickNames().Length > 0 && !Application.isMobilePlatform)
			//We have to select differnt things for different OS's...
			if (Application.platform == RuntimePlatform.WebGLPlayer) GameObject.Find("Fog Toggle").GetComponent<Toggle>().Select();
			else GameObject.Find("Resolution Dropdown").GetComponent<Dropdown>().Select();
	}
	
	/// <summary>
	/// Same two-phase return as the credits back path, with the settings screen leaving.
	/// </summary>
	public virtual IEnumerator SettingsBackButton(){
		//First, let’s exit all menus…
		var i = 0;
		while (i < loopAmount){
			var valueY0 = Mathf.Lerp(settingsScreen.localPosition.y, screenAwayYAxis, menuAnimationSpeed * Time.deltaTime);
			settingsScreen.localPosition = new Vector3(settingsScreen.localPosition.x, valueY0, settingsScreen.localPosition.z);
			
			yield return new WaitForEndOfFrame();
			
			i = i + 1;
		}
		var awayY = screenAwayYAxis;
		settingsScreen.localPosition = new Vector3(settingsScreen.localPosition.x, awayY, settingsScreen.localPosition.z);
		
		i = 0;
		while (i < loopAmount){
			var valueY0 = Mathf.Lerp(titleScreen.localPosition.y, 0, menuAnimationSpeed * Time.deltaTime);
			titleScreen.localPosition = new Vector3(titleScreen.localPosition.x, valueY0, titleScreen.localPosition.z);
			
			yield return new WaitForEndOfFrame();
			
			i = i + 1;
		}
		var shownY = 0;
		titleScreen.localPosition = new Vector3(titleScreen.localPosition.x, shownY, titleScreen.localPosition.z);
		
		//To fix controller bug...
		if (Input.GetJoystickNames().Length > 0)
			GameObject.Find("Start Button").GetComponent<Button>().Select();
	}
	
	/// <summary>
	/// Moves from settings to key mapping. Settings is sent to screenAwayYAxis, so Update's Cancel
	/// does not treat settings as showing while key mapping is open.
	/// </summary>
	public virtual IEnumerator KeyMappingButton(){
		//First, let’s exit all menus…
		var i = 0;
		while (i < loopAmount){
			var valueY0 = Mathf.Lerp(settingsScreen.localPosition.y, screenAwayYAxis, menuAnimationSpeed * Time.deltaTime);
			settingsScreen.localPosition = new Vector3(settingsScreen.localPosition.x, valueY0, settingsScreen.localPosition.z);
			
			yield return new WaitForEndOfFrame();
			
			i = i + 1;
		}
		var awayY = screenAwayYAxis;
		settingsScreen.localPosition = new Vector3(settingsScreen.localPosition.x, awayY, settingsScreen.localPosition.z);
		
		i = 0;
		while (i < loopAmount){
			var valueY0 = Mathf.Lerp(keyMappingScreen.localPosition.y, 0, menuAnimationSpeed * Time.deltaTime);
			keyMappingScreen.localPosition = new Vector3(keyMappingScreen.localPosition.x, valueY0, keyMappingScreen.localPosition.z);
			
			yield return new WaitForEndOfFrame();
			
			i = i + 1;
		}
		//To fix controller bug...
		if (Input.GetJoystickNames().Length > 0)
			GameObject.Find("Select Keyboard Mappings Button").GetComponent<Button>().Select();
		// The controller selection above happens before this final snap to 0.
		var shownY = 0;
		keyMappingScreen.localPosition = new Vector3(keyMappingScreen.localPosition.x, shownY, keyMappingScreen.localPosition.z);
	}
	
	/// <summary>
	/// The order is reversed compared with the other back paths: settings comes back to 0 first,
	/// then key mapping leaves.
	/// </summary>
	public virtual IEnumerator KeyMappingBackButton(){
		//First, let’s exit all menus…
		var i = 0;
		while (i < loopAmount){
			// The settings screen moves toward 0 here, and the key mapping screen moves toward
			// screenAwayYAxis in the second loop.
			var valueY0 = Mathf.Lerp(settingsScreen.localPosition.y, 0, menuAnimationSpeed * Time.deltaTime);
			settingsScreen.localPosition = new Vector3(settingsScreen.localPosition.x, valueY0, settingsScreen.localPosition.z);
			
			yield return new WaitForEndOfFrame();
			
			i = i + 1;
		}
		var shownY = 0;
		settingsScreen.localPosition = new Vector3(settingsScreen.localPosition.x, shownY, settingsScreen.localPosition.z);
		
		i = 0;
		while (i < loopAmount){
			var valueY0 = Mathf.Lerp(keyMappingScreen.localPosition.y, screenAwayYAxis, menuAnimationSpeed * Time.deltaTime);
			keyMappingScreen.localPosition = new Vector3(keyMappingScreen.localPosition.x, valueY0, keyMappingScreen.localPosition.z);
			
			yield return new WaitForEndOfFrame();
			
			i = i + 1;
		}
		var awayY = screenAwayYAxis;
		keyMappingScreen.localPosition = new Vector3(keyMappingScreen.localPosition.x, awayY, keyMappingScreen.localPosition.z);
		
		//To fix controller bug...
		if (Input.GetJoystickNames().Length > 0 && !Application.isMobilePlatform)
			//We have to select differnt things for different OS's...
			if (Application.platform == RuntimePlatform.WebGLPlayer) GameObject.Find("Fog Toggle").GetComponent<Toggle>().Select();
			else GameObject.Find("Resolution Dropdown").GetComponent<Dropdown>().Select();
	}
	
	/// <summary>
	/// Title out, extras in. It is reachable only when the Extras button survived Start's progress
	/// check.
	/// </summary>
	public virtual IEnumerator ExtrasButton(){
		//First, let’s exit all menus…
		var i = 0;
		while (i < loopAmount){
			var valueY0 = Mathf.Lerp(titleScreen.localPosition.y, screenAwayYAxis, menuAnimationSpeed * Time.deltaTime);
			titleScreen.localPosition = new Vector3(titleScreen.localPosition.x, valueY0, titleScreen.localPosition.z);
			
			yield return new WaitForEndOfFrame();
			
			i = i + 1;
		}
		var awayY = screenAwayYAxis;
		titleScreen.localPosition = new Vector3(titleScreen.localPosition.x, awayY, titleScreen.localPosition.z);
		
		i = 0;
		while (i < loopAmount){
			var valueY0 = Mathf.Lerp(extrasScreen.localPosition.y, 0, menuAnimationSpeed * Time.deltaTime);
			extrasScreen.localPosition = new Vector3(extrasScreen.localPosition.x, valueY0, extrasScreen.localPosition.z);
			
			yield return new WaitForEndOfFrame();
			
			i = i + 1;
		}
		var shownY = 0;
		extrasScreen.localPosition = new Vector3(extrasScreen.localPosition.x, shownY, extrasScreen.localPosition.z);
		//To fix controller bug...
		if (Input.GetJoystickNames().Length > 0)
			GameObject.Find("Test Levels Button").GetComponent<Button>().Select();
	}
	
	/// <summary>
	/// Extras out, title back. Update also starts this on Cancel when extras sits at exactly y 0.
	/// </summary>
	public virtual IEnumerator ExtrasBackButton(){
		//First, let’s exit all menus…
		var i = 0;
		while (i < loopAmount){
			var valueY0 = Mathf.Lerp(extrasScreen.localPosition.y, screenAwayYAxis, menuAnimationSpeed * Time.deltaTime);
			extrasScreen.localPosition = new Vector3(extrasScreen.localPosition.x, valueY0, extrasScreen.localPosition.z);
			
			yield return new WaitForEndOfFrame();
			
			i = i + 1;
		}
		var awayY = screenAwayYAxis;
		extrasScreen.localPosition = new Vector3(extrasScreen.localPosition.x, awayY, extrasScreen.localPosition.z);
		
		i = 0;
		while (i < loopAmount){
			var valueY0 = Mathf.Lerp(titleScreen.localPosition.y, 0, menuAnimationSpeed * Time.deltaTime);
			titleScreen.localPosition = new Vector3(titleScreen.localPosition.x, valueY0, titleScreen.localPosition.z);
			
			yield return new WaitForEndOfFrame();
			
			i = i + 1;
		}
		var shownY = 0;
		titleScreen.localPosition = new Vector3(titleScreen.localPosition.x, shownY, titleScreen.localPosition.z);
		//To fix controller bug...
		if (Input.GetJoystickNames().Length > 0)
			GameObject.Find("Start Button").GetComponent<Button>().Select();
	}
}
