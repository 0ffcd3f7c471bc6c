using System.Linq;
using UnityEngine;

// Plays the game as the example does: its scenes, its typed commands and its board.
static class Play
{
	// Loads a scene after a saved game's preferences (English buttons unless they say otherwise).
	public static void Load(string scene, params (string key, int value)[] prefs)
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetString("LanguageSet", "En");
		foreach ((string key, int value) in prefs) PlayerPrefs.SetInt(key, value);
		Scenes.Register();
		Host.Load(scene);
		Host.Frame();
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands) Program.Run(command);
	}

	public static bool Shows(string style) => Host.Drawn.Any(d => d.style == style || d.texture == style);

	public static string Text(string style) => Host.Drawn.Single(d => d.style == style).text;

	// Rows y = 7 down to 0.
	public static string Board => string.Join("\n", Program.Board());
}
