using System.Linq;
using UnityEngine;
using Xunit;

public class OptionsTests
{
	[Fact]
	public void ResetClearsProgressButKeepsTheModeAndIAdCheck()
	{
		Play.Load("Test01", ("GameMode", 4), ("ClearStage", 3), ("BordBoxSet0", 1), ("iAdCheck", 720516806));
		Play.Do("press MaruPause", "press KeyBotton", "press ButtonReset", "wait 0.1");

		Assert.Equal(0, PlayerPrefs.GetInt("ClearStage"));
		Assert.Equal(720516806, PlayerPrefs.GetInt("iAdCheck"));
		Assert.Equal("TestOver1", GameObject.Find("GameOverImageIta").renderer.material.mainTexture.name);
		Assert.True(GameObject.Find("BordBoxPref1").renderer.enabled);
		foreach (char colour in "WKTN") Assert.Equal(2, Play.Board.Count(c => c == colour));
	}
}
