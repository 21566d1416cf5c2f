using System.IO;
using Stubs;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelSelectTests : GameTest
{
	// The title scene with this progress in savedata.sav.
	void StartWith(int levels, int companion = 0, int reset = 0)
	{
		Start("Main Menu", () => File.WriteAllText(Path.Combine(data, "savedata.sav"),
			"{\"levelUnlock\":" + levels + ",\"levelUnlockCompanion\":" + companion + ",\"levelUnlockReset\":" + reset + "}"));
	}

	static bool Open(string level) { return Scenes.Find(level).GetComponent<Button>().interactable; }

	static LevelSelectMenu Menu { get { return GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>(); } }

	// Start opens the level select; world 2 opens up to one past the progress; a level loads.
	[Fact]
	public void StartOpensTheLevelSelectAndALevelLoads()
	{
		StartWith(12);
		Assert.Null(GameObject.Find("Level Select Canvas"));
		Scenes.Click("Start Button");
		Host.Run(2);
		Assert.Equal(0, Scenes.Find("Title Screen").transform.localScale.y);
		Assert.True(Scenes.Click("World 2 Button"));
		Assert.Equal(2, Menu.world);
		Assert.True(Open("Level 3"));
		Assert.False(Open("Level 4"));
		Assert.True(Scenes.Click("Level 3"));
		Host.Frame();
		Assert.Equal("W2L3", SceneManager.GetActiveScene().name);
		Assert.Empty(Errors);
	}

	// The companion pack shows world 10 in the pack colour; leaving it brings the default pack back
	// for the next visit; a reset-pack level maps to its reversed LP2 scene.
	[Fact]
	public void PacksSwitchColoursAndComeBackToTheDefaultPack()
	{
		StartWith(90, 3, 2);
		Scenes.Click("Start Button");
		Host.Run(2);
		Assert.True(Scenes.Click("Level Pack 1 Button"));
		Host.Run(6);
		Assert.Equal(1, Menu.pack);
		Assert.Equal(10, Menu.world);
		UIColors colors = GameObject.Find("Level Select Canvas").GetComponent<UIColors>();
		Color shown = Scenes.Find("Companion Level 1").GetComponent<Image>().color;
		Assert.True(Mathf.Abs(shown.r - colors.packColor1.r) + Mathf.Abs(shown.b - colors.packColor1.b) < 0.02f, shown.ToString());
		Assert.True(Open("Companion Level 4"));
		Assert.False(Open("Companion Level 5"));
		Assert.Null(Scenes.Find("Level 1"));

		Host.Press("Escape");
		Host.Frame();
		Host.Release("Escape");
		Host.Run(6);
		Assert.Null(GameObject.Find("Level Select Canvas"));
		Assert.Equal(1, Scenes.Find("Title Screen").transform.localScale.y);
		Scenes.Click("Start Button");
		Host.Run(2);
		Assert.Equal(0, Menu.pack);
		Assert.NotNull(Scenes.Find("World 1 Button"));
		Assert.True(Open("Level 1"));
		Assert.Null(Scenes.Find("Companion Level 1"));

		Assert.True(Scenes.Click("Level Pack 2 Button"));
		Host.Run(6);
		Assert.Equal(40, Menu.world);
		Assert.False(Open("Reset Level 4"));
		Assert.True(Scenes.Click("Reset Level 3"));
		Host.Frame();
		Assert.Equal("LP2L8", SceneManager.GetActiveScene().name);
		Assert.Empty(Errors);
	}
}
