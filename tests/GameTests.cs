/*
 * Plays Test01 in mode 2, white against Kuromaru, and reads the text board after each step: the
 * start hints and saved boxes, legal and illegal taps, flips along lines, passing, turn order with
 * more players, and the delayed result. Board rows run y = 7 down to 0, so cell (x, y) is entry x
 * of row 7 - y.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void StartRaisesHintsOnWhitesLegalSquaresAndRestoresTheSavedBoxesAndPicture()
	{
		// BordBoxSet0 and BordBoxSet63 hide boxes 1 and 64, which are squares (0,7) and (7,0), the
		// blank corners. With ClearStage 4 the picture is TestOver5.
		Play.Load("Test01", ("GameMode", 2), ("ClearStage", 4), ("BordBoxSet0", 1), ("BordBoxSet63", 1));

		Assert.Equal(Play.Rows(
			"  . . . . . . .",
			". . . . . . . .",
			". . . . * . . .",
			". . . W K * . .",
			". . * K W . . .",
			". . . * . . . .",
			". . . . . . . .",
			". . . . . . .  "), Play.Board);
		Assert.Equal("TestOver5", Program.Picture());
	}

	[Fact]
	public void LegalSquarePlacesAndFlipsThenKuromaruRepliesWhileAnIllegalOneChangesNothing()
	{
		Play.Load("Test01", ("GameMode", 2));
		string start = Play.Board;
		// (0,0) outflanks nothing, so even after two seconds the board is unchanged.
		Play.Do("cell 0 0", "wait 2");
		Assert.Equal(start, Play.Board);

		// (2,3) encloses the K at (3,3): white goes from 2 to 4 pieces and Kuromaru from 2 to 1.
		Play.Do("cell 2 3");
		Assert.Equal(Play.Rows(
			". . . . . . . .",
			". . . . . . . .",
			". . . . . . . .",
			". . . W K . . .",
			". . W W W . . .",
			". . . . . . . .",
			". . . . . . . .",
			". . . . . . . ."), Play.Pieces);
		Assert.Equal(("4", "1"), (Play.Text("MaruW"), Play.Text("MaruK")));

		// Kuromaru's reply lands at (2,2), leaving 3 pieces each, and the turn board shows white
		// again.
		Play.Do("wait 2.5");
		Assert.Equal(Play.Rows(
			". . . . . . . .",
			". . . . . . . .",
			". . . . * . . .",
			". . . W K * . .",
			". . W K W . . .",
			". . K * . . . .",
			". . * . . . . .",
			". . . . . . . ."), Play.Board);
		Assert.Equal(("3", "3"), (Play.Text("MaruW"), Play.Text("MaruK")));
		Assert.Equal("W", Program.Turn());
	}

	[Fact]
	public void WhiteFlipsEveryOutflankedLineAndNoneBeyondAnEmptySquare()
	{
		Play.Load("Test01", ("GameMode", 2));
		Play.Fill(
			".....W..",
			"...W.K.W",
			"....KKK.",
			"......KW",
			".....KK.",
			"...W.K.W",
			".K...W..",
			"........");
		string before = Play.Pieces;
		// The tap at (0,0) leaves the filled pieces as they were. The tap at (5,4) turns every K
		// white except the one at (1,1).
		Play.Do("cell 0 0");
		Assert.Equal(before, Play.Pieces);

		Play.Do("cell 5 4");
		Assert.Equal(Play.Rows(
			". . . . . W . .",
			". . . W . W . W",
			". . . . W W W .",
			". . . W W W W W",
			". . . W W W W .",
			". . . W . W . W",
			". K . . . W . .",
			". . . . . . . ."), Play.Pieces);
	}

	[Fact]
	public void WhiteWithNoLegalMovePassesAndKuromaruGoesOn()
	{
		Play.Load("Test01", ("GameMode", 2));
		Play.Fill(
			".......W",
			"........",
			"...K....",
			"........",
			"KW...K..",
			"........",
			"........",
			"........");
		StringWriter log = new StringWriter();
		TextWriter stderr = Console.Error;
		// Standard error is redirected to read the log. The finally block restores it so a failing
		// step cannot leave later tests writing into this buffer.
		Console.SetError(log);
		try { Play.Do("cell 6 0", "wait 3"); }
		finally { Console.SetError(stderr); }

		// Only the W at (7,7) stays in row y = 7, and row y = 3 holds K from x 0 to 5. So Kuromaru
		// went on moving after white's tap passed.
		Assert.Equal(". . . . . . . W", Play.Board.Split('\n')[0]);
		Assert.Equal("K K K K K K . .", Play.Board.Split('\n')[4]);
		Assert.Contains("[audio] SE_PATH", log.ToString());
	}

	[Theory]
	[InlineData(3, "WKTW")]
	[InlineData(4, "WKTNW")]
	public void ComputersTakeTheirTurnsInOrderAfterWhite(int mode, string turns)
	{
		Play.Load("Test01", ("GameMode", mode));
		// With spaces and newlines removed, index i is cell (i % 8, 7 - i / 8). For example, index
		// 19 is (3,5).
		int hint = Play.Board.Replace(" ", "").Replace("\n", "").IndexOf('*');
		Play.Do($"cell {hint % 8} {7 - hint / 8}", "wait 0.5");

		// The turn is read 0.5 s after white's move and then once a second. In mode 3 that gives
		// W, K, T, then W again.
		string seen = Program.Turn();
		for (int i = 1; i < turns.Length; i++)
		{
			Play.Do("wait 1");
			seen += Program.Turn();
		}
		Assert.Equal(turns, seen);
	}

	[Theory]
	[InlineData("WWKWWWKK/WWKWWWWW/WWWWWKKK/WWK..WKK/KKK..KWK/WKKWWWWK/KKKKKKKK/KKKW.KWK", "cell 4 0", "ButtonDraw")]
	[InlineData("KWKWWWKK/WWKWWWWW/WWWWWKKK/WWK..WKK/KKK..KWK/WKKWWWWK/KKKKKKKK/KKKW.KWK", "cell 4 0", "ButtonLose")]
	[InlineData("......../......../......../..K...../.....K..", "wait 0.04", "ButtonLose")]
	// Neither side can move after white's (2,7): white taps to pass and Kuromaru passes too.
	[InlineData("WK....../......../.....W../......../......../..W...../......../.......K", "cell 2 7/wait 2.5/cell 0 0/wait 1", "ButtonWin")]
	public void GameOverShowsTheResultByTheCountsThreeSecondsAfterTheEnd(string fill, string lastMoves, string result)
	{
		Play.Load("Test01", ("GameMode", 2));
		// The first two fills differ only at (0,7), giving a draw or a loss. The third has K
		// pieces alone, so the game ends within the two frames of wait 0.04.
		Play.Fill(fill.Split('/'));
		// At 2.9 s after the last move the result is not shown yet; 0.2 s later it is, alone among
		// the three result buttons.
		Play.Do(lastMoves.Split('/').Append("wait 2.9").ToArray());
		Assert.False(Play.Shows(result));

		Play.Do("wait 0.2");
		Assert.True(Play.Shows(result));
		Assert.Single(Host.Drawn, d => d.style is "ButtonWin" or "ButtonDraw" or "ButtonLose");
		Play.Do("wait 3");
		Assert.True(Play.Shows("ButtonNextB"));
	}
}
