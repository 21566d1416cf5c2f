/*
 * Keeps the "Save Progress" component in step with the JSON file savedata.sav in
 * Application.persistentDataPath. Start first loads that file into the component. If a JumpPlugin
 * object exists, the three unlock counters are then replaced with values from its PlayFabManager.
 * Otherwise, each counter is raised to its PlayerPrefs value when that value is higher, and the
 * file is rewritten. The file is written again on quit.
 */
using UnityEngine;

using System.IO;

[System.Serializable]
public class SaveDataWriter : MonoBehaviour
{
	public SaveDataWriter ()
	{
	}
	
	public void Start ()
	{
		SaveProgress saveProgressG = GameObject.Find("Save Progress").GetComponent<SaveProgress>();
		SetProgress();
		if (GameObject.Find("JumpPlugin")) {
			PlayFabManager playFabManager = GameObject.Find("JumpPlugin").GetComponent<PlayFabManager>();
			// int.Parse throws on a null or non-numeric value, and the empty catch keeps whatever
			// was assigned before the failure. For example, if only LevelUnlockCompanion is bad,
			// levelUnlock takes the server value while the other two counters keep their values
			// from the file.
			try {
				saveProgressG.levelUnlock = int.Parse(playFabManager.GetDataValueForKey("LevelUnlock"));
				saveProgressG.levelUnlockCompanion = int.Parse(playFabManager.GetDataValueForKey("LevelUnlockCompanion"));
				saveProgressG.levelUnlockReset = int.Parse(playFabManager.GetDataValueForKey("LevelUnlockReset"));
			}
			catch (System.Exception) {
			}
		}
		else {
			// Only larger values are copied, so PlayerPrefs can raise progress but never lower it.
			// A missing key reads as 0.
			if (PlayerPrefs.GetInt("LevelUnlock") > saveProgressG.levelUnlock) {
				saveProgressG.levelUnlock = PlayerPrefs.GetInt("LevelUnlock");
				Debug.Log(("Setting level unlock to " + PlayerPrefs.GetInt("LevelUnlock")));
				SaveProgress();
			}
			if (PlayerPrefs.GetInt("LevelUnlockCompanion") > saveProgressG.levelUnlockCompanion) {
				saveProgressG.levelUnlockCompanion = PlayerPrefs.GetInt("LevelUnlockCompanion");
				Debug.Log(("Setting companion level unlock to " + PlayerPrefs.GetInt("LevelUnlockCompanion")));
				SaveProgress();
			}
			if (PlayerPrefs.GetInt("LevelUnlockReset") > saveProgressG.levelUnlockReset) {
				saveProgressG.levelUnlockReset = PlayerPrefs.GetInt("LevelUnlockReset");
				Debug.Log(("Setting reset level unlock to " + PlayerPrefs.GetInt("LevelUnlockReset")));
				SaveProgress();
			}
		}
		Debug.Log("Save data progress checked.");
	}

	public void OnApplicationQuit ()
	{
		SaveProgress();
	}

	public static void SaveProgress ()
	{
		Debug.Log(("Saving progress: " + JsonUtility.ToJson(GameObject.Find("Save Progress").GetComponent<SaveProgress>()) + " to file."));
		File.WriteAllText((Application.persistentDataPath + "/savedata.sav"), JsonUtility.ToJson(GameObject.Find("Save Progress").GetComponent<SaveProgress>()));
	}

	public static void SetProgress ()
	{
			try {
				string json = File.ReadAllText((Application.persistentDataPath + "/savedata.sav"));
				Debug.Log(("Attempting to set progress using this string: " + json));
				JsonUtility.FromJsonOverwrite(json, GameObject.Find("Save Progress").GetComponent<SaveProgress>());
			}
			catch (System.Exception e) {
				// If reading or parsing fails, for example when the file does not exist yet, the
				// component's current state is written out and the load is retried from that new
				// file. The retry repeats for as long as the read keeps failing.
				Debug.Log(e);
				File.WriteAllText((Application.persistentDataPath + "/savedata.sav"), JsonUtility.ToJson(GameObject.Find("Save Progress").GetComponent<SaveProgress>()));
				SetProgress();
			}
	}
}
