/*
 * Draws a portrait title screen with Unity's immediate-mode GUI and turns button presses into
 * saved settings and scene loads. Awake and Start read screen size and PlayerPrefs values once;
 * OnGUI then lays out every frame from those cached values. Each menu press writes a game mode or
 * clears prefs, then starts NextStage, which shows a loading overlay for one second before loading
 * the chosen scene.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
[System.Serializable]
public class Config : MonoBehaviour {


	public GUISkin customSkin;

	public Texture backgroundImage;
	public Texture backgroundImageSky;
	public Texture backgroundImageTown;
	public Texture backgroundImageMain;
	private Texture backgroundImageTitle;
	


	private Texture YouTex;

	
	private float configYpos = 0;
	private float groupA;
	private float groupB=-5000;
	private float groupC=-5000;

	private int sw, sh;
	private int TitleSize;

	public float Menu1_Y = 0.4501f;



	public float Menu2_Y = 0.1957f;
	public float Menu3_Y = 0.158f;
	public float Menu4_Y = 0.1491f;
	public float Menu7_x = 1.075f;
	public float Menu7_Y =0.5f;

	
	public  float 	vsMenu = 0.25f;




	public Texture NawLoadingImage;	
	/// <summary>
	/// The loading overlay is drawn only while this is exactly 0; NextStage sets it to 0.
	/// </summary>
	private int NawLoadingYpos = -5000;
	private int ExitYpos = -5000;
	private int MainYpos;


	private int ClearStage;
	private int AllClearCheck;
	private int iPhone5Check;
	private string LanguageSet = "En";

	public Texture2D[] WanpopoRotframes;
	private float WanpopoRotframesPerSecond = 10.0f;	


	private int FirstCheck;

	/// <summary>
	/// Caches the screen size once, so later resolution changes are not picked up. TitleSize is 80%
	/// of the width, e.g. 640 wide gives 512.
	/// </summary>
	public void Awake () {
	


		sw = Screen.width;
		sh = Screen.height;
		TitleSize = (int)(sw * 0.8f);


		ClearStage = PlayerPrefs.GetInt("ClearStage");
		if (ClearStage == null) ClearStage = 0;

		AllClearCheck = PlayerPrefs.GetInt("AllClearCheck");


		if(sw == 0) sw = 1;
		// Height-to-width ratio times 100 in integer math, e.g. 1136x640 gives 177. Only ratios
		// strictly between 170 and 180 get extra spacing of 5% of the height; all others keep 0.
		int pp = (sh *100 ) / (sw);
		Debug.Log("sh" + sh + "   sw" + sw + "    Tmp" +  pp + "-----" +  (sh *100 ) / (sw * 100));
		if(pp >170 && pp <180 )iPhone5Check = (int)(sh*0.05f);




	}
	

	public void Start () {


		if(Application.systemLanguage.ToString () == "Japanese"){
			
		}

		string LanguageCheck = PlayerPrefs.GetString("LanguageSet");

		// Only a stored value of exactly "En" selects English. A missing or empty key, or any
		// other value, selects "Jp".
		if(LanguageCheck == "En") LanguageSet = "En";
		else LanguageSet = "Jp"; 


		if(LanguageSet == "En") backgroundImageTitle = Resources.Load("GUI/TitleBG_Title") as Texture;
		else backgroundImageTitle = Resources.Load("GUI/jp_TitleBG_Title") as Texture;






		// YouTex is loaded only on the first run. Later runs leave it unassigned, and the key is
		// set to 1 so the next launch skips this branch.
		FirstCheck = PlayerPrefs.GetInt("FirstCheck");
		if(FirstCheck == 0 || FirstCheck == null){

		   	if(LanguageSet == "Jp") YouTex = Resources.Load("GUI/You") as Texture;
		   	else YouTex = Resources.Load("GUI/You") as Texture;

			PlayerPrefs.SetInt("FirstCheck",1);
			FirstCheck = 0;
		}else FirstCheck = 1;

	}

	public void OnDestroy(){



	}
	public void configIn () {
		configYpos = 0;
	}
	
	public void configOut () {
		configYpos = 50000;
	}




	public void OnGUI () {
		if(customSkin)
		GUI.skin = customSkin;
		

		int cgH = (int)(sh * 0.45f*0.75f);
		int cgW = (int)(cgH * 0.484375f *0.75f);

		int StartY = (int)(sh * 0.05f);
		cgH = (int)(cgH * 0.92f);
		cgW = (int)(cgW * 0.92f);
		GUI.BeginGroup (new Rect (0,0,sw, sh));

		GUI.BeginGroup (new Rect (0, 0, sw, sh));
		

	


		GUI.DrawTexture(new Rect(0, 0, sw , sw*1920/1080f), backgroundImageSky);
		GUI.DrawTexture(new Rect(0, sh - sw*0.25390625f, sw , sw*0.25390625f), backgroundImageTown); 
		GUI.DrawTexture(new Rect(0,0 , sw , sw*1920/1080f), backgroundImageMain); 
		GUI.DrawTexture(new Rect(0,0,sw , sw *0.33789062f), backgroundImageTitle); 


		// Main menu group, 34% down the screen. Half of the extra tall-screen spacing is taken off
		// so the taller stack stays centred.
		GUI.BeginGroup (new Rect (0, sh * 0.34f - iPhone5Check/2 + MainYpos, sw,sh));

		// The three mode buttons share one x: (sw - TitleSize)/2 + 0.1*sw, e.g. 64 + 64 = 128 at
		// 640 wide. Each row is 1.15 button heights lower, 128 * 1.15 = 147.2, plus the
		// tall-screen spacing.
		if(GUI.Button(new Rect( (sw - TitleSize) /2+sw*0.1f , 0, TitleSize, TitleSize*vsMenu),  " " , "Menu2")){
		PlayerPrefs.SetInt("GameMode",2);
		StartCoroutine (NextStage(1));
		}

		if(GUI.Button(new Rect( (sw - TitleSize) /2+sw*0.1f , TitleSize*vsMenu*1.15f+iPhone5Check, TitleSize, TitleSize*vsMenu),  " " , "Menu3")){
			PlayerPrefs.SetInt("GameMode",3);
			StartCoroutine (NextStage(1));
		}

		if(GUI.Button(new Rect( (sw - TitleSize) /2+sw*0.1f , (TitleSize*vsMenu*2*1.15f)+iPhone5Check*2, TitleSize, TitleSize*vsMenu),  " " , "Menu4")){
			PlayerPrefs.SetInt("GameMode",4);
			StartCoroutine (NextStage(1));
		}

		// The gallery button appears only when a cleared stage or the all-clear flag is stored as
		// nonzero.
		if(ClearStage == 0  && AllClearCheck == 0 ){
		
		}else{

		if(GUI.Button(new Rect(sw * 0.05f, TitleSize*vsMenu*1.15f+iPhone5Check, TitleSize*vsMenu, TitleSize*vsMenu),  " " , "Gallay")) StartCoroutine (NextStage(2));

		}


		GUI.EndGroup();
		// Exit panel group. At -5000 it is far off screen; Cancel puts it back there and returns
		// MainYpos to 0.
		GUI.BeginGroup (new Rect (0, ExitYpos, sw,sh));

		if(GUI.Button(new Rect((sw-TitleSize*0.2f)/2 , sh*0.05f, TitleSize*0.2f, TitleSize*0.2f),  " " , "Close")){

			// Wipes every saved key, then stores ClearStage 10 before reloading the Config scene.
			PlayerPrefs.DeleteAll();
			PlayerPrefs.SetInt("ClearStage",10);



			StartCoroutine (NextStage(3));
	

		}

		if(GUI.Button(new Rect((sw-TitleSize)/2 , sh * 0.3f, TitleSize, TitleSize*0.25f),  " " , "ButtonReset")){

			// Read before DeleteAll so this one key survives the wipe, but only when it held that
			// exact value.
			int iAdCheck = PlayerPrefs.GetInt("iAdCheck");
			
			PlayerPrefs.DeleteAll();

			if(iAdCheck == 720516806)	PlayerPrefs.SetInt("iAdCheck",720516806);
						
			

			StartCoroutine (NextStage(3));
		}

		if(GUI.Button(new Rect((sw-TitleSize)/2 , sh * 0.6f, TitleSize, TitleSize*0.25f),  " " , "Menu6")) Application.Quit();

		if(GUI.Button(new Rect((sw-TitleSize * 0.275f) , TitleSize * 0.025f, TitleSize*0.25f, TitleSize*0.25f),  " " , "Cancel")){
			MainYpos = 0;
			ExitYpos= -5000;

		}

		GUI.EndGroup();
		GUI.EndGroup();

		if (NawLoadingYpos == 0) {
			GUI.DrawTexture(new Rect(sw * 0.2f, (sh- sw /2)/2 + sw*0.1f + NawLoadingYpos, sw*0.8f, sw * 0.8f * 0.20041323f), NawLoadingImage);

			// Seconds times 10 gives the frame count, wrapped by the array length. For example,
			// 2.35 s gives 23, and with 8 frames that is frame 7.
			int frame = ((int) (Time.time * WanpopoRotframesPerSecond));
			frame = frame % WanpopoRotframes.Length;
			GUI.DrawTexture(new Rect(sw *0.05f, (sh- sw/2)/2 - sw * 0.05f +sw*0.1f+ NawLoadingYpos, sw * 0.2f, sw*1.0534979f*0.2f), WanpopoRotframes[frame]);

		}

		GUI.DrawTexture(new Rect((sw - TitleSize) /2+sw*0.2f, sh*0.24f -iPhone5Check/2 + MainYpos, sw * 0.2f, sw*0.2f), YouTex);

		Debug.Log("FirstCheck---------" + FirstCheck);









		GUI.EndGroup();
		
	}

	
	/// <summary>
	/// The overlay stays on until the new scene replaces this object. Calls here pass 1, 2 or 3.
	/// Any number other than 1 to 4 waits and then loads nothing.
	/// </summary>
	public IEnumerator NextStage( int selectStage ) {

		
	
		NawLoadingYpos = 0;

		yield return new WaitForSeconds(1);


		
		
		
		if (selectStage == 1) Application.LoadLevel("Test01");
		if (selectStage == 2) Application.LoadLevel("Gallery");
		if	(selectStage == 3) Application.LoadLevel("Config");
		if (selectStage == 4) Application.LoadLevel("Setting");


	}
	
}
