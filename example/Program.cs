// The host's part: starts the title scene on a 720x1280 screen and plays typed commands, one a line,
// until the end of input or Application.Quit. The screen goes to standard output, the log to standard error.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host.SetScreen(720, 1280);
		Scenes.Register();
		Host.Load("Config");
		Host.Frame();
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
			Console.Write(Run(line));
	}

	// Runs one command (at least one frame) and returns what it prints.
	public static string Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : float.NaN).ToArray();
		switch (words.FirstOrDefault())
		{
			case "press" when words.Length == 2:
				GUI.Drawn button = Host.Drawn.LastOrDefault(d => d.kind == "Button" && d.style == words[1]);
				if (button == null)
				{
					Host.Frame();
					return "no button " + words[1] + " on screen\n";
				}
				Host.Click(button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2);
				return "";
			case "click" when numbers.Length == 2:
				Host.Click(numbers[0], numbers[1]);
				return "";
			case "cell" when numbers.Length == 2:
				Vector3 point = Camera.main.WorldToScreenPoint(new Vector3(numbers[0] + 0.5f, 0, numbers[1] + 0.5f));
				Host.Click(point.x, Screen.height - point.y);
				return "";
			case "drag" when numbers.Length == 4:
				Host.Drag(numbers[0], numbers[1], numbers[2], numbers[3]);
				return "";
			case "wait" when numbers.Length == 1:
				Host.Wait(numbers[0]);
				return "";
			case "show":
				Host.Frame();
				return Show();
			default:
				Host.Frame();
				return "commands: press STYLE | click X Y | cell X Y | drag X1 Y1 X2 Y2 | wait S | show\n";
		}
	}

	// The text screen: the GUI controls on screen, and in Test01 the board, the picture and whose turn it is.
	public static string Show()
	{
		StringBuilder screen = new StringBuilder();
		screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "== {0} at {1:0.00} s", Host.Scene, Time.time));
		foreach (GUI.Drawn d in Host.Drawn)
			screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0,-7} {1,-16} {2,-8} {3,-12} ({4:0}, {5:0}, {6:0}x{7:0})",
				d.kind, d.style ?? "-", d.text == null ? "-" : "\"" + d.text + "\"", d.texture ?? "-", d.rect.x, d.rect.y, d.rect.width, d.rect.height));
		if (Host.Scene != "Test01") return screen.ToString();
		string[] rows = Board();
		for (int y = 7; y >= 0; y--) screen.AppendLine(y + " |" + rows[7 - y] + "|");
		screen.AppendLine("   0 1 2 3 4 5 6 7");
		screen.AppendLine("picture: " + Picture());
		screen.AppendLine("turn: " + Turn());
		return screen.ToString();
	}

	// The texture on the image board.
	public static string Picture() => GameObject.Find("GameOverImageIta").renderer.material.mainTexture?.name;

	// Whose turn it is: the player board (W K T N) that is shown.
	public static string Turn() => string.Concat("WKTN".Where(c => GameObject.Find("PlayerIta" + c).renderer.enabled));

	// The board, rows y = 7 down to 0, cells apart by a space: W K T N a piece (by its turn about z: 180, 270,
	// 0, 90), * a raised hint box, . a board box, blank where the box is hidden.
	public static string[] Board()
	{
		char[,] cells = new char[8, 8];
		for (int n = 1; n <= 64; n++)
		{
			int x = (n - 1) % 8, y = 7 - (n - 1) / 8;
			cells[x, y] = GameObject.Find("HintBoxPref" + n).transform.position.y >= 1 ? '*'
				: GameObject.Find("BordBoxPref" + n).renderer.enabled ? '.' : ' ';
		}
		foreach (GameObject piece in Host.Objects.Where(o => o.name == "Piece(Clone)" && o.renderer.enabled))
		{
			Quaternion r = piece.transform.rotation;
			int turn = (int)Math.Round(2 * Math.Atan2(r.z, r.w) * 180 / Math.PI + 360) % 360;
			cells[(int)piece.transform.position.x, (int)piece.transform.position.z] = "TNWK"[turn / 90 % 4];
		}
		return Enumerable.Range(0, 8).Select(row => string.Join(" ", Enumerable.Range(0, 8).Select(x => cells[x, 7 - row]))).ToArray();
	}
}
