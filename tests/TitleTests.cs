/*
 * Checks the Config title scene. Each menu button saves its GameMode, shows the loading picture
 * and opens Test01 with two pieces per playing colour. Gallay appears only with AllClearCheck or a
 * cleared stage.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests
{
	[Theory]
	[InlineData("Menu2", 2, "WK")]
	[InlineData("Menu3", 3, "WKT")]
	[InlineData("Menu4", 4, "WKTN")]
	public void MenuStartsAGameOfItsMode(string menu, int mode, string colours)
	{
		Play.Load("Config");
		Play.Do("press " + menu);
		Assert.Equal(mode, PlayerPrefs.GetInt("GameMode"));
		Assert.True(Play.Shows("NawLoading"));

		// The scene is still Config at 0.9 s and has become Test01 by 1.1 s.
		Play.Do("wait 0.9");
		Assert.Equal("Config", Host.Scene);
		Play.Do("wait 0.2");
		Assert.Equal("Test01", Host.Scene);
		foreach (char colour in "WKTN")
			Assert.Equal(colours.Contains(colour) ? 2 : 0, Play.Board.Count(c => c == colour));
	}

	[Fact]
	public void GallayShowsOnceAStageIsClearedAndOpensTheGallery()
	{
		Play.Load("Config");
		// With no progress saved, Gallay is not drawn.
		Assert.False(Play.Shows("Gallay"));
		Play.Load("Config", ("AllClearCheck", 1));
		Assert.True(Play.Shows("Gallay"));

		Play.Load("Config", ("ClearStage", 1));
		Play.Do("press Gallay", "wait 1.1");
		Assert.Equal("Gallery", Host.Scene);
		Assert.True(Play.Shows("TestOver1"));
	}
}
