/*
 * Sets the main camera's field of view once at start: 77 when width divided by height is between
 * 0.5 and 0.6, otherwise 67.5.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class CamZoom : MonoBehaviour
{
    public CamZoom() {}
    public virtual void Start ()
	{
		int a = Screen.width;
		int b = Screen.height;
		
		float c = UnityBuiltins.parseFloat(a)/ UnityBuiltins.parseFloat(b);
		Debug.Log(c);
		
		if(c >0.5f && c<0.6f)Camera.main.fieldOfView = 77;
		else Camera.main.fieldOfView = 67.5f;
	}
    public virtual void Update() {}
}
