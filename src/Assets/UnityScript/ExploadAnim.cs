/*
 * Plays a ten-frame explosion flipbook from a sprite sheet of 5 columns and 2 rows, then destroys
 * its own game object. The ExplodeAnim coroutine writes the shared size and offset fields. After
 * each write it sends the RendTex message, and RendTex copies those fields onto the renderer's
 * main texture. It then waits framesPerSecond seconds before the next cell. The cells run left to
 * right along the top row, then along the bottom row.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityScript.Lang;

[System.Serializable]
public class ExploadAnim : MonoBehaviour
{
	
	private float uvAnimationTileX = 5f; //Here you can place the number of columns of your sheet.
	private float uvAnimationTileY = 2f; //Here you can place the number of rows of your sheet.
	/// <summary>
	/// This value is the wait in seconds between frames, not a rate, so 0.075 gives about 13 frames
	/// per second.
	/// </summary>
	private float framesPerSecond = 0.075f;
	
	private Vector2 offset;
	private Vector2 size;
	
	public ExploadAnim() {
	}
    public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
	}
	
	public virtual IEnumerator ExplodeAnim ()
	{
		// Each cell covers 1/5 by 1/2 of the texture, which is a UV scale of (0.2, 0.5).
		size = new Vector2 (1/uvAnimationTileX,1/uvAnimationTileY);
		// UV origin is bottom-left, so the top row starts at y = 1 - 1/2 = 0.5, and the first
		// cell's offset is (0, 0.5).
		offset = new Vector2 (0/uvAnimationTileX,  1-(1/uvAnimationTileY));SendMessage("RendTex", SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds (framesPerSecond);
		offset = new Vector2 (1/uvAnimationTileX,  1-(1/uvAnimationTileY));SendMessage("RendTex", SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds (framesPerSecond);
		offset = new Vector2 (2/uvAnimationTileX,  1-(1/uvAnimationTileY));SendMessage("RendTex", SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds (framesPerSecond);
		offset = new Vector2 (3/uvAnimationTileX,  1-(1/uvAnimationTileY));SendMessage("RendTex", SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds (framesPerSecond);
		offset = new Vector2 (4/uvAnimationTileX,  1-(1/uvAnimationTileY));SendMessage("RendTex", SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds (framesPerSecond);
		// The bottom row has y = 1 - 2/2 = 0, and x steps through 0, 0.2, ... 0.8 again.
		offset = new Vector2 (0/uvAnimationTileX,  1-(2/uvAnimationTileY));SendMessage("RendTex", SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds (framesPerSecond);
		offset = new Vector2 (1/uvAnimationTileX,  1-(2/uvAnimationTileY));SendMessage("RendTex", SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds (framesPerSecond);
		offset = new Vector2 (2/uvAnimationTileX,  1-(2/uvAnimationTileY));SendMessage("RendTex", SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds (framesPerSecond);
		offset = new Vector2 (3/uvAnimationTileX,  1-(2/uvAnimationTileY));SendMessage("RendTex", SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds (framesPerSecond);
		offset = new Vector2 (4/uvAnimationTileX,  1-(2/uvAnimationTileY));SendMessage("RendTex", SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds (framesPerSecond);
		
		// The object is destroyed only after the tenth frame's wait.
		Destroy(gameObject);
	}
	public virtual void RendTex()
	{
		// SendMessage also reaches this component, so this runs once per frame with the offset
		// just set.
		renderer.material.SetTextureOffset ("_MainTex", offset);
		renderer.material.SetTextureScale ("_MainTex", size);
	}
}
