using System.IO;
using Stubs;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	static float Y(string name) { return Scenes.Find(name).transform.localPosition.y; }
	static AudioSource Music { get { return GameObject.Find("Music(Clone)").GetComponent<AudioSource>(); } }

	// Below levelUnlock 89 the Extras button is gone; the unlock notice shows after a
	// second and goes; settings slide in and Cancel slides them out; Exit quits.
	[Fact]
	public void TitleScreenShowsNoticeSlidesSettingsAndQuits()
	{
		Start("Main Menu", () => { Host.Platform = RuntimePlatform.WindowsPlayer; PlayerPrefs.SetInt("ShowUnlockMessage", 1); });
		Assert.Null(GameObject.Find("Extras Button"));
		Assert.NotNull(GameObject.Find("Music(Clone)"));
		Assert.Equal(Vector3.zero, Scenes.Find("Unlock Notification").transform.localScale);
		Host.Run(1);
		Assert.Equal(Vector3.one, Scenes.Find("Unlock Notification").transform.localScale);
		Assert.Equal(0, PlayerPrefs.GetInt("ShowUnlockMessage"));
		Scenes.Click("Unlock Notification Done Button");
		Host.Frame();
		Assert.Null(Scenes.Find("Unlock Notification"));

		Scenes.Click("Settings Button");
		Host.Run(1);
		Assert.Equal(0, Y("Setting Screen"));
		Assert.Equal(TitleScreen.screenAwayYAxis, Y("Title Screen"));
		Host.Press("Escape");
		Host.Frame();
		Host.Release("Escape");
		Host.Run(1);
		Assert.Equal(TitleScreen.screenAwayYAxis, Y("Setting Screen"));
		Assert.Equal(0, Y("Title Screen"));

		Scenes.Click("Exit Button");
		Assert.True(Host.Quit);
		Assert.Empty(Errors);
	}

	// Packs 1 and 2 are locked below levelUnlock 89 and open at 89, where the Extras
	// button stays; without the flag no notice shows.
	[Fact]
	public void PacksAndExtrasOpenAtLevelUnlock89()
	{
		foreach (int unlock in new[] { 88, 89 })
		{
			Start("Main Menu", () => PlayerPrefs.SetInt("LevelUnlock", unlock));
			Assert.Equal(unlock == 89, (bool)GameObject.Find("Extras Button"));
			Scenes.Click("Start Button");
			Host.Run(2);
			for (int p = 1; p <= 2; p++)
			{
				Assert.Equal(unlock == 89, Scenes.Find("Level Pack " + p + " Button").GetComponent<Button>().interactable);
				Assert.Equal(unlock < 89, Scenes.Find("Level Pack " + p + " Button Text").GetComponent<Text>().text == "Locked");
			}
			Assert.Equal(Vector3.zero, Scenes.Find("Unlock Notification").transform.localScale);
		}
		Assert.Empty(Errors);
	}

	// First launch writes the defaults; toggles, volume, mute and resolution store and
	// apply; CloseButton saves and slides the screen back.
	[Fact]
	public void SettingsStoreAndApplyEachPreference()
	{
		Start("Main Menu");
		Assert.Equal(1, PlayerPrefs.GetInt("SettingsSet"));
		Assert.Equal(1, PlayerPrefs.GetInt("FogSetting"));
		Assert.Equal(100, PlayerPrefs.GetInt("MainVolumeSetting"));
		Assert.Equal(61, PlayerPrefs.GetInt("TargetFPSSetting"));
		Scenes.Click("Settings Button");
		Host.Run(1);

		Scenes.Click("Fog Toggle");
		Scenes.Click("Bloom Toggle");
		Assert.Equal(0, PlayerPrefs.GetInt("FogSetting"));
		Assert.Equal(0, PlayerPrefs.GetInt("BloomSetting"));
		Scenes.Click("Fog Toggle");
		Assert.Equal(1, PlayerPrefs.GetInt("FogSetting"));
		Scenes.Click("Vsync Toggle");
		Assert.Equal(1, PlayerPrefs.GetInt("VsyncSetting"));
		Assert.Equal(1, QualitySettings.vSyncCount);
		Scenes.Click("Vsync Toggle");
		Assert.Equal(0, PlayerPrefs.GetInt("VsyncSetting"));
		Assert.Equal(0, QualitySettings.vSyncCount);

		Assert.True(Scenes.Set("Main Volume Slider", 40));
		Assert.Equal(0.4f, AudioListener.volume, 3);
		Assert.Equal("40", Scenes.Find("Main Volume Display Text").GetComponent<Text>().text);

		Scenes.Click("Mute Toggle");
		Assert.Equal(1, PlayerPrefs.GetInt("MuteSetting"));
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(0, Scenes.Find("Menu Music").GetComponent<AudioSource>().volume);
		Assert.False(Scenes.Set("Main Volume Slider", 80));
		Assert.False(Scenes.Set("Music Volume Slider", 80));

		Scenes.Set("Resolution Dropdown", 2);
		Assert.Equal(1280, Screen.width);
		Assert.Equal(960, Screen.height);
		Assert.Equal(1, PlayerPrefs.GetInt("43Support"));
		Host.Frame();
		Assert.Equal(-13, Scenes.Find("Main Camera").transform.position.z);

		Scenes.Click("Apply Button");
		Host.Run(1);
		Assert.Equal(TitleScreen.screenAwayYAxis, Y("Setting Screen"));
		Assert.Equal(0, Y("Title Screen"));
		Assert.Contains("\"MuteSetting\"", File.ReadAllText(Path.Combine(data, "playerprefs.json")));
		Assert.Empty(Errors);
	}

	// A muted save starts muted with the sliders locked; unmuting restores the stored
	// volume; a save without 43Support has its resolution index remapped once.
	[Fact]
	public void SettingsRestoreMuteAndRemapAnOldResolution()
	{
		Start("Main Menu", () =>
		{
			PlayerPrefs.SetInt("SettingsSet", 1);
			PlayerPrefs.SetInt("MuteSetting", 1);
			PlayerPrefs.SetInt("MainVolumeSetting", 60);
			PlayerPrefs.SetInt("ResolutionSetting", 2);
		});
		Assert.True(Scenes.Find("Mute Toggle").GetComponent<Toggle>().isOn);
		Assert.False(Scenes.Find("Main Volume Slider").GetComponent<Slider>().interactable);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(4, Scenes.Find("Resolution Dropdown").GetComponent<Dropdown>().value);
		Assert.Equal(1440, Screen.width);
		Assert.Equal(0, PlayerPrefs.GetInt("43Support"));
		Assert.False(Scenes.Find("Main Camera").GetComponent<MainMenu43Support>().mode43);
		Scenes.Click("Mute Toggle");
		Assert.Equal(0, PlayerPrefs.GetInt("MuteSetting"));
		Assert.Equal(0.6f, AudioListener.volume, 3);
		// Saved and started again, the remapped index stays.
		Scenes.Click("Apply Button");
		Start("Main Menu");
		Assert.Equal(4, Scenes.Find("Resolution Dropdown").GetComponent<Dropdown>().value);
		Assert.Equal(1440, Screen.width);
		Assert.Empty(Errors);
	}

	// The kept music plays w1L1 in W1L1, is silent in the Main Menu and stops in a scene it
	// doesn't know; ContinousPlay restarts its stopped sound.
	[Fact]
	public void MusicFollowsTheSceneAndContinousPlayRestarts()
	{
		Start("Main Menu");
		Host.Run(0.1f);
		Assert.Equal(0, Music.volume);
		Assert.Equal("titleScreen", Music.clip.name);
		SceneManager.LoadScene("W1L1");
		Host.Run(0.1f);
		Assert.Equal("w1L1", Music.clip.name);
		Assert.True(Music.isPlaying);
		Assert.Equal(1, Music.volume);

		AudioSource sound = Scenes.Make("Loop", null, typeof(AudioSource), typeof(ContinousPlay)).GetComponent<AudioSource>();
		sound.clip = new AudioClip { length = 0.5f };
		Host.Frame();
		Host.Run(0.6f);
		Assert.True(sound.isPlaying);

		// Back at the title the kept object is reused: a second copy would register itself with
		// the settings screen.
		MusicControl kept = Music.GetComponent<MusicControl>();
		SceneManager.LoadScene("Main Menu");
		Host.Run(0.1f);
		Assert.Same(kept, Scenes.Find("Setting Screen").GetComponent<SettingsScreenScript>().music);
		Assert.Equal(0, Music.volume);

		SceneManager.LoadScene("Nowhere");
		Host.Run(0.1f);
		Assert.False(Music.isPlaying);
		Assert.Empty(Errors);
	}
}
