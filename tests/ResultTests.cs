/*
 * Wins a two-player game and checks the result step. The boxes under white's pieces are hidden and
 * saved as BordBoxSet 1, and a win that hides every box completes the stage.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ResultTests
{
	// Boxes under white's pieces after the win: squares (5,5), (3,4), (4,4), (3,3), (4,3), (2,2).
	static readonly int[] WhiteBoxes = { 21, 27, 28, 35, 36, 42 };

	// White takes Kuromaru's last pieces, wins, and goes on to the result.
	static void WinAndGoOn(params (string, int)[] prefs)
	{
		Play.Load("Test01", prefs.Append(("GameMode", 2)).ToArray());
		// The fill puts one W at (5,5). The tap at (2,2) then takes Kuromaru's last pieces.
		Play.Fill("........", "........", ".....W..");
		Play.Do("cell 2 2", "wait 7");
		Assert.True(Play.Shows("ButtonWin"));
		Play.Do("press ButtonNextB", "wait 8");
	}

	/// <summary>
	/// Returns each index i whose BordBoxSet key holds the value. Index i is box BordBoxPref i+1.
	/// </summary>
	static int[] Saved(int value) => Enumerable.Range(0, 64).Where(i => PlayerPrefs.GetInt("BordBoxSet" + i) == value).ToArray();

	[Fact]
	public void WinHidesAndSavesTheBoxesUnderWhitesPieces()
	{
		WinAndGoOn();

		Assert.Equal(WhiteBoxes, Saved(1));
		Assert.Equal(WhiteBoxes, Enumerable.Range(0, 64).Where(i => !GameObject.Find("BordBoxPref" + (i + 1)).renderer.enabled));
		Assert.DoesNotContain('W', Play.Board);
		Assert.False(Play.Shows("ButtonComplete"));
	}

	[Fact]
	public void WinThatHidesTheLastBoxesCompletesTheStage()
	{
		// The other 58 boxes are preset as hidden, so this win hides the last six.
		WinAndGoOn(Enumerable.Range(0, 64).Except(WhiteBoxes).Select(i => ("BordBoxSet" + i, 1)).ToArray());

		Assert.True(Play.Shows("ButtonComplete"));
		Assert.Equal(1, PlayerPrefs.GetInt("ClearStage"));
		// Completion sets all 64 box keys back to 0 and ClearStage to 1.
		Assert.Equal(64, Saved(0).Length);
		Play.Do("press ButtonNextB");
		Assert.Equal("Config", Host.Scene);
	}
}
