/*
 * Turns a left click, while input is enabled, into a grid move. A ray from the click hits only
 * layer 10 colliders within 100 units. On a hit, the clicked object is stored in static fields,
 * the cursor is moved over it at its own height, and the number in the object's name becomes board
 * coordinates that are sent to the controller's "PutCheck". A miss clears the selection.
 * TouchCheckSwitch turns click handling on and off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityScript.Lang;

[System.Serializable]
public class InputControl : MonoBehaviour
{
	public GameObject CursorGameObject;
	public GameObject GameControllerObj;
	
	[System.NonSerialized]
	static public GameObject selectedGameObject;

	[System.NonSerialized]
	static public int key_x;
    [System.NonSerialized]
	static public int key_y;
    [System.NonSerialized]
	static public Vector2 v;
	
	private bool TouchCheck =true;

	public InputControl() {
	}
	
    public virtual void Update ()
	
	{
		//마우스 버튼 클릭시
		if(Input.GetMouseButtonDown(0) && TouchCheck == true){
			
			Ray ray =new Ray(); //마우스 이벤트 저장객체
			RaycastHit hit =new RaycastHit();//탐색결과 저장 객체
			
			int layerMask = 1 << 10;
			
			 ray = Camera.main.ScreenPointToRay(Input.mousePosition);
          if(Physics.Raycast( ray, out hit,100,layerMask))//첫 번째, 충돌체에 레이저가 부딪혔는지 체크
          {
              selectedGameObject = hit.collider.gameObject;//클릭한 게임객체의 게임오브젝트 참조
			 
			 Cursor_Mov();
			 Obj_Name_Change();
			 GameControllerObj.SendMessage("PutCheck",v);
          }
          else
              selectedGameObject  = null;
		}
	}

	public virtual void Cursor_Mov ()
	{
		float tmp_x = selectedGameObject.transform.position.x;
		float tmp_y = CursorGameObject.transform.position.y;
		float tmp_z = selectedGameObject.transform.position.z;
		
		CursorGameObject.transform.position = new Vector3(tmp_x, tmp_y, tmp_z);
	}
	
	public virtual void Obj_Name_Change ()
	{	
		string objName= selectedGameObject.name;
		// The name must contain an "f" followed by the number, or reading index 1 fails.
		string[] SpitName=objName.Split("f"[0]);
		string tkey =SpitName[1];
		int tkey_int = UnityBuiltins.parseInt(tkey);

		// The board is 8 by 8 and numbered from 1. Dividing by 8.001 keeps multiples of 8 in the
		// lower row. For example, 8 gives row 0 and x 7, and 10 gives row 1 and x 1. The row is
		// then flipped, so 8 ends at y 7 and 64 at y 0.
		key_y =(int)Mathf.Floor((tkey_int)/8.001f);
		key_x =(tkey_int-1) - (key_y * 8);
		key_y = 7-key_y;
		
		v =new Vector2( key_x, key_y); 
	}

	/// <summary>
	/// This is a coroutine, so it runs only when started with StartCoroutine.
	/// </summary>
	public virtual IEnumerator computerMessage ()
	{
		yield return new WaitForSeconds (1);
		GameControllerObj.SendMessage("computer");
	}
	
	public virtual void TouchCheckSwitch(bool Switch )
	{
		if(Switch == true)TouchCheck = true;
		if(Switch == false)TouchCheck = false;
	}
}
