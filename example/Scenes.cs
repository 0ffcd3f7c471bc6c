// The game's three scenes, as a Unity scene file would hold them: the objects, their scripts and the
// values a designer sets in the inspector, with blank placeholder textures and clips.
using UnityEngine;

/// <summary>
/// Each builder runs inside Host.Load, which holds back every script's Awake until the builder
/// returns, so fields set after AddComponent are already in place when the scripts wake.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// These names are the keys that Host.Load looks up, including a name passed to
		// Application.LoadLevel. A name not registered here throws from the dictionary.
		Host.Register("Config", Config);
		Host.Register("Test01", Test01);
		Host.Register("Gallery", Gallery);
	}

	static void Config()
	{
		new GameObject("Main Camera").AddComponent<Camera>();
		Config title = new GameObject("Config").AddComponent<Config>();
		title.backgroundImageSky = Blank("Sky");
		title.backgroundImageTown = Blank("Town");
		title.backgroundImageMain = Blank("Main");
		title.NawLoadingImage = Blank("NawLoading");
		title.WanpopoRotframes = new[] { Blank("WanpopoRot") };
	}

	// Board square x, y is box N = (7 - y) * 8 + x + 1, at (x + 0.5, 0, y + 0.5).
	static void Test01()
	{
		GameObject camera = new GameObject("Main Camera");
		// At height 10 over (4, 4), the centre of the board's 0 to 8 span, the camera's screen
		// centre falls on the middle of the board.
		camera.transform.position = new Vector3(4, 10, 4);
		camera.AddComponent<Camera>();
		InputControl input = camera.AddComponent<InputControl>();
		GameObject cursor = WithRenderer("Cursor", new Vector3(0.5f, 0.6f, 0.5f));
		GameObject controller = new GameObject("GameController");
		controller.AddComponent<AudioSource>();
		MainControl main = controller.AddComponent<MainControl>();
		MainGameGUI gui = controller.AddComponent<MainGameGUI>();
		input.CursorGameObject = cursor;
		input.GameControllerObj = controller;

		main.SE1 = new AudioClip { name = "SE1" };
		main.SE_PATH = new AudioClip { name = "SE_PATH" };
		// A prefab stays out of Host.Objects and its scripts do not wake. Only its clones, such as
		// "Piece(Clone)", are found, updated and woken.
		main.ExplodeObj = Host.Prefab("Explode");
		main.ExplodeObj.AddComponent<Renderer>();
		main.ExplodeObj.AddComponent<ExploadAnim>();
		main.piecePrefab = Host.Prefab("Piece");
		main.piecePrefab.AddComponent<Renderer>();
		main.CorsorObj = cursor;
		main.CameraObj = camera;
		main.GameOverImageIta = WithRenderer("GameOverImageIta", new Vector3(4, -1, 4));
		main.GameOverImageIta.AddComponent<SetImage>();

		gui.PlayerItaObjW = WithRenderer("PlayerItaW", new Vector3(0, 1, 9));
		gui.PlayerItaObjK = WithRenderer("PlayerItaK", new Vector3(2, 1, 9));
		gui.PlayerItaObjT = WithRenderer("PlayerItaT", new Vector3(4, 1, 9));
		gui.PlayerItaObjN = WithRenderer("PlayerItaN", new Vector3(6, 1, 9));
		gui.GameOverObj = WithRenderer("GameOver", new Vector3(4, 2, -10));
		gui.CursorObj = cursor;
		gui.CameraObj = camera;
		gui.backgroundImageSky = Blank("Sky");
		gui.backgroundImageTown = Blank("Town");
		gui.KumoTex = Blank("Kumo");
		gui.CheckTex = Blank("Check");

		for (int n = 1; n <= 64; n++)
		{
			// Box n sits in column (n - 1) % 8 and row 7 - (n - 1) / 8. So box 1 is at (0.5, 0,
			// 7.5), far left of row 7, and box 64 is at (7.5, 0, 0.5).
			Vector3 square = new Vector3((n - 1) % 8 + 0.5f, 0, 7 - (n - 1) / 8 + 0.5f);
			GameObject box = WithRenderer("BordBoxPref" + n, square);
			// Physics.Raycast tests only objects whose layer bit is in its mask, so a mask must
			// include 1 << 10 = 1024 to hit these boxes.
			box.layer = 10;
			// With the default localScale of 1, the collider is a unit cube centred on the square,
			// with y from -0.5 to 0.5.
			box.AddComponent<BoxCollider>();
			// A hint box starts level with the board, and Program.Board counts it as raised once
			// its y reaches 1.
			WithRenderer("HintBoxPref" + n, square);
		}
	}

	static void Gallery()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(0, 10, 0);
		camera.AddComponent<Camera>();
		camera.AddComponent<CamZoom>();
		GameObject gallery = new GameObject("Gallery");
		gallery.AddComponent<Gallery>();
		gallery.AddComponent<Swipe>();
	}

	static GameObject WithRenderer(string name, Vector3 position)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.position = position;
		gameObject.AddComponent<Renderer>();
		return gameObject;
	}

	static Texture2D Blank(string name) => new Texture2D(1, 1) { name = name };
}
