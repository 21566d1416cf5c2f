using Stubs;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class IntroTests : GameTest
{
	// The intro fades in and out, shows "Text" and ends in the Main Menu at 120 fps.
	[Fact]
	public void IntroFadesAndLoadsTheMainMenu()
	{
		Start("Intro");
		Assert.Equal(120, Application.targetFrameRate);
		Assert.True(GameObject.Find("Intro Audio").GetComponent<AudioSource>().isPlaying);
		Host.Run(4);
		Assert.Equal("Intro", SceneManager.GetActiveScene().name);
		Assert.True(GameObject.Find("Fade Away").GetComponent<Image>().color.a <= 0);
		Text text = GameObject.Find("Text").GetComponent<Text>();
		Assert.False(text.enabled);
		Host.Run(7);
		Assert.Equal("Main Menu", SceneManager.GetActiveScene().name);
		Assert.True(text.enabled);
		Assert.Empty(Errors);
	}
}
