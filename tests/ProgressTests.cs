using System.IO;
using Stubs;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ProgressTests : GameTest
{
	string SaveFile { get { return Path.Combine(data, "savedata.sav"); } }

	void WriteSave(int unlock, int companion, int reset)
	{
		File.WriteAllText(SaveFile, "{\"levelUnlock\":" + unlock + ",\"levelUnlockCompanion\":" + companion + ",\"levelUnlockReset\":" + reset + "}");
	}

	static SaveProgress Progress { get { return GameObject.Find("Save Progress").GetComponent<SaveProgress>(); } }

	// The title loads the file, a higher legacy PlayerPrefs value raises it and is saved
	// back, a lower one doesn't; the progress is kept into a level, and quitting writes the file.
	[Fact]
	public void TitleLoadsRaisesAndQuitSavesProgress()
	{
		Start("Main Menu", () =>
		{
			Host.Platform = RuntimePlatform.WindowsPlayer;
			WriteSave(5, 12, 3);
			PlayerPrefs.SetInt("LevelUnlock", 30);
			PlayerPrefs.SetInt("LevelUnlockCompanion", 4);
		});
		Assert.Equal((30, 12, 3), (Progress.levelUnlock, Progress.levelUnlockCompanion, Progress.levelUnlockReset));
		Assert.Contains("\"levelUnlock\":30", File.ReadAllText(SaveFile));
		Assert.Contains("\"levelUnlockCompanion\":12", File.ReadAllText(SaveFile));

		File.Delete(SaveFile);
		Scenes.Click("Exit Button");
		Assert.True(Host.Quit);
		Assert.Contains("\"levelUnlock\":30", File.ReadAllText(SaveFile));
		Assert.Empty(Errors);
	}

	// With the store's plugin the cloud values replace the file's (even a
	// higher PlayerPrefs one is ignored); a missing cloud key leaves every file value.
	[Fact]
	public void PluginTakesCloudValuesOrKeepsTheFile()
	{
		void Plugin(params (string key, string value)[] values)
		{
			GameObject plugin = Scenes.Make("JumpPlugin", null, typeof(JumpPlugin), typeof(PlayFabManager));
			foreach (var v in values) plugin.GetComponent<PlayFabManager>().data[v.key] = v.value;
			Object.DontDestroyOnLoad(plugin);
		}
		Start("Main Menu", () =>
		{
			WriteSave(5, 12, 3);
			PlayerPrefs.SetInt("LevelUnlock", 60);
			Plugin(("LevelUnlockCompanion", "20"), ("LevelUnlockReset", "7"));
		});
		Assert.Equal((5, 12, 3), (Progress.levelUnlock, Progress.levelUnlockCompanion, Progress.levelUnlockReset));

		Start("Main Menu", () =>
		{
			PlayerPrefs.SetInt("LevelUnlock", 60);
			Plugin(("LevelUnlock", "40"), ("LevelUnlockCompanion", "20"), ("LevelUnlockReset", "7"));
		});
		Assert.Equal((40, 20, 7), (Progress.levelUnlock, Progress.levelUnlockCompanion, Progress.levelUnlockReset));
		Assert.Empty(Errors);
	}

	// The title's achievement check unlocks what levelUnlock 19 has earned, worlds 1 and 2.
	[Fact]
	public void AchievementCheckUnlocksEarnedWorlds()
	{
		Start("Main Menu", () => WriteSave(19, 9, 9));
		Assert.Equal(1, PlayerPrefs.GetInt("COMPLETE_WORLD_1"));
		Assert.Equal(1, PlayerPrefs.GetInt("COMPLETE_WORLD_2"));
		for (int w = 3; w <= 9; w++) Assert.False(PlayerPrefs.HasKey("COMPLETE_WORLD_" + w));
		foreach (string other in new[] { "COMPLETE_LP1_1", "COMPLETE_LP1_2", "COMPLETE_LP1_3", "COMPLETE_LP2" })
			Assert.False(PlayerPrefs.HasKey(other));
		Assert.Empty(Errors);
	}

	// A run starts when W1L1 is left; a death loses NO_DEATHS, and the ending grants
	// NO_ENEMIES_KILLED (no stomp) and world 9.
	[Fact]
	public void RunWithADeathEarnsOnlyNoEnemiesKilled()
	{
		Start("W1L1");
		Scenes.Touch("Liquid 0", "Door");
		Host.Run(1);
		Assert.Equal("W1L2", SceneManager.GetActiveScene().name);
		GameObject.Find("Player").GetComponent<PlayerHealth>().GetHit(3);
		Host.Run(5);
		Assert.Equal("W1L2", SceneManager.GetActiveScene().name);

		// The levels between are played; the run goes on to the last one.
		SceneManager.LoadScene("W9L10");
		Host.Run(1);
		Scenes.Touch("Final Level", "Final Door/Door");
		for (int i = 0; i < 200 && SceneManager.GetActiveScene().name != "Credits"; i++) Host.Run(1);
		Assert.Equal("Credits", SceneManager.GetActiveScene().name);
		Assert.Equal(1, PlayerPrefs.GetInt("COMPLETE_WORLD_9"));
		Assert.Equal(1, PlayerPrefs.GetInt("NO_ENEMIES_KILLED"));
		Assert.False(PlayerPrefs.HasKey("NO_DEATHS"));
		Assert.Contains("\"levelUnlock\":90", File.ReadAllText(SaveFile));
		Assert.Empty(Errors);
	}
}
