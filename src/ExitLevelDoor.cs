/*
 * Moves the player from one level to the next when a collider named "Liquid 0" enters the door's
 * trigger. On entering, OnTriggerEnter2D turns the active scene name (W1L1 to W9L10) into a
 * running level number, decides from the static companionRequired flag whether the exit counts,
 * and passes the number to ExitLevel. ExitLevel shows the loading image, raises and saves the
 * stored unlock level, and then loads the following scene, spawns the adsAndStuff prefab, or
 * starts the credits coroutine. Start must run first: it fetches the save objects that ExitLevel
 * reads, and it tints the door for world 9 scenes. LoadLevel repeats ExitLevel's steps and
 * mapping.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Component placed on the door sprite; its parent object is expected to have a child named "Door
/// Top", which Start recolours together with this one.
/// </summary>
[System.Serializable]
public class ExitLevelDoor : MonoBehaviour {

	/// <summary>
	/// Static, so every door in the loaded scenes shares this one value; Start writes it and
	/// OnTriggerEnter2D reads it to choose how hasCompanion is set.
	/// </summary>
	[System.NonSerialized] public static bool companionRequired;
	/// <summary>
	/// ExitLevel reads this to decide whether to load anything: when false it still shows the
	/// loading image and saves progress, but loads no scene. OnTriggerEnter2D sets it before each
	/// call to ExitLevel.
	/// </summary>
	public bool hasCompanion;
	/// <summary>
	/// Prefab that ExitLevel instantiates at the world origin, in place of loading the next scene,
	/// on a mobile platform when a world's tenth level has just become the highest unlocked level.
	/// </summary>
	public GameObject adsAndStuff;


	//Save Data
	public SaveProgress saveProgress;
	/// <summary>
	/// Start fills this and saveProgress by finding objects named "Save Data Writer" and "Save
	/// Progress", so each scene using this door needs both objects; ExitLevel reads
	/// saveProgress.levelUnlock, and the save itself goes through the static
	/// SaveDataWriter.SaveProgress call.
	/// </summary>
	public SaveDataWriter saveDataWriter;

	//Console commands
	 [System.NonSerialized] public static string endPhrase = ".";
	 /// <summary>
	 /// This message and codeNotComplete2 surround the scene name, which is inserted twice, when
	 /// the scene name matches no level.
	 /// </summary>
	 [System.NonSerialized] public static string codeNotComplete1 = "Exit level code not complete or current level doesn't exist in the space-time continuum. Couldn't exit level: ";
	 [System.NonSerialized] public static string codeNotComplete2 =", with id: ";
	 /// <summary>
	 /// This message and notValid2 surround the level number when ExitLevel or LoadLevel get a
	 /// number outside 1 to 90.
	 /// </summary>
	 [System.NonSerialized] public static string notValid1 = "Level number: ";
	 [System.NonSerialized] public static string notValid2 = " is not valid or second stage of code hasn\'t been programmed.";
	 /// <summary>
	 /// Not used by any method in this class.
	 /// </summary>
	 [System.NonSerialized] public static string exitingLevel = "Exiting level: ";

	/// <summary>
	/// Runs once before the door can react, caching the save components and tinting the door for
	/// the world 9 scenes. Scenes outside W9L1 to W9L9 keep the colours set in the scene.
	/// </summary>
	public virtual void Start(){

		// Both lookups go by exact GameObject name; ExitLevel depends on saveProgress being set
		// here before the player reaches the door.
		saveProgress = GameObject.Find("Save Progress").GetComponent<SaveProgress>();
		saveDataWriter = GameObject.Find("Save Data Writer").GetComponent<SaveDataWriter>();

		//Set Color of door by scene name
		if (SceneManager.GetActiveScene().name == "W9L1"){
			// The grey drops by 0.05 for each world 9 level: W9L1 uses 0.8, W9L5 uses 0.6 and W9L9
			// uses 0.4, with alpha always 1.
			gameObject.GetComponent<SpriteRenderer>().color = new Color(.8f, .8f, .8f, 1); 
			// Goes up to the door's parent and searches its direct children for "Door Top", so the
			// top piece is tinted the same grey as the door itself.
			gameObject.GetComponent<Transform>().parent.gameObject.GetComponent<Transform>().Find("Door Top").gameObject.GetComponent<SpriteRenderer>().color = new Color(.8f, .8f, .8f, 1);

		} else if (SceneManager.GetActiveScene().name == "W9L2") {
			gameObject.GetComponent<SpriteRenderer>().color = new Color(.75f, .75f, .75f, 1); 
			gameObject.GetComponent<Transform>().parent.gameObject.GetComponent<Transform>().Find("Door Top").gameObject.GetComponent<SpriteRenderer>().color = new Color(.75f, .75f, .75f, 1);

		} else if (SceneManager.GetActiveScene().name == "W9L3") {
			gameObject.GetComponent<SpriteRenderer>().color = new Color(.7f, .7f, .7f, 1);
			gameObject.GetComponent<Transform>().parent.gameObject.GetComponent<Transform>().Find("Door Top").gameObject.GetComponent<SpriteRenderer>().color = new Color(.7f, .7f, .7f, 1);

		} else if (SceneManager.GetActiveScene().name == "W9L4") {
			gameObject.GetComponent<SpriteRenderer>().color = new Color(.65f, .65f, .65f, 1);
			gameObject.GetComponent<Transform>().parent.gameObject.GetComponent<Transform>().Find("Door Top").gameObject.GetComponent<SpriteRenderer>().color = new Color(.65f, .65f, .65f, 1);

		} else if (SceneManager.GetActiveScene().name == "W9L5") {
			gameObject.GetComponent<SpriteRenderer>().color = new Color(.6f, .6f, .6f, 1);
			gameObject.GetComponent<Transform>().parent.gameObject.GetComponent<Transform>().Find("Door Top").gameObject.GetComponent<SpriteRenderer>().color = new Color(.6f, .6f, .6f, 1);

		} else if (SceneManager.GetActiveScene().name == "W9L6") {
			gameObject.GetComponent<SpriteRenderer>().color = new Color(.55f, .55f, .55f, 1);
			gameObject.GetComponent<Transform>().parent.gameObject.GetComponent<Transform>().Find("Door Top").gameObject.GetComponent<SpriteRenderer>().color = new Color(.55f, .55f, .55f, 1);

		} else if (SceneManager.GetActiveScene().name == "W9L7") {
			gameObject.GetComponent<SpriteRenderer>().color = new Color(.5f, .5f, .5f, 1); 
			gameObject.GetComponent<Transform>().parent.gameObject.GetComponent<Transform>().Find("Door Top").gameObject.GetComponent<SpriteRenderer>().color = new Color(.5f, .5f, .5f, 1);

		} else if (SceneManager.GetActiveScene().name == "W9L8") {
			gameObject.GetComponent<SpriteRenderer>().color = new Color(.45f, .45f, .45f, 1); 
			gameObject.GetComponent<Transform>().parent.gameObject.GetComponent<Transform>().Find("Door Top").gameObject.GetComponent<SpriteRenderer>().color = new Color(.45f, .45f, .45f, 1);

		} else if (SceneManager.GetActiveScene().name == "W9L9") {
			gameObject.GetComponent<SpriteRenderer>().color = new Color(.4f, .4f, .4f, 1); 
			gameObject.GetComponent<Transform>().parent.gameObject.GetComponent<Transform>().Find("Door Top").gameObject.GetComponent<SpriteRenderer>().color = new Color(.4f, .4f, .4f, 1);
		} 


		// Runs once per door in Start; since the flag is static, the last door to run Start sets
		// the value every door reads.
		if(GameObject.Find("Companion")) {
			companionRequired = false;
		} else {
			companionRequired = false;
		}
	}

	/// <summary>
	/// Reacts only when the entering object is named exactly "Liquid 0"; every other collider is
	/// ignored. The scene name is matched against the W1L1 to W9L10 chain, and (world − 1) × 10 +
	/// level gives the number passed on, so W3L4 gives 24 and W9L10 gives 90.
	/// </summary>
	public virtual void OnTriggerEnter2D(Collider2D t){
		//If a player hits a trigger zone, start a sequence that looks at what is needed to take you to the end point of the stage stage.

		//For now test and exit sequence that doesn't require a second and 3rd stage
		if(t.gameObject.name == "Liquid 0") {

			// Runs the Canvas object's UniversalControls.ResumeButton coroutine with two false
			// arguments before the exit begins; the coroutine belongs to this door, so it stops if
			// the door is destroyed by a scene change.
			StartCoroutine(GameObject.Find("Canvas").GetComponent<UniversalControls>().ResumeButton(false, false));

			// When a companion is required, the exit counts only if the object named "Companion"
			// has been shrunk to zero scale. Any other scale leaves hasCompanion false, and
			// ExitLevel then loads nothing.
			if(companionRequired){
				if(GameObject.Find("Companion").GetComponent<Transform>().localScale == Vector3.zero){
					hasCompanion = true;
				} else {
					hasCompanion = false;
				}
			} else {
				// When no companion is needed, the exit always counts.
				hasCompanion = true;
			}

			// Each branch rereads the active scene name; the first match wins, and names that
			// match no branch fall through to the editor-only error at the end.
			if(SceneManager.GetActiveScene().name == "W1L1"){
				ExitLevel(1);
				// StartNewRun is called after ExitLevel. SceneManager.LoadScene does not switch
				// scenes until the next frame, so this call still runs in the current scene, and
				// only when an object named "TrophieManager" exists.
				if(GameObject.Find("TrophieManager")) GameObject.Find("TrophieManager").GetComponent<TrophieManager>().StartNewRun();
			} else if(SceneManager.GetActiveScene().name == "W1L2"){
				ExitLevel(2);
			} else if(SceneManager.GetActiveScene().name == "W1L3"){
				ExitLevel(3);
			}else if(SceneManager.GetActiveScene().name == "W1L4"){
				ExitLevel(4);
			}else if(SceneManager.GetActiveScene().name == "W1L5"){
				ExitLevel(5);
			}else if(SceneManager.GetActiveScene().name == "W1L6"){
				ExitLevel(6);
			}else if(SceneManager.GetActiveScene().name == "W1L7"){
				ExitLevel(7);
			}else if(SceneManager.GetActiveScene().name == "W1L8"){
				ExitLevel(8);
			}else if(SceneManager.GetActiveScene().name == "W1L9"){
				ExitLevel(9);
			}else if(SceneManager.GetActiveScene().name == "W1L10"){
				// On the tenth level of each world, the achievement is unlocked before ExitLevel
				// runs, if a TrophieManager object is present; the numeric id and key strings rise
				// with the world number, 57291 for world 1 up to 57299 for world 9.
				if(GameObject.Find("TrophieManager")) GameObject.Find("TrophieManager").GetComponent<TrophieManager>().UnlockAchievement(57291, "ACHIEVEMENT_ID_WORLD_1", "COMPLETE_WORLD_1");
				ExitLevel(10);
			}else if(SceneManager.GetActiveScene().name == "W2L1"){
				// World 2 starts the numbering at 11, so the number keeps increasing across worlds
				// instead of restarting.
				ExitLevel(11);
			} else if(SceneManager.GetActiveScene().name == "W2L2"){
				ExitLevel(12);
			} else if(SceneManager.GetActiveScene().name == "W2L3"){
				ExitLevel(13);
			}else if(SceneManager.GetActiveScene().name == "W2L4"){
				ExitLevel(14);
			}else if(SceneManager.GetActiveScene().name == "W2L5"){
				ExitLevel(15);
			}else if(SceneManager.GetActiveScene().name == "W2L6"){
				ExitLevel(16);
			}else if(SceneManager.GetActiveScene().name == "W2L7"){
				ExitLevel(17);
			}else if(SceneManager.GetActiveScene().name == "W2L8"){
				ExitLevel(18);
			}else if(SceneManager.GetActiveScene().name == "W2L9"){
				ExitLevel(19);
			}else if(SceneManager.GetActiveScene().name == "W2L10"){
				// Same pattern as world 1: the achievement for world 2 is unlocked before level 20
				// is exited.
				if(GameObject.Find("TrophieManager")) GameObject.Find("TrophieManager").GetComponent<TrophieManager>().UnlockAchievement(57292, "ACHIEVEMENT_ID_WORLD_2", "COMPLETE_WORLD_2");
				ExitLevel(20);
			}else if(SceneManager.GetActiveScene().name == "W3L1"){
				ExitLevel(21);
			} else if(SceneManager.GetActiveScene().name == "W3L2"){
				ExitLevel(22);
			} else if(SceneManager.GetActiveScene().name == "W3L3"){
				ExitLevel(23);
			}else if(SceneManager.GetActiveScene().name == "W3L4"){
				ExitLevel(24);
			}else if(SceneManager.GetActiveScene().name == "W3L5"){
				ExitLevel(25);
			}else if(SceneManager.GetActiveScene().name == "W3L6"){
				ExitLevel(26);
			}else if(SceneManager.GetActiveScene().name == "W3L7"){
				ExitLevel(27);
			}else if(SceneManager.GetActiveScene().name == "W3L8"){
				ExitLevel(28);
			}else if(SceneManager.GetActiveScene().name == "W3L9"){
				ExitLevel(29);
			}else if(SceneManager.GetActiveScene().name == "W3L10"){
				if(GameObject.Find("TrophieManager")) GameObject.Find("TrophieManager").GetComponent<TrophieManager>().UnlockAchievement(57293, "ACHIEVEMENT_ID_WORLD_3", "COMPLETE_WORLD_3");
				ExitLevel(30);
			}else if(SceneManager.GetActiveScene().name == "W4L1"){
				ExitLevel(31);
			} else if(SceneManager.GetActiveScene().name == "W4L2"){
				ExitLevel(32);
			} else if(SceneManager.GetActiveScene().name == "W4L3"){
				ExitLevel(33);
			}else if(SceneManager.GetActiveScene().name == "W4L4"){
				ExitLevel(34);
			}else if(SceneManager.GetActiveScene().name == "W4L5"){
				ExitLevel(35);
			}else if(SceneManager.GetActiveScene().name == "W4L6"){
				ExitLevel(36);
			}else if(SceneManager.GetActiveScene().name == "W4L7"){
				ExitLevel(37);
			}else if(SceneManager.GetActiveScene().name == "W4L8"){
				ExitLevel(38);
			}else if(SceneManager.GetActiveScene().name == "W4L9"){
				ExitLevel(39);
			}else if(SceneManager.GetActiveScene().name == "W4L10"){
				if(GameObject.Find("TrophieManager")) GameObject.Find("TrophieManager").GetComponent<TrophieManager>().UnlockAchievement(57294, "ACHIEVEMENT_ID_WORLD_4", "COMPLETE_WORLD_4");
				ExitLevel(40);
			}else if(SceneManager.GetActiveScene().name == "W5L1"){
				ExitLevel(41);
			} else if(SceneManager.GetActiveScene().name == "W5L2"){
				ExitLevel(42);
			} else if(SceneManager.GetActiveScene().name == "W5L3"){
				ExitLevel(43);
			}else if(SceneManager.GetActiveScene().name == "W5L4"){
				ExitLevel(44);
			}else if(SceneManager.GetActiveScene().name == "W5L5"){
				ExitLevel(45);
			}else if(SceneManager.GetActiveScene().name == "W5L6"){
				ExitLevel(46);
			}else if(SceneManager.GetActiveScene().name == "W5L7"){
				ExitLevel(47);
			}else if(SceneManager.GetActiveScene().name == "W5L8"){
				ExitLevel(48);
			}else if(SceneManager.GetActiveScene().name == "W5L9"){
				ExitLevel(49);
			}else if(SceneManager.GetActiveScene().name == "W5L10"){
				if(GameObject.Find("TrophieManager")) GameObject.Find("TrophieManager").GetComponent<TrophieManager>().UnlockAchievement(57295, "ACHIEVEMENT_ID_WORLD_5", "COMPLETE_WORLD_5");
				ExitLevel(50);
			}else if(SceneManager.GetActiveScene().name == "W6L1"){
				ExitLevel(51);
			} else if(SceneManager.GetActiveScene().name == "W6L2"){
				ExitLevel(52);
			} else if(SceneManager.GetActiveScene().name == "W6L3"){
				ExitLevel(53);
			}else if(SceneManager.GetActiveScene().name == "W6L4"){
				ExitLevel(54);
			}else if(SceneManager.GetActiveScene().name == "W6L5"){
				ExitLevel(55);
			}else if(SceneManager.GetActiveScene().name == "W6L6"){
				ExitLevel(56);
			}else if(SceneManager.GetActiveScene().name == "W6L7"){
				ExitLevel(57);
			}else if(SceneManager.GetActiveScene().name == "W6L8"){
				ExitLevel(58);
			}else if(SceneManager.GetActiveScene().name == "W6L9"){
				ExitLevel(59);
			}else if(SceneManager.GetActiveScene().name == "W6L10"){
				if(GameObject.Find("TrophieManager")) GameObject.Find("TrophieManager").GetComponent<TrophieManager>().UnlockAchievement(57296, "ACHIEVEMENT_ID_WORLD_6", "COMPLETE_WORLD_6");
				ExitLevel(60);
			}else if(SceneManager.GetActiveScene().name == "W7L1"){
				ExitLevel(61);
			} else if(SceneManager.GetActiveScene().name == "W7L2"){
				ExitLevel(62);
			} else if(SceneManager.GetActiveScene().name == "W7L3"){
				ExitLevel(63);
			}else if(SceneManager.GetActiveScene().name == "W7L4"){
				ExitLevel(64);
			}else if(SceneManager.GetActiveScene().name == "W7L5"){
				ExitLevel(65);
			}else if(SceneManager.GetActiveScene().name == "W7L6"){
				ExitLevel(66);
			}else if(SceneManager.GetActiveScene().name == "W7L7"){
				ExitLevel(67);
			}else if(SceneManager.GetActiveScene().name == "W7L8"){
				ExitLevel(68);
			}else if(SceneManager.GetActiveScene().name == "W7L9"){
				ExitLevel(69);
			}else if(SceneManager.GetActiveScene().name == "W7L10"){
				if(GameObject.Find("TrophieManager")) GameObject.Find("TrophieManager").GetComponent<TrophieManager>().UnlockAchievement(57297, "ACHIEVEMENT_ID_WORLD_7", "COMPLETE_WORLD_7");
				ExitLevel(70);
			}else if(SceneManager.GetActiveScene().name == "W8L1"){
				ExitLevel(71);
			} else if(SceneManager.GetActiveScene().name == "W8L2"){
				ExitLevel(72);
			} else if(SceneManager.GetActiveScene().name == "W8L3"){
				ExitLevel(73);
			}else if(SceneManager.GetActiveScene().name == "W8L4"){
				ExitLevel(74);
			}else if(SceneManager.GetActiveScene().name == "W8L5"){
				ExitLevel(75);
			}else if(SceneManager.GetActiveScene().name == "W8L6"){
				ExitLevel(76);
			}else if(SceneManager.GetActiveScene().name == "W8L7"){
				ExitLevel(77);
			}else if(SceneManager.GetActiveScene().name == "W8L8"){
				ExitLevel(78);
			}else if(SceneManager.GetActiveScene().name == "W8L9"){
				ExitLevel(79);
			}else if(SceneManager.GetActiveScene().name == "W8L10"){
				if(GameObject.Find("TrophieManager")) GameObject.Find("TrophieManager").GetComponent<TrophieManager>().UnlockAchievement(57298, "ACHIEVEMENT_ID_WORLD_8", "COMPLETE_WORLD_8");
				ExitLevel(80);
			}else if(SceneManager.GetActiveScene().name == "W9L1"){
				// World 9 levels 1 to 9 map to 81 to 89; the door colour for these same scenes was
				// already set in Start.
				ExitLevel(81);
			} else if(SceneManager.GetActiveScene().name == "W9L2"){
				ExitLevel(82);
			} else if(SceneManager.GetActiveScene().name == "W9L3"){
				ExitLevel(83);
			}else if(SceneManager.GetActiveScene().name == "W9L4"){
				ExitLevel(84);
			}else if(SceneManager.GetActiveScene().name == "W9L5"){
				ExitLevel(85);
			}else if(SceneManager.GetActiveScene().name == "W9L6"){
				ExitLevel(86);
			}else if(SceneManager.GetActiveScene().name == "W9L7"){
				ExitLevel(87);
			}else if(SceneManager.GetActiveScene().name == "W9L8"){
				ExitLevel(88);
			}else if(SceneManager.GetActiveScene().name == "W9L9"){
				ExitLevel(89);
			}else if(SceneManager.GetActiveScene().name == "W9L10"){
				// The last level passes 90, which ExitLevel treats as the end of the game: black
				// loading image and credits.
				if(GameObject.Find("TrophieManager")) GameObject.Find("TrophieManager").GetComponent<TrophieManager>().UnlockAchievement(57299, "ACHIEVEMENT_ID_WORLD_9", "COMPLETE_WORLD_9");
				ExitLevel(90);
			}else{
				// Logs only inside the editor; in a build, an unknown scene name does nothing at
				// all, with no loading image and no save.
				if(Application.isEditor) Debug.LogError(codeNotComplete1 + SceneManager.GetActiveScene().name + codeNotComplete2 + SceneManager.GetActiveScene().name + endPhrase);
			}
		}
	}

	/// <summary>
	/// Takes the number of the level just finished, from 1 to 90, and compares it by exact float
	/// equality. It shows the loading image, raises the saved unlock level, and, only when
	/// hasCompanion is true, clears the checkpoint key and picks what comes next. For example,
	/// ExitLevel(24) loads W3L5.
	/// </summary>
	public virtual void ExitLevel(float levelNum){

		// Every level except 90 gets a white loading image; level 90 gets a black one, which stays
		// on screen during the credits wait.
		if(levelNum != 90){
			GameObject.Find("Loading Image").GetComponent<Image>().color = Color.white;
		} else {
			GameObject.Find("Loading Image").GetComponent<Image>().color = Color.black;
		}	
		// Sets the loading image to full scale, so it covers the screen before any scene load
		// starts, and stays up when nothing is loaded.
		GameObject.Find("Loading Image").GetComponent<Transform>().localScale = Vector3.one;

		// Progress only moves forward: with levelUnlock at 9, finishing level 10 stores 10 and
		// saves, while replaying level 3 leaves it at 9 and writes nothing. The (int) cast
		// truncates the float.
		if(saveProgress.levelUnlock < levelNum){
			saveProgress.levelUnlock = (int)levelNum;
			SaveDataWriter.SaveProgress();
		}

		// Everything below needs the companion condition met by OnTriggerEnter2D. Otherwise the
		// method ends here, with the loading image shown and progress already saved.
		if(hasCompanion){

			// Removes the stored "CheckPointGet" key before the next level loads, so the new scene
			// does not find the previous level's value under that key.
			PlayerPrefs.DeleteKey("CheckPointGet");
			
			//World 1
			if(levelNum == 1){
				SceneManager.LoadScene("W1L2");

			//World 1
			} else if(levelNum == 2){
				SceneManager.LoadScene("W1L3");

			//World 1
			} else if(levelNum == 3){
				SceneManager.LoadScene("W1L4");

			//World 1
			} else if(levelNum == 4){
				SceneManager.LoadScene("W1L5");

			//World 1
			} else if(levelNum == 5){
				SceneManager.LoadScene("W1L6");

			//World 1
			} else if(levelNum == 6){
				SceneManager.LoadScene("W1L7");

			//World 1
			} else if(levelNum == 7){
				SceneManager.LoadScene("W1L8");

			//World 1
			} else if(levelNum == 8){
				SceneManager.LoadScene("W1L9");

			//World 1	
			} else if(levelNum == 9){
				SceneManager.LoadScene("W1L10");

			//World 1
			} else if(levelNum == 10){
				// At the end of each world on a mobile platform, levelUnlock equals levelNum
				// exactly when the check above has just raised it or it was already at this level.
				// In that case adsAndStuff is spawned in place of the scene load, so loading the
				// next world is left to that prefab. With levelUnlock at 10 the prefab appears;
				// with levelUnlock at 25 from earlier progress, W2L1 loads at once.
				if(Application.isMobilePlatform){
					if(saveProgress.levelUnlock == levelNum){
						Instantiate(adsAndStuff, Vector3.zero, Quaternion.identity);
					} else {
						SceneManager.LoadScene("W2L1");
					}
				} else {
					// Desktop and editor builds always go straight to the first level of the next
					// world.
					SceneManager.LoadScene("W2L1");
				}
			//World 2
			} else if(levelNum == 11){
				SceneManager.LoadScene("W2L2");

			//World 2
			} else if(levelNum == 12){
				SceneManager.LoadScene("W2L3");

			//World 2
			} else if(levelNum == 13){
				SceneManager.LoadScene("W2L4");

			//World 2
			} else if(levelNum == 14){
				SceneManager.LoadScene("W2L5");

			//World 2
			} else if(levelNum == 15){
				SceneManager.LoadScene("W2L6");

			//World 2
			} else if(levelNum == 16){
				SceneManager.LoadScene("W2L7");

			//World 2
			} else if(levelNum == 17){
				SceneManager.LoadScene("W2L8");

			//World 2
			} else if(levelNum == 18){
				SceneManager.LoadScene("W2L9");

			//World 2
			} else if(levelNum == 19){
				SceneManager.LoadScene("W2L10");

			//World 2
			} else if(levelNum == 20){
				// Same world-end rule as level 10: a first-time clear on mobile spawns
				// adsAndStuff; otherwise W3L1 loads.
				if(Application.isMobilePlatform){
					if(saveProgress.levelUnlock == levelNum){
						Instantiate(adsAndStuff, Vector3.zero, Quaternion.identity);
					} else {
						SceneManager.LoadScene("W3L1");
					}
				} else {
					SceneManager.LoadScene("W3L1");
				}
			//World 3
			} else if(levelNum == 21){
				SceneManager.LoadScene("W3L2");

			//World 3
			} else if(levelNum == 22){
				SceneManager.LoadScene("W3L3");

			//World 3
			} else if(levelNum == 23){
				SceneManager.LoadScene("W3L4");

			//World 3
			} else if(levelNum == 24){
				SceneManager.LoadScene("W3L5");

			//World 3
			} else if(levelNum == 25){
				SceneManager.LoadScene("W3L6");

			//World 3
			} else if(levelNum == 26){
				SceneManager.LoadScene("W3L7");

			//World 3
			} else if(levelNum == 27){
				SceneManager.LoadScene("W3L8");

			//World 3
			} else if(levelNum == 28){
				SceneManager.LoadScene("W3L9");

			// World 3
			}else if(levelNum == 29){
				SceneManager.LoadScene("W3L10");

	          //World 3
			} else if(levelNum == 30){
				// Same world-end rule for world 3: adsAndStuff on a mobile platform when
				// levelUnlock equals 30, W4L1 otherwise.
				if(Application.isMobilePlatform){
					if(saveProgress.levelUnlock == levelNum){
						Instantiate(adsAndStuff, Vector3.zero, Quaternion.identity);
					} else {
						SceneManager.LoadScene("W4L1");
					}
				} else {
					SceneManager.LoadScene("W4L1");
				}
			//World 4
			} else if(levelNum == 31){
				SceneManager.LoadScene("W4L2");

			//World 4
			} else if(levelNum == 32){
				SceneManager.LoadScene("W4L3");

			//World 4
			} else if(levelNum == 33){
				SceneManager.LoadScene("W4L4");

			//World 4
			} else if(levelNum == 34){
				SceneManager.LoadScene("W4L5");

			//World 4
			} else if(levelNum == 35){
				SceneManager.LoadScene("W4L6");

			//World 4
			} else if(levelNum == 36){
				SceneManager.LoadScene("W4L7");

			//World 4
			} else if(levelNum == 37){
				SceneManager.LoadScene("W4L8");

			//World 4
			} else if(levelNum == 38){
				SceneManager.LoadScene("W4L9");

			//World 4
			} else if(levelNum == 39){
				SceneManager.LoadScene("W4L10");

			//World 4
			} else if(levelNum == 40){
				// Same world-end rule for world 4, leading to W5L1.
				if(Application.isMobilePlatform){
					if(saveProgress.levelUnlock == levelNum){
						Instantiate(adsAndStuff, Vector3.zero, Quaternion.identity);
					} else {
						SceneManager.LoadScene("W5L1");
					}
				} else {
					SceneManager.LoadScene("W5L1");
				}
			//World 5
			} else if(levelNum == 41){
				SceneManager.LoadScene("W5L2");

			//World 5
			} else if(levelNum == 42){
				SceneManager.LoadScene("W5L3");

			//World 5
			} else if(levelNum == 43){
				SceneManager.LoadScene("W5L4");

			//World 5
			} else if(levelNum == 44){
				SceneManager.LoadScene("W5L5");

			//World 5
			} else if(levelNum == 45){
				SceneManager.LoadScene("W5L6");

			//World 5
			} else if(levelNum == 46){
				SceneManager.LoadScene("W5L7");

			//World 5
			} else if(levelNum == 47){
				SceneManager.LoadScene("W5L8");

			//World 5
			} else if(levelNum == 48){
				SceneManager.LoadScene("W5L9");

			//World 5
			} else if(levelNum == 49){
				SceneManager.LoadScene("W5L10");

			//World 5
			} else if(levelNum == 50){
				// Same world-end rule for world 5, leading to W6L1.
				if(Application.isMobilePlatform){
					if(saveProgress.levelUnlock == levelNum){
						Instantiate(adsAndStuff, Vector3.zero, Quaternion.identity);
					} else {
						SceneManager.LoadScene("W6L1");
					}
				} else {
					SceneManager.LoadScene("W6L1");
				}
			//World 6
			} else if(levelNum == 51){
				SceneManager.LoadScene("W6L2");

			//World 6
			} else if(levelNum == 52){
				SceneManager.LoadScene("W6L3");

			//World 6
			} else if(levelNum == 53){
				SceneManager.LoadScene("W6L4");

			//World 6
			} else if(levelNum == 54){
				SceneManager.LoadScene("W6L5");

			//World 6
			} else if(levelNum == 55){
				SceneManager.LoadScene("W6L6");

			//World 6
			} else if(levelNum == 56){
				SceneManager.LoadScene("W6L7");

			//World 6
			} else if(levelNum == 57){
				SceneManager.LoadScene("W6L8");

			//World 6
			} else if(levelNum == 58){
				SceneManager.LoadScene("W6L9");

			//World 6
			} else if(levelNum == 59){
				SceneManager.LoadScene("W6L10");

			//World 6
			} else if(levelNum == 60){
				// Same world-end rule for world 6, leading to W7L1.
				if(Application.isMobilePlatform){
					if(saveProgress.levelUnlock == levelNum){
						Instantiate(adsAndStuff, Vector3.zero, Quaternion.identity);
					} else {
						SceneManager.LoadScene("W7L1");
					}
				} else {
					SceneManager.LoadScene("W7L1");
				}
			//World 7
			} else if(levelNum == 61){
				SceneManager.LoadScene("W7L2");

			//World 7
			} else if(levelNum == 62){
				SceneManager.LoadScene("W7L3");

			//World 7
			} else if(levelNum == 63){
				SceneManager.LoadScene("W7L4");

			//World 7
			} else if(levelNum == 64){
				SceneManager.LoadScene("W7L5");

			//World 7
			} else if(levelNum == 65){
				SceneManager.LoadScene("W7L6");

			//World 7
			} else if(levelNum == 66){
				SceneManager.LoadScene("W7L7");

			//World 7
			} else if(levelNum == 67){
				SceneManager.LoadScene("W7L8");

			//World 7
			} else if(levelNum == 68){
				SceneManager.LoadScene("W7L9");

			//World 7
			} else if(levelNum == 69){
				SceneManager.LoadScene("W7L10");

			//World 7
			} else if(levelNum == 70){
				// Same world-end rule for world 7, leading to W8L1.
				if(Application.isMobilePlatform){
					if(saveProgress.levelUnlock == levelNum){
						Instantiate(adsAndStuff, Vector3.zero, Quaternion.identity);
					} else {
						SceneManager.LoadScene("W8L1");
					}
				} else {
					SceneManager.LoadScene("W8L1");
				}
			//World 8
			} else if(levelNum == 71){
				SceneManager.LoadScene("W8L2");

			//World 8
			} else if(levelNum == 72){
				SceneManager.LoadScene("W8L3");

			//World 8
			} else if(levelNum == 73){
				SceneManager.LoadScene("W8L4");

			//World 8
			} else if(levelNum == 74){
				SceneManager.LoadScene("W8L5");

			//World 8
			} else if(levelNum == 75){
				SceneManager.LoadScene("W8L6");

			//World 8
			} else if(levelNum == 76){
				SceneManager.LoadScene("W8L7");

			//World 8
			} else if(levelNum == 77){
				SceneManager.LoadScene("W8L8");

			//World 8
			} else if(levelNum == 78){
				SceneManager.LoadScene("W8L9");

			//World 8
			} else if(levelNum == 79){
				SceneManager.LoadScene("W8L10");

			//World 8
			} else if(levelNum == 80){
				// Same world-end rule for world 8, leading to W9L1, the first of the scenes tinted
				// by Start.
				if(Application.isMobilePlatform){
					if(saveProgress.levelUnlock == levelNum){
						Instantiate(adsAndStuff, Vector3.zero, Quaternion.identity);
					} else {
						SceneManager.LoadScene("W9L1");
					}
				} else {
					SceneManager.LoadScene("W9L1");
				}
			//World 9
			} else if(levelNum == 81){
				SceneManager.LoadScene("W9L2");

			//World 9
			} else if(levelNum == 82){
				SceneManager.LoadScene("W9L3");

			//World 9
			} else if(levelNum == 83){
				SceneManager.LoadScene("W9L4");

			//World 9
			} else if(levelNum == 84){
				SceneManager.LoadScene("W9L5");

			//World 9
			} else if(levelNum == 85){
				SceneManager.LoadScene("W9L6");

			//World 9
			} else if(levelNum == 86){
				SceneManager.LoadScene("W9L7");

			//World 9
			} else if(levelNum == 87){
				SceneManager.LoadScene("W9L8");

			//World 9
			} else if(levelNum == 88){
				SceneManager.LoadScene("W9L9");

			//World 9
			} else if(levelNum == 89){
				// Level 89 leads into the last level, W9L10, which has no world-end ad check
				// because level 90 goes to the credits.
				SceneManager.LoadScene("W9L10");

			} else if(levelNum == 90){
				// The credits scene loads after the coroutine's three-second wait, not at once,
				// while the black loading image set above stays visible.
				StartCoroutine(LoadCredits());

			} else {
				// A number that is not a whole value from 1 to 90, such as 0, 91 or 10.5, matches
				// no branch. The editor then logs it, but the loading image and any save above
				// have already happened.
				if(Application.isEditor)  Debug.LogError(notValid1 + levelNum + notValid2);
			}
		}
	}

	/// <summary>
	/// Has the same steps and the same number-to-scene mapping as ExitLevel, so its argument is
	/// also the level just finished, not the one to load: LoadLevel(5) loads W1L6. It relies on
	/// hasCompanion and saveProgress having been set by Start and OnTriggerEnter2D.
	/// </summary>
	public virtual void LoadLevel(float levelNum){

		if(levelNum != 90){
			GameObject.Find("Loading Image").GetComponent<Image>().color = Color.white;
		} else {
			GameObject.Find("Loading Image").GetComponent<Image>().color = Color.black;
		}	
		GameObject.Find("Loading Image").GetComponent<Transform>().localScale = Vector3.one;

		// Same forward-only rule as in ExitLevel: the stored unlock level is raised and saved only
		// when the given number is higher.
		if(saveProgress.levelUnlock < levelNum){
			saveProgress.levelUnlock = (int)levelNum;
			SaveDataWriter.SaveProgress();
		}



		// Without the companion condition, nothing after this point runs and no scene is loaded.
		if(hasCompanion){

			PlayerPrefs.DeleteKey("CheckPointGet");
			
			//World 1
			if(levelNum == 1){
				SceneManager.LoadScene("W1L2");

			//World 1
			} else if(levelNum == 2){
				SceneManager.LoadScene("W1L3");

			//World 1
			} else if(levelNum == 3){
				SceneManager.LoadScene("W1L4");

			//World 1
			} else if(levelNum == 4){
				SceneManager.LoadScene("W1L5");

			//World 1
			} else if(levelNum == 5){
				SceneManager.LoadScene("W1L6");

			//World 1
			} else if(levelNum == 6){
				SceneManager.LoadScene("W1L7");

			//World 1
			} else if(levelNum == 7){
				SceneManager.LoadScene("W1L8");

			//World 1
			} else if(levelNum == 8){
				SceneManager.LoadScene("W1L9");

			//World 1
			} else if(levelNum == 9){
				SceneManager.LoadScene("W1L10");

			//World 1
			} else if(levelNum == 10){
				// Same world-end rule as in ExitLevel: on mobile, when levelUnlock now equals 10,
				// adsAndStuff is spawned in place of loading W2L1.
				if(Application.isMobilePlatform){
					if(saveProgress.levelUnlock == levelNum){
						Instantiate(adsAndStuff, Vector3.zero, Quaternion.identity);
					} else {
						SceneManager.LoadScene("W2L1");
					}
				} else {
					SceneManager.LoadScene("W2L1");
				}
			//World 2
			} else if(levelNum == 11){
				SceneManager.LoadScene("W2L2");

			//World 2
			} else if(levelNum == 12){
				SceneManager.LoadScene("W2L3");

			//World 2
			} else if(levelNum == 13){
				SceneManager.LoadScene("W2L4");

			//World 2
			} else if(levelNum == 14){
				SceneManager.LoadScene("W2L5");

			//World 2
			} else if(levelNum == 15){
				SceneManager.LoadScene("W2L6");

			//World 2
			} else if(levelNum == 16){
				SceneManager.LoadScene("W2L7");

			//World 2
			} else if(levelNum == 17){
				SceneManager.LoadScene("W2L8");

			//World 2
			} else if(levelNum == 18){
				SceneManager.LoadScene("W2L9");

			//World 2
			} else if(levelNum == 19){
				SceneManager.LoadScene("W2L10");

			//World 2
			} else if(levelNum == 20){
				if(Application.isMobilePlatform){
					if(saveProgress.levelUnlock == levelNum){
						Instantiate(adsAndStuff, Vector3.zero, Quaternion.identity);
					} else {
						SceneManager.LoadScene("W3L1");
					}
				} else {
					SceneManager.LoadScene("W3L1");
				}
			//World 3
			} else if(levelNum == 21){
				SceneManager.LoadScene("W3L2");

			//World 3
			} else if(levelNum == 22){
				SceneManager.LoadScene("W3L3");

			//World 3
			} else if(levelNum == 23){
				SceneManager.LoadScene("W3L4");

			//World 3
			} else if(levelNum == 24){
				SceneManager.LoadScene("W3L5");

			//World 3
			} else if(levelNum == 25){
				SceneManager.LoadScene("W3L6");

			//World 3
			} else if(levelNum == 26){
				SceneManager.LoadScene("W3L7");

			//World 3
			} else if(levelNum == 27){
				SceneManager.LoadScene("W3L8");

			//World 3
			} else if(levelNum == 28){
				SceneManager.LoadScene("W3L9");

			// World 3
			}else if(levelNum == 29){
				SceneManager.LoadScene("W3L10");

	          //World 3
			} else if(levelNum == 30){
				if(Application.isMobilePlatform){
					if(saveProgress.levelUnlock == levelNum){
						Instantiate(adsAndStuff, Vector3.zero, Quaternion.identity);
					} else {
						SceneManager.LoadScene("W4L1");
					}
				} else {
					SceneManager.LoadScene("W4L1");
				}
			//World 4
			} else if(levelNum == 31){
				SceneManager.LoadScene("W4L2");

			//World 4
			} else if(levelNum == 32){
				SceneManager.LoadScene("W4L3");

			//World 4
			} else if(levelNum == 33){
				SceneManager.LoadScene("W4L4");

			//World 4
			} else if(levelNum == 34){
				SceneManager.LoadScene("W4L5");

			//World 4
			} else if(levelNum == 35){
				SceneManager.LoadScene("W4L6");

			//World 4
			} else if(levelNum == 36){
				SceneManager.LoadScene("W4L7");

			//World 4
			} else if(levelNum == 37){
				SceneManager.LoadScene("W4L8");

			//World 4
			} else if(levelNum == 38){
				SceneManager.LoadScene("W4L9");

			//World 4
			} else if(levelNum == 39){
				SceneManager.LoadScene("W4L10");

			//World 4
			} else if(levelNum == 40){
				if(Application.isMobilePlatform){
					if(saveProgress.levelUnlock == levelNum){
						Instantiate(adsAndStuff, Vector3.zero, Quaternion.identity);
					} else {
						SceneManager.LoadScene("W5L1");
					}
				} else {
					SceneManager.LoadScene("W5L1");
				}
			//World 5
			} else if(levelNum == 41){
				SceneManager.LoadScene("W5L2");

			//World 5
			} else if(levelNum == 42){
				SceneManager.LoadScene("W5L3");

			//World 5
			} else if(levelNum == 43){
				SceneManager.LoadScene("W5L4");

			//World 5
			} else if(levelNum == 44){
				SceneManager.LoadScene("W5L5");

			//World 5
			} else if(levelNum == 45){
				SceneManager.LoadScene("W5L6");

			//World 5
			} else if(levelNum == 46){
				SceneManager.LoadScene("W5L7");

			//World 5
			} else if(levelNum == 47){
				SceneManager.LoadScene("W5L8");

			//World 5
			} else if(levelNum == 48){
				SceneManager.LoadScene("W5L9");

			//World 5
			} else if(levelNum == 49){
				SceneManager.LoadScene("W5L10");

			//World 5
			} else if(levelNum == 50){
				if(Application.isMobilePlatform){
					if(saveProgress.levelUnlock == levelNum){
						Instantiate(adsAndStuff, Vector3.zero, Quaternion.identity);
					} else {
						SceneManager.LoadScene("W6L1");
					}
				} else {
					SceneManager.LoadScene("W6L1");
				}
			//World 6
			} else if(levelNum == 51){
				SceneManager.LoadScene("W6L2");

			//World 6
			} else if(levelNum == 52){
				SceneManager.LoadScene("W6L3");

			//World 6
			} else if(levelNum == 53){
				SceneManager.LoadScene("W6L4");

			//World 6
			} else if(levelNum == 54){
				SceneManager.LoadScene("W6L5");

			//World 6
			} else if(levelNum == 55){
				SceneManager.LoadScene("W6L6");

			//World 6
			} else if(levelNum == 56){
				SceneManager.LoadScene("W6L7");

			//World 6
			} else if(levelNum == 57){
				SceneManager.LoadScene("W6L8");

			//World 6
			} else if(levelNum == 58){
				SceneManager.LoadScene("W6L9");

			//World 6
			} else if(levelNum == 59){
				SceneManager.LoadScene("W6L10");

			//World 6
			} else if(levelNum == 60){
				if(Application.isMobilePlatform){
					if(saveProgress.levelUnlock == levelNum){
						Instantiate(adsAndStuff, Vector3.zero, Quaternion.identity);
					} else {
						SceneManager.LoadScene("W7L1");
					}
				} else {
					SceneManager.LoadScene("W7L1");
				}
			//World 7
			} else if(levelNum == 61){
				SceneManager.LoadScene("W7L2");

			//World 7
			} else if(levelNum == 62){
				SceneManager.LoadScene("W7L3");

			//World 7
			} else if(levelNum == 63){
				SceneManager.LoadScene("W7L4");

			//World 7
			} else if(levelNum == 64){
				SceneManager.LoadScene("W7L5");

			//World 7
			} else if(levelNum == 65){
				SceneManager.LoadScene("W7L6");

			//World 7
			} else if(levelNum == 66){
				SceneManager.LoadScene("W7L7");

			//World 7
			} else if(levelNum == 67){
				SceneManager.LoadScene("W7L8");

			//World 7
			} else if(levelNum == 68){
				SceneManager.LoadScene("W7L9");

			//World 7
			} else if(levelNum == 69){
				SceneManager.LoadScene("W7L10");

			//World 7
			} else if(levelNum == 70){
				if(Application.isMobilePlatform){
					if(saveProgress.levelUnlock == levelNum){
						Instantiate(adsAndStuff, Vector3.zero, Quaternion.identity);
					} else {
						SceneManager.LoadScene("W8L1");
					}
				} else {
					SceneManager.LoadScene("W8L1");
				}
			//World 8
			} else if(levelNum == 71){
				SceneManager.LoadScene("W8L2");

			//World 8
			} else if(levelNum == 72){
				SceneManager.LoadScene("W8L3");

			//World 8
			} else if(levelNum == 73){
				SceneManager.LoadScene("W8L4");

			//World 8
			} else if(levelNum == 74){
				SceneManager.LoadScene("W8L5");

			//World 8
			} else if(levelNum == 75){
				SceneManager.LoadScene("W8L6");

			//World 8
			} else if(levelNum == 76){
				SceneManager.LoadScene("W8L7");

			//World 8
			} else if(levelNum == 77){
				SceneManager.LoadScene("W8L8");

			//World 8
			} else if(levelNum == 78){
				SceneManager.LoadScene("W8L9");

			//World 8
			} else if(levelNum == 79){
				SceneManager.LoadScene("W8L10");

			//World 8
			} else if(levelNum == 80){
				// The last world-end check; numbers 81 to 89 below follow the same one-step-ahead
				// mapping.
				if(Application.isMobilePlatform){
					if(saveProgress.levelUnlock == levelNum){
						Instantiate(adsAndStuff, Vector3.zero, Quaternion.identity);
					} else {
						SceneManager.LoadScene("W9L1");
					}
				} else {
					SceneManager.LoadScene("W9L1");
				}
			//World 9
			} else if(levelNum == 81){
				SceneManager.LoadScene("W9L2");

			//World 9
			} else if(levelNum == 82){
				SceneManager.LoadScene("W9L3");

			//World 9
			} else if(levelNum == 83){
				SceneManager.LoadScene("W9L4");

			//World 9
			} else if(levelNum == 84){
				SceneManager.LoadScene("W9L5");

			//World 9
			} else if(levelNum == 85){
				SceneManager.LoadScene("W9L6");

			//World 9
			} else if(levelNum == 86){
				SceneManager.LoadScene("W9L7");

			//World 9
			} else if(levelNum == 87){
				SceneManager.LoadScene("W9L8");

			//World 9
			} else if(levelNum == 88){
				SceneManager.LoadScene("W9L9");

			//World 9
			} else if(levelNum == 89){
				SceneManager.LoadScene("W9L10");

			} else if(levelNum == 90){
				// As in ExitLevel, the credits load only after the coroutine's wait.
				StartCoroutine(LoadCredits());

			} else {
				// Editor-only report for numbers with no branch; builds stay silent.
				if(Application.isEditor)  Debug.LogError(notValid1 + levelNum + notValid2);
			}
		}
	}

	/// <summary>
	/// Started by ExitLevel or LoadLevel for level 90. It waits three seconds and then loads the
	/// scene named "Credits". WaitForSeconds counts scaled game time, so the wait lasts only as
	/// long as Time.timeScale lets it, and the coroutine ends if this door is destroyed first.
	/// </summary>
	public virtual IEnumerator LoadCredits(){
		yield return new WaitForSeconds(3f);
		SceneManager.LoadScene("Credits");
	}

	/// <summary>
	/// Empty method with no body; nothing in this class calls it.
	/// </summary>
	public virtual void Main(){}
}
