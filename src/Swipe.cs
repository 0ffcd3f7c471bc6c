/*
 * Detects horizontal mouse swipes by projecting the press and release points onto a ground plane
 * through the main camera and comparing their world x positions. While the button is held, it
 * sends SwipeAnim with the screen x drag every frame, and on release it sends SwipeAnimUP.
 * Swipe_Anime_Check_Input switches all of this on or off.
 */
using System;
using UnityEngine;

[Serializable]
public class Swipe : MonoBehaviour
{
	private float SwipeDistance;

	private Plane plane;

	private bool TouchCheck;

	private Vector3 StartXpos;

	private Vector3 EndXpos;

	private float DistanceValue;

	private bool Drakking;

	private Vector3 Drakking_Offset;

	private bool Swipe_Anime_Check;

	public Swipe()
	{
		SwipeDistance = 3f;
		plane = new Plane(Vector3.up, Vector3.zero);
		TouchCheck = true;
		Swipe_Anime_Check = true;
	}

	public void Awake()
	{
	}

	public void Start()
	{
	}

	public void Update()
	{
		if (Swipe_Anime_Check)
		{
			if (Input.GetMouseButtonDown(0) && TouchCheck)
			{
				StartXpos = SwipeCheck_TakeORG(Input.mousePosition);
				Drakking = true;
				Drakking_Offset = Input.mousePosition;
			}
			if (Input.GetMouseButtonUp(0) && TouchCheck)
			{
				EndXpos = SwipeCheck_TakeORG(Input.mousePosition);
				// Start minus end, so start x 5 and end x 1 give 4, which is above 3, so the right
				// event fires; values within plus or minus 3 fire neither.
				DistanceValue = StartXpos.x - EndXpos.x;
				Debug.Log("Start (" + StartXpos.x + ")   End (" + EndXpos.x + ")   Dis---> " + DistanceValue);
				if (DistanceValue > SwipeDistance)
				{
					Swipe_Right_Event();
				}
				if (DistanceValue < SwipeDistance * -1f)
				{
					Swipe_Left_Event();
				}
				Drakking = false;
				SendMessage("SwipeAnimUP", SendMessageOptions.DontRequireReceiver);
			}
			if (Drakking)
			{
				Debug.Log((Vector2)(Input.mousePosition - Drakking_Offset));
				// This drag is in screen pixels from the press point, while the swipe threshold is
				// in world units.
				Vector3 dragMove = Input.mousePosition - Drakking_Offset;
				SendMessage("SwipeAnim", dragMove.x, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public Vector3 SwipeCheck_TakeORG(Vector2 M_Pos)
	{
		Ray ray = Camera.main.ScreenPointToRay(M_Pos);
		float distance = 100f;
		Vector3 result;
		// A ray that is parallel to the plane or points away from it gives Vector3.zero instead.
		if (plane.Raycast(ray, out distance))
		{
			result = ray.GetPoint(distance);
		}
		else
		{
			result = Vector3.zero;
		}
		return result;
	}

	public void Swipe_Left_Event()
	{
	}

	public void Swipe_Right_Event()
	{
	}

	public void Swipe_Anime_Check_Input(bool Tmp)
	{
		if (Tmp)
		{
			Swipe_Anime_Check = true;
		}
		if (!Tmp)
		{
			Swipe_Anime_Check = false;
		}
	}

	public void Main()
	{
	}
}
