using UnityEngine;

/// <summary>
/// Records achievements in PlayerPrefs (no achievement service in this build) and tracks the
/// no-death and no-kill run that starts when W1L1 is left.
/// </summary>
[System.Serializable]
public class TrophieManager : MonoBehaviour
{
	public bool noDeaths;
	public bool noEnemiesKilled;

	public void Start()
	{
		// Made once and kept across scenes
		DontDestroyOnLoad(gameObject);
	}

	// Keyed by the achievement's name; logged only the first time
	public void UnlockAchievement(int trophyId, string achievementId, string achievementName)
	{
		if (PlayerPrefs.GetInt(achievementName) == 1) return;
		PlayerPrefs.SetInt(achievementName, 1);
		PlayerPrefs.Save();
		Debug.Log("Achievement unlocked: " + achievementName);
	}

	// PlayerHealth and Enemy clear these during the run
	public void StartNewRun()
	{
		noDeaths = true;
		noEnemiesKilled = true;
	}

	public void CheckAdvancedTrophies()
	{
		if (noDeaths) UnlockAchievement(0, "", "NO_DEATHS");
		if (noEnemiesKilled) UnlockAchievement(0, "", "NO_ENEMIES_KILLED");
	}
}
