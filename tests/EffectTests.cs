/*
 * Checks two effects away from the board rules: the explosion copy steps its texture offset
 * through a sheet and then removes itself, and the Gallery scene fits the camera's field of view
 * to the screen size. Host, PlayerPrefs and Screen are static and shared by every test, so the
 * assembly attribute turns off parallel test runs.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EffectTests
{
	[Fact]
	public void ExplosionStepsThroughTheSheetAndRemovesItself()
	{
		Play.Load("Test01", ("GameMode", 2));
		GameObject prefab = GameObject.Find("GameController").GetComponent<MainControl>().ExplodeObj;
		// The prefab lives outside the scene, so a copy is made; only the copy gets frames and
		// receives ExplodeAnim.
		GameObject blast = (GameObject)Object.Instantiate(prefab, new Vector3(1, 1, 1), Quaternion.identity);
		blast.SendMessage("ExplodeAnim");
		List<Vector2> frames = new List<Vector2>();
		// The loop stops after 100 frames or once blast tests false, and it records an offset only
		// when it changes, so each sheet cell is listed once.
		for (int i = 0; i < 100 && blast; i++)
		{
			Vector2 offset = blast.renderer.material.GetTextureOffset("_MainTex");
			if (frames.Count == 0 || frames[^1] != offset) frames.Add(offset);
			Host.Frame();
		}

		// Five columns, with x stepping by 0.2, in the top row (y 0.5) and then the bottom row (y
		// 0). This matches the 0.2 by 0.5 tile scale.
		Assert.Equal(new[] { new Vector2(0, 0.5f), new Vector2(0.2f, 0.5f), new Vector2(0.4f, 0.5f), new Vector2(0.6f, 0.5f),
			new Vector2(0.8f, 0.5f), new Vector2(0, 0), new Vector2(0.2f, 0), new Vector2(0.4f, 0), new Vector2(0.6f, 0), new Vector2(0.8f, 0) }, frames);
		Assert.Equal(new Vector2(0.2f, 0.5f), blast.renderer.material.GetTextureScale("_MainTex"));
		Assert.Null(GameObject.Find("Explode(Clone)"));
	}

	[Theory]
	[InlineData(720, 1280, 77f)]
	[InlineData(768, 1024, 67.5f)]
	public void CamZoomFitsTheFieldOfViewToTheScreen(int width, int height, float fieldOfView)
	{
		// The size is set before the load so the scene starts on it. It is restored at once
		// because later tests assume 720x1280.
		Host.SetScreen(width, height);
		Play.Load("Gallery");
		Host.SetScreen(720, 1280);

		Assert.Equal(fieldOfView, Camera.main.fieldOfView);
	}
}
