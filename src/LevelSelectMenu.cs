using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The shown pack (0 the nine worlds, 1 companion, 2 reset) and world (1 to 9; 10, 20 or 30; 40).
/// TitleScreen sets pack itself before it calls ChangeWorld.
/// </summary>
[System.Serializable]
public class LevelSelectMenu : MonoBehaviour
{
	public int pack = 0;
	public int world = 1;

	// Wired to the world buttons
	public void ChangeWorld(int newWorld)
	{
		world = newWorld;
		CheckForLockedLevels();
	}

	// A level is open up to one past the saved progress of its pack
	public void CheckForLockedLevels()
	{
		SaveProgress save = GameObject.Find("Save Progress").GetComponent<SaveProgress>();
		string[] names = { "Level ", "Companion Level ", "Reset Level " };
		int[] before = { (world - 1) * 10, world - 10, 0 };
		int[] unlock = { save.levelUnlock, save.levelUnlockCompanion, save.levelUnlockReset };
		for (int n = 1; n <= 10; n++) {
			// Only the shown pack's list is active, so the others are not found
			GameObject button = GameObject.Find(names[pack] + n);
			if (button) button.GetComponent<Button>().interactable = before[pack] + n <= unlock[pack] + 1;
		}
	}

	// Wired to each level button with its number; the reset pack runs backwards
	public void LoadLevel(int n)
	{
		if (pack == 0) SceneManager.LoadScene("W" + world + "L" + n);
		else if (pack == 1) SceneManager.LoadScene("LP1L" + (world - 10 + n));
		else SceneManager.LoadScene("LP2L" + (11 - n));
	}
}
