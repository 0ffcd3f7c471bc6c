using System.Linq;
using UnityEngine;

// Plays the game as the example does: its scenes, its typed commands, its board and the scene's scripts.
static class Play
{
	// Loads a scene after a saved game's preferences (English buttons unless they say otherwise).
	public static void Load(string scene, params (string key, int value)[] prefs)
	{
		// Clears the previous test's preferences; this works because tests never run in parallel.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetString("LanguageSet", "En");
		foreach ((string key, int value) in prefs) PlayerPrefs.SetInt(key, value);
		Scenes.Register();
		Host.Load(scene);
		// One frame runs the scene's start so the first GUI draw is recorded before any check.
		Host.Frame();
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands) Program.Run(command);
	}

	// Pieces played before the test's moves, rows y = 7 down to 0 ('W', 'K', else none), each placed in
	// reading order by the game's own putPiece, flips and all.
	public static void Fill(params string[] rows)
	{
		MainControl main = GameObject.Find("GameController").GetComponent<MainControl>();
		for (int row = 0; row < rows.Length; row++)
			for (int x = 0; x < 8; x++)
				if (rows[row][x] is 'W' or 'K') main.putPiece(new Vector2(x, 7 - row), rows[row][x] == 'W' ? 1 : 2);
	}

	/// <summary>
	/// Matches a GUI style or a drawn texture name, so pictures such as TestOver1 count.
	/// </summary>
	public static bool Shows(string style) => Host.Drawn.Any(d => d.style == style || d.texture == style);

	/// <summary>
	/// Single fails if the style is drawn zero times or more than once.
	/// </summary>
	public static string Text(string style) => Host.Drawn.Single(d => d.style == style).text;

	// The board as the example shows it, rows y = 7 down to 0.
	public static string Board => Rows(Program.Board());

	// The board without the hints.
	public static string Pieces => Board.Replace('*', '.');

	public static string Rows(params string[] rows) => string.Join("\n", rows);
}
