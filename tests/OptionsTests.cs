/*
 * Drives the pause menu that MaruPause opens: the hint and easy toggles, the view slider,
 * language, retry, reset and exit. After each, it checks the board, camera, scene and saved
 * preferences.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OptionsTests
{
	[Fact]
	public void HintToggleLowersAndRaisesTheHintsAndEasyChangesKuromarusReply()
	{
		Play.Load("Test01", ("GameMode", 2));
		Play.Do("press MaruPause", "press Hint");
		Assert.DoesNotContain('*', Play.Board);
		Play.Do("press Hint");
		// Turning hints back on raises the same four squares white has at the start.
		Assert.Equal(4, Play.Board.Count(c => c == '*'));

		// Cancel closes the menu before white's tap at (2,3); two seconds later Kuromaru has
		// replied.
		Play.Do("press Easy", "press Cancel", "cell 2 3", "wait 2");
		Assert.Equal(1, PlayerPrefs.GetInt("EasySaveData"));
		// The easy table rates (2,4) and (4,2) alike, above the (2,2) that Kuromaru's own table prefers.
		Assert.Contains(Play.Pieces, new[] { Play.Rows(
			". . . . . . . .",
			". . . . . . . .",
			". . . . . . . .",
			". . K K K . . .",
			". . W W W . . .",
			". . . . . . . .",
			". . . . . . . .",
			". . . . . . . ."), Play.Rows(
			". . . . . . . .",
			". . . . . . . .",
			". . . . . . . .",
			". . . W K . . .",
			". . W W K . . .",
			". . . . K . . .",
			". . . . . . . .",
			". . . . . . . .") });
	}

	[Fact]
	public void SliderAndCancelSetTheViewAndLanguageAndRetrySaveTheSettings()
	{
		Play.Load("Test01", ("GameMode", 2));
		// The click at (432, 680) lands on the slider. The field of view it gives, 85.75, goes
		// both to the camera and to ScreenSize.
		Play.Do("press MaruPause", "click 432 680", "press Cancel");
		Assert.Equal(85.75f, Camera.main.fieldOfView);
		Assert.Equal(85.75f, PlayerPrefs.GetFloat("ScreenSize"));

		Play.Do("press MaruPause", "press Japanese");
		// Japanese swaps the buttons to their Japanese styles and offers English as the way back.
		// Retry then saves LanguageSet Jp and returns to Config.
		Assert.All(new[] { "jp_Retry", "Hint_jp", "Easy_jp", "English" }, style => Assert.True(Play.Shows(style)));
		Play.Do("press jp_Retry");
		Assert.Equal("Jp", PlayerPrefs.GetString("LanguageSet"));
		Assert.Equal("Config", Host.Scene);
	}

	[Fact]
	public void ResetClearsProgressButKeepsTheModeAndIAdCheck()
	{
		// iAdCheck gets a distinct value so the test can see that reset keeps it while clearing
		// ClearStage and the hidden boxes.
		Play.Load("Test01", ("GameMode", 4), ("ClearStage", 3), ("BordBoxSet0", 1), ("iAdCheck", 720516806));
		Play.Do("press MaruPause", "press KeyBotton", "press ButtonReset", "wait 0.1");

		Assert.Equal(0, PlayerPrefs.GetInt("ClearStage"));
		Assert.Equal(720516806, PlayerPrefs.GetInt("iAdCheck"));
		Assert.Equal("TestOver1", Program.Picture());
		Assert.True(GameObject.Find("BordBoxPref1").renderer.enabled);
		// GameMode 4 survives the reset: two pieces of each of the four colours.
		foreach (char colour in "WKTN") Assert.Equal(2, Play.Board.Count(c => c == colour));
	}

	[Fact]
	public void ExitQuits()
	{
		Play.Load("Test01", ("GameMode", 2));
		Play.Do("press MaruPause", "press KeyBotton", "press Menu6");
		Assert.True(Host.QuitRequested);
	}
}
