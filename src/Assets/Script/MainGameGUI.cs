/*
 * Draws and drives the in-game immediate-mode GUI: a top bar of four piece-count labels with a
 * frame on the current player, a config panel, and the game-over and completion overlays. Panels
 * are never destroyed; each sits in a GUI group whose y offset is 0 when shown and -5000 when
 * pushed off-screen. configIn/configOut and the game-over methods only change those offsets, and
 * OnGUI reads them every call. Settings load from PlayerPrefs in Awake and Start and are written
 * back before leaving the config panel or changing scene. At game over, GameOverGUI shows the
 * result, its Next button calls GameOverGUI_B, and the coroutine GameOverGUI_C later reveals a
 * second Next button leading to the Config scene.
 */
using UnityEngine;
using System.Collections;
using System;
[System.Serializable]
[ExecuteInEditMode]
public class MainGameGUI : MonoBehaviour 
{
    
    public  GameObject PlayerItaObjW;
    public  GameObject PlayerItaObjK;
    public  GameObject PlayerItaObjT;
    public  GameObject PlayerItaObjN;
    
    public  GameObject BordObjOFF;
    public  GameObject GameOverObj;
    public  GameObject CursorObj;
    public  GameObject CameraObj;
    public  GUISkin customSkin;
    public  Texture backgroundImageSky;
    public  Texture backgroundImageTown;
    public  GameObject MaskObj;
    /// <summary>
    /// Vertical offsets of the config group and the main bar group; they start opposite, so only
    /// the main bar shows.
    /// </summary>
    private float configYpos = -5000;
    private float groupA;
    private float groupB = -5000;
    private float groupC = -5000;
    
    /// <summary>
    /// Screen size cached once in Awake; every layout rectangle below is computed from these cached
    /// values.
    /// </summary>
    private int sw;
    private int sh;
    
    /// <summary>
    /// Piece counts shown in the four labels; they start at 2 each until PieceCount replaces them.
    /// </summary>
    private int WanpopoPeice = 2;
    private int KuromaruPeice = 2;
    private int TonpopoPeice = 2;
    private int NyanpopoPeice = 2;
    /// <summary>
    /// Current player, 1 to 4; it picks the frame slot in OnGUI and the single renderer enabled by
    /// PlayerItaSet.
    /// </summary>
    private int nawPlayer = 1;
    
    public GUIText TextWanpopo;
	public GUIText TextKuromaru;
	public GUIText TextTonpopo;
	public GUIText TextNyanpopo;
	
    public GUITexture MaruWanpopo;
	public GUITexture MaruKuromaru;
	public GUITexture MaruTonpopo;
	public GUITexture MaruNyanpopo;
	
    public GUITexture MaruWaku;
	public GameObject OffTextTon;
	public GameObject OffTextNyan;
	
    /// <summary>
    /// Y offsets of the third and fourth labels; -5000 hides a label off-screen.
    /// </summary>
    private int TonTex_Ypos;
    private int NyanTex_Ypos;
    
    private int GameMode;
    
    /// <summary>
    /// Offsets of the result group (A) and the final Next-button group (B), both hidden until game
    /// over.
    /// </summary>
    private int GameOverYposA = -5000;
    private int GameOverYposB = -5000;
    /// <summary>
    /// Stays 0 during play; GameOverGUI sets it to -5000 to hide the pause button.
    /// </summary>
    private int ConfigButtonYpos;
    /// <summary>
    /// 1 is a win, 2 a draw and 3 a loss, as ranked in GameOverGUI; it is 0 until then, which falls
    /// to the loss label while that group is still off-screen.
    /// </summary>
    private int Champion;
    
    /// <summary>
    /// NextButtonYpos starts above the screen and slides toward 0 on each OnGUI call while
    /// NextSwitch is true.
    /// </summary>
    private int NextButtonYpos = -5000;
    private bool NextSwitch;
    
    private int CompleteCheckYpos = -5000;
    private int AllCompleteCheckYpos = -5000;
    
    public Texture2D KumoTex;
    private string LanguageSet = "En";
    private Texture2D AllCompImage;
    
    /// <summary>
    /// While true the reset/exit section of the config panel is hidden; the key button flips it.
    /// </summary>
    private bool KeyCheck = true;
    public Texture2D CheckTex;
    
    /// <summary>
    /// 0/1 flags toggled in the config panel; the check texture is drawn while a flag is not 1.
    /// </summary>
    private int HintSaveData;
    private int EasySaveData;
    
    /// <summary>
    /// Camera field of view; ScreenSizeSwich makes OnGUI apply it just once.
    /// </summary>
    private float ScreenSize;
    private bool ScreenSizeSwich = true;
    
    public void Awake()
    {
        sw = Screen.width;
        sh = Screen.height;
        // A missing key reads as 0, which matches none of the modes below and leaves both extra
        // labels at y 0.
        GameMode = PlayerPrefs.GetInt("GameMode");
        // Mode 2 hides labels three and four, mode 3 hides only four, and mode 4 shows both.
        if(GameMode == 2)
        {
            TonTex_Ypos = - 5000;
            NyanTex_Ypos = - 5000;
        }
        
        if(GameMode == 3)
        {
            TonTex_Ypos = 0;
            NyanTex_Ypos = - 5000;
        }
        
        if(GameMode == 4)
        {
            TonTex_Ypos = 0;
            NyanTex_Ypos = 0;
        }
        HintSaveData = PlayerPrefs.GetInt("HintSaveData");
        EasySaveData = PlayerPrefs.GetInt("EasySaveData");
        
        ScreenSize = PlayerPrefs.GetFloat("ScreenSize");
        // A stored value below 70, including 0 when the key is missing, becomes 77, the slider's
        // minimum.
        if(ScreenSize < 70){ScreenSize = 77;}
    }
    
    public void Start()
    {
        if(Application.systemLanguage.ToString() == "Japanese"){LanguageSet = "Jp";}
        // LanguageSet ends as En only when the stored preference is exactly En; any other stored
        // value, or none, gives Jp.
        String ConfigLanguageSet = PlayerPrefs.GetString("LanguageSet");
        if(ConfigLanguageSet == "En"){LanguageSet = "En";}else{LanguageSet = "Jp";}
    }
    
    public void OnDestroy()
    {
        
    }

    public void OnGUI() 
    {
        // The FOV is set on the first OnGUI call only; later slider moves reach the camera only
        // when Cancel sets it again.
        if(ScreenSizeSwich == true)
        {
            Camera.main.fieldOfView = ScreenSize;
            ScreenSizeSwich = false;
        }
        
        if (customSkin){GUI.skin = customSkin;}
        
        int TasZone = (int)(sh*0.45f*0.75f);
        int TasZone2 = (int)(TasZone*0.484375f*0.75f);
        
        TasZone = (int)(TasZone*0.92f);
        TasZone2 = (int)(TasZone2*0.92f);
        
        // Two full-screen outer groups stay open for the whole method and are closed by the last
        // two EndGroup calls.
        GUI.BeginGroup(new Rect(0,0,sw,sh));
        GUI.BeginGroup(new Rect(0,0,sw,sh));
        
        // groupA moves this main bar; configIn sets it to -5000 while the config panel is shown.
        GUI.BeginGroup(new Rect(0, groupA,sw,sh));
        
        
        int x = 0;
        int y = 0;
        // Each slot is a square 15% of screen width, so four slots fill 60%; with sw 640, slots
        // are 96 px wide at x 0, 96, 192 and 288.
        float nawSize = 0.15f;
        
        // The frame x follows the player slot; player 3 in mode 2, or player 4 in modes 2 and 3,
        // sends it off-screen like the hidden labels.
        if(nawPlayer == 1)
        {
            x = 0;
            y = 0;
        }
        else if(nawPlayer == 2)
        {
            x = (int)(sw*nawSize);
            y = 0;
        }
        else if(nawPlayer == 3)
        {
            x = (int)(sw*nawSize*2);
            y = 0;
            if(GameMode == 2){y = -5000;}
        }
        else if(nawPlayer == 4)
        {
            x = (int)(sw*nawSize*3);
            y = 0;
            if(GameMode == 2 || GameMode == 3){y = -5000;}
        }
        

        GUI.Label(new Rect(x, y, (sw*nawSize), (sw*nawSize)), " ", "MaruWaku");
        
        // The style suffix is chosen by width: below 400 uses _Small, above 1000 uses _Big, and
        // widths from 400 to 1000 inclusive use the plain style.
        if(sw < 400)
        {
            // Prefixing string.Empty turns the integer count into the label text.
            GUI.Label(new Rect(0, 0, (sw*nawSize), (sw*nawSize)), string.Empty+WanpopoPeice, "MaruW_Small");
            GUI.Label(new Rect((sw*nawSize), 0, (sw*nawSize), (sw*nawSize)), string.Empty+KuromaruPeice, "MaruK_Small");
            GUI.Label(new Rect((sw*nawSize*2), TonTex_Ypos, (sw*nawSize), (sw*nawSize)), string.Empty+TonpopoPeice, "MaruT_Small");
            GUI.Label(new Rect((sw*nawSize*3), NyanTex_Ypos, (sw*nawSize), (sw*nawSize)), string.Empty+NyanpopoPeice, "MaruN_Small");
            
        }else if(sw > 1000)
        {
            GUI.Label(new Rect(0, 0, (sw*nawSize), (sw*nawSize)), string.Empty+WanpopoPeice, "MaruW_Big");
            GUI.Label(new Rect((sw*nawSize), 0, (sw*nawSize), (sw*nawSize)), string.Empty+KuromaruPeice, "MaruK_Big");
            GUI.Label(new Rect((sw*nawSize*2), TonTex_Ypos, (sw*nawSize), (sw*nawSize)), string.Empty+TonpopoPeice, "MaruT_Big");
            GUI.Label(new Rect((sw*nawSize*3), NyanTex_Ypos, (sw*nawSize), (sw*nawSize)), string.Empty+NyanpopoPeice, "MaruN_Big");
            
        }else{
            GUI.Label(new Rect(0, 0, (sw*nawSize), (sw*nawSize)), string.Empty+WanpopoPeice, "MaruW");
            GUI.Label(new Rect((sw*nawSize), 0, (sw*nawSize), (sw*nawSize)), string.Empty+KuromaruPeice, "MaruK");
            GUI.Label(new Rect((sw*nawSize*2), TonTex_Ypos, (sw*nawSize), (sw*nawSize)), string.Empty+TonpopoPeice, "MaruT");
            GUI.Label(new Rect((sw*nawSize*3), NyanTex_Ypos, (sw*nawSize), (sw*nawSize)), string.Empty+NyanpopoPeice, "MaruN");
            
        }
        
        // The pause button fills the rightmost slot-sized square and opens the config panel.
        if(GUI.Button(new Rect(sw-(sw*nawSize), ConfigButtonYpos, (sw*nawSize), (sw*nawSize)),string.Empty,"MaruPause")){configIn();}
        // Called on every GUI pass, so the enabled renderer always follows nawPlayer.
        PlayerItaSet(nawPlayer);
        
        GUI.EndGroup();
        ///////////////////////////////////////////////////config//
        /////////////////////////////////////////////////////////
        GUI.BeginGroup(new Rect(0,configYpos,sw,sh));
        
        // The sky is drawn 1.777 times as tall as the width; the town strip is anchored to the
        // bottom edge with a height of 0.2539 of the width.
        GUI.DrawTexture(new Rect(0,0,sw,(sw*1.77777777778f)),backgroundImageSky);// background
        GUI.DrawTexture(new Rect(0,(sh-(sw*0.25390625f)),sw,(sw*0.25390625f)),backgroundImageTown);// background
        
        // Cloud and button sizes scale from 80% of the width; with sw 640, cldSI is 512 and Retry
        // is 512x128 at x (640-512)*0.475 = 60.8.
        float cldSI = sw*0.8f;
        GUI.DrawTexture(new Rect((sw-cldSI)*0.85f, sh*0.28f, cldSI*0.8f, (cldSI*0.8f*0.5f)),KumoTex);
        GUI.DrawTexture(new Rect((sw-cldSI)*0.85f*0.5f, sh*0.28f*0.5f, cldSI*0.8f*0.5f, (cldSI*0.8f*0.5f*0.5f)),KumoTex);
        GUI.DrawTexture(new Rect((sw*0.60f), (sh*0.28f*0.5f), cldSI*0.4f, (cldSI*0.2f)),KumoTex);
        
        if(LanguageSet == "Jp")
        {
            // All four settings are saved before LoadLevel, because this component's fields are
            // lost when the scene changes.
            if(GUI.Button(new Rect((sw-cldSI)*0.475f, sh*0.325f, cldSI, cldSI*0.25f)," ","jp_Retry"))
            {
                PlayerPrefs.SetFloat("ScreenSize"  , ScreenSize);
                PlayerPrefs.SetInt("EasySaveData"  , EasySaveData);
                PlayerPrefs.SetInt("HintSaveData"  , HintSaveData);
                PlayerPrefs.SetString("LanguageSet" , LanguageSet);
                Application.LoadLevel("Config");
            }

            if(HintSaveData != 1)
            {
                GUI.DrawTexture(new Rect((sw-cldSI)*0.85f*0.5f,sh*0.28f*0.5f, cldSI*0.2f,cldSI*0.2f),CheckTex);
            }
            // Any value other than 1 becomes 1, and 1 becomes 0; the new value goes by SendMessage
            // to components on this GameObject, with no error if none handles HintChange.
            if(GUI.Button(new Rect((sw-cldSI)*0.475f*0.5f, sh*0.325f*0.5f, cldSI*0.5f, cldSI*0.25f*0.5f)," ","Hint_jp"))
            {
                if(HintSaveData != 1)
                {
                    HintSaveData = 1;
                }else{
                    HintSaveData = 0;
                }
                SendMessage("HintChange",HintSaveData , SendMessageOptions.DontRequireReceiver);
            }
            
            if(EasySaveData != 1)
            {
                GUI.DrawTexture(new Rect(sw*0.6f,sh*0.28f*0.5f, cldSI*0.2f,cldSI*0.2f),CheckTex);
            }
			// Same toggle as Hint, with EasyChange; neither flag is written to PlayerPrefs until
			// Retry or Cancel.
			if(GUI.Button(new Rect(sw*0.6f, sh*0.28f*0.575f, cldSI*0.5f, cldSI*0.25f*0.5f)," ","Easy_jp")){
                if(EasySaveData != 1)
                {
                    EasySaveData = 1;
                }else{
                    EasySaveData = 0;
                }
				SendMessage("EasyChange",EasySaveData , SendMessageOptions.DontRequireReceiver);
			}
				
        }else{
            // This branch repeats the Japanese one with English style names, so a change to one
            // branch needs the same change in the other.
            if(GUI.Button(new Rect((sw-cldSI)*0.475f, sh*0.325f, cldSI, cldSI*0.25f)," ","Retry"))
            {
                
                PlayerPrefs.SetFloat("ScreenSize"  , ScreenSize);
                PlayerPrefs.SetInt("EasySaveData"  , EasySaveData);
                PlayerPrefs.SetInt("HintSaveData"  , HintSaveData);
                PlayerPrefs.SetString("LanguageSet" , LanguageSet);
                Application.LoadLevel("Config");
            }
            if(HintSaveData != 1)
            {
                GUI.DrawTexture(new Rect((sw-cldSI)*0.85f*0.5f,sh*0.28f*0.5f, cldSI*0.2f,cldSI*0.2f),CheckTex);
            }
            if(GUI.Button(new Rect((sw-cldSI)*0.475f*0.5f, sh*0.325f*0.5f, cldSI*0.5f, cldSI*0.25f*0.5f)," ","Hint"))
            {
                if(HintSaveData != 1)
                {
                    HintSaveData = 1;
                }else{
                    HintSaveData = 0;
                }
                SendMessage("HintChange",HintSaveData , SendMessageOptions.DontRequireReceiver);
            }
            
            if(EasySaveData != 1)
            {
                GUI.DrawTexture(new Rect(sw*0.6f,sh*0.28f*0.5f, cldSI*0.2f,cldSI*0.2f),CheckTex);
            }
			if(GUI.Button(new Rect(sw*0.6f, sh*0.28f*0.575f, cldSI*0.5f, cldSI*0.25f*0.5f)," ","Easy")){
				if(EasySaveData != 1)
                {
                    EasySaveData = 1;
                }else{
                    EasySaveData = 0;
                }
				SendMessage("EasyChange",EasySaveData , SendMessageOptions.DontRequireReceiver);
			}

        }
        
        // Cancel applies the chosen FOV to the camera, saves all four settings and brings the main
        // bar back.
        if(GUI.Button(new Rect(sw-(cldSI*0.275f), (cldSI*0.025f), cldSI*0.25f,cldSI*0.25f)," ","Cancel"))
        {
            Camera.main.fieldOfView = ScreenSize;
            
            PlayerPrefs.SetFloat("ScreenSize"  , ScreenSize);
            PlayerPrefs.SetInt("EasySaveData"  , EasySaveData);
            PlayerPrefs.SetInt("HintSaveData"  , HintSaveData);
            PlayerPrefs.SetString("LanguageSet" , LanguageSet);
            configOut();
            
        }
        // Dragging only updates ScreenSize within 77 to 91; the camera changes when Cancel is
        // pressed.
        float screenSizeSlider = GUI.HorizontalSlider( new  Rect(sw*0.1f, sh*0.475f, sw*0.8f, sw*0.2f),
        ScreenSize, 77, 91);
        if (screenSizeSlider != ScreenSize)
        {ScreenSize = screenSizeSlider;}
        
        
        
        // The button shows the other language, and a press switches every style on the next GUI
        // pass; the choice is stored only on Retry or Cancel.
        if(LanguageSet != "Jp")
        {
            if(GUI.Button(new Rect(sw*0.5f*0.5f, sw*0.035f, sw*0.5f, sw*0.5f*0.25f)," ","Japanese"))
            {LanguageSet = "Jp";}
        }else{
            if(GUI.Button(new Rect(sw*0.5f*0.5f, sw*0.035f, sw*0.5f, sw*0.5f*0.25f)," ","English"))
            {LanguageSet = "En";}
        }
        
        if(GUI.Button(new Rect(sw*0.025f, sw*0.035f, sw*0.15f, sw*0.15f)," ","KeyBotton"))
		{
			if(KeyCheck == true)
			{
				KeyCheck = false;
			}else if(KeyCheck == false)
			{
				KeyCheck = true;
			}
		}
		
		if(KeyCheck == false)
		{
            int GN_Ypos = 0;
            GUI.DrawTexture(new Rect(sw*0.1f, sh*0.62875f+GN_Ypos, (cldSI*0.4f), (cldSI*0.4f*0.5f)),KumoTex);
            GUI.DrawTexture(new Rect(sw*0.6f, sh*0.67875f+GN_Ypos, (cldSI*0.4f), (cldSI*0.4f*0.5f)),KumoTex);
			if(LanguageSet == "Jp")
    		{
    		    if(GUI.Button(new Rect(sw*0.0575f, sh*0.6500f+GN_Ypos, cldSI/2,cldSI*0.125f)," ","jp_Reset"))
    	        {
    	            // iAdCheck is read before DeleteAll erases every key and is written back only
    	            // when it held that exact value; NextStage then reloads the game scene.
    	            int iAdki;
    	            iAdki = PlayerPrefs.GetInt("iAdCheck");
    	            PlayerPrefs.DeleteAll();
    	            if(iAdki == 720516806)
    	            {
    	                PlayerPrefs.SetInt("iAdCheck"  , 720516806);
    	            }
    	            NextStage();
    	        }
    	        
    	        if(GUI.Button(new Rect(sw*0.565f, sh*0.70f+GN_Ypos, (cldSI/2),cldSI*0.125f)," ","jp_Exit"))
    	        {Application.Quit();}
			}else{
    	        
    	        if(GUI.Button(new Rect(sw*0.0575f, sh*0.6500f+GN_Ypos, cldSI/2,cldSI*0.125f)," ","ButtonReset"))
    	        {
    	            int iAdki;
    	            iAdki = PlayerPrefs.GetInt("iAdCheck");
    	            PlayerPrefs.DeleteAll();
    	            if(iAdki == 720516806)
    	            {
    	                PlayerPrefs.SetInt("iAdCheck"  , 720516806);
    	            }
    	            NextStage();
    	        }
    	        
    	        if(GUI.Button(new Rect(sw*0.565f, sh*0.70f+GN_Ypos, (cldSI/2),cldSI*0.125f)," ","Menu6"))
    	        {Application.Quit();}
			}
		}
		
        ///////////////////////////////////////////////////config//
        /////////////////////////////////////////////////////////
        GUI.EndGroup();
        
        // This result group shows one label chosen by Champion and language.
        GUI.BeginGroup(new Rect(0,GameOverYposA,sw,sh));
        
        // Result labels are 80% of the width and a quarter of that high; with sw 640 and sh 1136,
        // the rectangle is 512x128 at x 64 and y (1136-227.2)/2 = 454.4.
        float AdjustTmp = 0.8f;
        if(Champion == 1)
        {
            if(LanguageSet == "Jp")
            {
                GUI.Label(new Rect((sw - (sw*AdjustTmp))/2, (sh - ((sh*AdjustTmp)/4))/2, sw*AdjustTmp, (sw*AdjustTmp)/4), string.Empty,"jp_youWinTmp");
            }else{
                GUI.Label(new Rect((sw - (sw*AdjustTmp))/2, (sh - ((sh*AdjustTmp)/4))/2, sw*AdjustTmp, (sw*AdjustTmp)/4), string.Empty,"ButtonWin");
            }
        }else if(Champion == 2)
        {
            if(LanguageSet == "Jp")
            {
                GUI.Label(new Rect((sw - (sw*AdjustTmp))/2, (sh - ((sh*AdjustTmp)/4))/2, sw*AdjustTmp, (sw*AdjustTmp)/4), string.Empty,"jp_youDrawTmp");
            }else{
                GUI.Label(new Rect((sw - (sw*AdjustTmp))/2, (sh - ((sh*AdjustTmp)/4))/2, sw*AdjustTmp, (sw*AdjustTmp)/4), string.Empty,"ButtonDraw");
            }
        }else{
            if(LanguageSet == "Jp")
            {
                GUI.Label(new Rect((sw - (sw*AdjustTmp))/2, (sh - ((sh*AdjustTmp)/4))/2, sw*AdjustTmp, (sw*AdjustTmp)/4), string.Empty,"jp_youLoseTmp");
            }else{
                GUI.Label(new Rect((sw - (sw*AdjustTmp))/2, (sh - ((sh*AdjustTmp)/4))/2, sw*AdjustTmp, (sw*AdjustTmp)/4), string.Empty,"ButtonLose");
            }
        }
        
        // Each step multiplies by 0.99 and the int cast truncates toward zero; from -1136 the next
        // value is -1124, and near the end -1 becomes 0, which stops the slide. This step and the
        // one after the group both run on every OnGUI call.
        if(NextSwitch == true && NextButtonYpos < 0)
        {
            NextButtonYpos = (int) ( NextButtonYpos * 0.99f + 0.01f );
        }
        // The Next button fills the 40% of width right of the four slots and is half as tall as it
        // is wide.
        if(GUI.Button(new Rect(sw*nawSize*4, NextButtonYpos, sw-(sw*nawSize*4), ((sw-(sw*nawSize*4))*0.5f)),string.Empty,"ButtonNextB"))
        {
            GameOverGUI_B();
        }
        
        GUI.EndGroup();

        if(NextSwitch == true && NextButtonYpos < 0)
        {
            NextButtonYpos = (int) ( NextButtonYpos * 0.99f + 0.01f );
        }
        
        // Group B reuses NextButtonYpos; it appears only after GameOverGUI_C sets GameOverYposB to
        // 0, and its button loads the Config scene.
        GUI.BeginGroup(new Rect(0,GameOverYposB,sw,sh));
    
        if(GUI.Button(new Rect(sw*nawSize*4, NextButtonYpos, sw-(sw*nawSize*4), ((sw-(sw*nawSize*4))*0.5f)),string.Empty,"ButtonNextB"))
        {
            Application.LoadLevel("Config");
        }
        GUI.EndGroup();
        
        // The completion label sits outside group B and stays off-screen until CompleteCheckYpos
        // becomes 0.
        if(LanguageSet == "Jp")
        {
             GUI.Label(new Rect((sw - (sw*AdjustTmp))/2, (sh - ((sh*AdjustTmp)/4))/2+CompleteCheckYpos, sw*AdjustTmp, (sw*AdjustTmp)/4), string.Empty,"jp_youCompTmp");
        }else{
             GUI.Label(new Rect((sw - (sw*AdjustTmp))/2, (sh - ((sh*AdjustTmp)/4))/2+CompleteCheckYpos, sw*AdjustTmp, (sw*AdjustTmp)/4), string.Empty,"ButtonComplete");
        }
        
        // Drawn only once GameOverGUI_C has loaded a texture, one label height above the
        // completion label.
        if(AllCompImage){GUI.DrawTexture(new Rect((sw - (sw*AdjustTmp))/2, (sh - ((sh*AdjustTmp)/4))/2+AllCompleteCheckYpos-((sw*AdjustTmp)/4), sw*AdjustTmp, (sw*AdjustTmp)/4),AllCompImage);}
       
        GUI.EndGroup();
        GUI.EndGroup();
    }
    
    /// <summary>
    /// Swaps which group is on-screen: config in, main bar out; configOut reverses it.
    /// </summary>
    public void configIn()
    {
        configYpos = 0;
        groupA = -5000;
    }
    
    public void configOut()
    {
        groupA = 0;
        configYpos = -5000;
    }
    
    public void NextStage()
    {
        // GameMode is written back so the key, erased by DeleteAll on the reset path, exists again
        // when Test01 loads.
        PlayerPrefs.SetInt("GameMode", GameMode);
        Application.LoadLevel("Test01");
    }
    
    /// <summary>
    /// Components x, y, z and w map to the four players in label order; fractions are truncated.
    /// </summary>
    public void PieceCount(Vector4 CountValue)
    {
        WanpopoPeice  = (int)CountValue.x;
        KuromaruPeice = (int)CountValue.y;
        TonpopoPeice  = (int)CountValue.z;
        NyanpopoPeice = (int)CountValue.w;
    }
    
    public void CurrentPlayer(int CrrentPlayerTmp)
    {
        // 0 is treated as player 1; other values are stored unchecked, and a value outside 1 to 4
        // leaves the frame in the first slot and the renderers unchanged.
        if(CrrentPlayerTmp == 0){CrrentPlayerTmp = 1;}
        nawPlayer = CrrentPlayerTmp;
    }
    
    /// <summary>
    /// Scales the legacy GUITexture insets and GUIText font sizes and positions: width up to 330
    /// gives 0.5, 331 to 800 gives 1, and above 800 gives 2. Each call multiplies the current
    /// values, so repeated calls compound.
    /// </summary>
    public void GUIText_Eff()
    {
        int GameMode = PlayerPrefs.GetInt("GameMode");
        float swScale = sw/419f;
        Debug.Log("swScale  --> "+ sw);
        swScale = 0.5f;
        if(sw > 330){swScale = 1;}
        if(sw > 800){swScale = 2;}
        Debug.Log("swScale  --> "+ swScale);
        
        // pixelInset returns a Rect copy, so the copy is changed and then assigned back.
        Rect insetW = MaruWanpopo.pixelInset;
        insetW.width  = insetW.width * swScale;
        insetW.height = insetW.height* swScale;
        MaruWanpopo.pixelInset = insetW;
        MaruWanpopo.transform.localPosition = MaruWanpopo.transform.localPosition* swScale;
        
        Rect insetK = MaruKuromaru.pixelInset;
        insetK.width  = insetK.width * swScale;
        insetK.height = insetK.height* swScale;
        MaruKuromaru.pixelInset = insetK;
        MaruKuromaru.transform.localPosition = MaruKuromaru.transform.localPosition* swScale;
        
        Rect insetT = MaruTonpopo.pixelInset;
        insetT.width  = insetT.width * swScale;
        insetT.height = insetT.height* swScale;
        MaruTonpopo.pixelInset = insetT;
        MaruTonpopo.transform.localPosition = MaruTonpopo.transform.localPosition* swScale;

        Rect insetN = MaruNyanpopo.pixelInset;
        insetN.width  = insetN.width * swScale;
        insetN.height = insetN.height* swScale;
        MaruNyanpopo.pixelInset = insetN;
        MaruNyanpopo.transform.localPosition = MaruNyanpopo.transform.localPosition* swScale;
        
        Rect insetWaku = MaruWaku.pixelInset;
        insetWaku.width  = insetWaku.width * swScale;
        insetWaku.height = insetWaku.height* swScale;
        MaruWaku.pixelInset = insetWaku;
        MaruWaku.transform.localPosition = MaruWaku.transform.localPosition* swScale;

        TextWanpopo.fontSize = (int)(TextWanpopo.fontSize * swScale);
        TextWanpopo.transform.localPosition = TextWanpopo.transform.localPosition *swScale;
        
        TextKuromaru.fontSize = (int)(TextKuromaru.fontSize * swScale);
        TextKuromaru.transform.localPosition = TextKuromaru.transform.localPosition *swScale;
        
        TextTonpopo.fontSize = (int)(TextTonpopo.fontSize * swScale);
        TextTonpopo.transform.localPosition = TextTonpopo.transform.localPosition *swScale;

        TextNyanpopo.fontSize = (int)(TextNyanpopo.fontSize * swScale);
        TextNyanpopo.transform.localPosition = TextNyanpopo.transform.localPosition *swScale;
        
        // As with the labels in Awake, mode 2 moves both extra text objects off-screen and mode 3
        // moves only the fourth.
        if(GameMode == 2)
        {
            OffTextTon.transform.localPosition= new Vector3(OffTextTon.transform.localPosition.x,(-5000),OffTextTon.transform.localPosition.z);
            OffTextNyan.transform.localPosition= new Vector3(OffTextNyan.transform.localPosition.x,(-5000),OffTextNyan.transform.localPosition.z);
        }else if(GameMode == 3)
        {
            OffTextNyan.transform.localPosition= new Vector3(OffTextNyan.transform.localPosition.x,(-5000),OffTextNyan.transform.localPosition.z);
        }
    }
    
    /// <summary>
    /// For 1 to 4, exactly one of the four renderers is enabled; any other value leaves them as
    /// they were.
    /// </summary>
    public void PlayerItaSet(int Chara)
    {
        if(Chara == 1)
        {
            PlayerItaObjW.renderer.enabled = true;
            PlayerItaObjK.renderer.enabled = false;
            PlayerItaObjT.renderer.enabled = false;
            PlayerItaObjN.renderer.enabled = false;
        }else if(Chara == 2)
        {
            PlayerItaObjW.renderer.enabled = false;
            PlayerItaObjK.renderer.enabled = true;
            PlayerItaObjT.renderer.enabled = false;
            PlayerItaObjN.renderer.enabled = false;
        }else if(Chara == 3)
        {
            PlayerItaObjW.renderer.enabled = false;
            PlayerItaObjK.renderer.enabled = false;
            PlayerItaObjT.renderer.enabled = true;
            PlayerItaObjN.renderer.enabled = false;            
        }else if(Chara == 4)
        {
            PlayerItaObjW.renderer.enabled = false;
            PlayerItaObjK.renderer.enabled = false;
            PlayerItaObjT.renderer.enabled = false;
            PlayerItaObjN.renderer.enabled = true;
        }
    }
    
    public void GameOverGUI()
    {
        // Sends TouchCheckSwitch false to the camera object, then ranks the first player against
        // the rest.
        CameraObj.SendMessage("TouchCheckSwitch",false , SendMessageOptions.DontRequireReceiver);
        // A count strictly above all others is a win; ties at the top make a draw; anything else
        // is a loss. Counts 10,10,5,3 give 2, and 8,10,5,3 give 3.
        if(WanpopoPeice > KuromaruPeice && WanpopoPeice > TonpopoPeice && WanpopoPeice > NyanpopoPeice){Champion = 1;}
        else if(WanpopoPeice >= KuromaruPeice && WanpopoPeice >= TonpopoPeice && WanpopoPeice >= NyanpopoPeice){Champion = 2;}
        else {Champion = 3;}
        
        // Hides the pause button and shows the result group, sets GameOverObj's z to 0, hides the
        // cursor, and starts the Next button one screen height above its final place.
        ConfigButtonYpos = - 5000;
    
        GameOverYposA = 0;
        
        float GameOverZpos = 0;
        GameOverObj.transform.localPosition= new Vector3(GameOverObj.transform.localPosition.x,
        GameOverObj.transform.localPosition.y,GameOverZpos);
        CursorObj.renderer.enabled = false;
        NextButtonYpos = sh*-1;
        NextSwitch = true;
    }
    
    public void GameOverGUI_B()
    {
        // Hides the result group and stops the slide, then sends GameOverAnimation to this
        // GameObject with the Champion value; any value besides 1 or 2, including an unset 0,
        // sends 3.
        GameOverYposA = - 5000;
        NextSwitch = false;
        if(Champion == 1)
        {
            SendMessage("GameOverAnimation" , 1 , SendMessageOptions.DontRequireReceiver);
        }else if(Champion == 2)
        {
            SendMessage("GameOverAnimation" , 2 , SendMessageOptions.DontRequireReceiver);
        }else{
            SendMessage("GameOverAnimation" , 3 , SendMessageOptions.DontRequireReceiver);
        }
    }
    
    public IEnumerator GameOverGUI_C()
    {
        // CompleteCheck goes out first, and both PlayerPrefs flags are read one second later.
        SendMessage("CompleteCheck" , SendMessageOptions.DontRequireReceiver);
        yield return new WaitForSeconds(1);
        int CompleteCheckTMP = PlayerPrefs.GetInt("CompleteCheck");
        int AllCompleteCheckTMP = PlayerPrefs.GetInt("AllCompleteCheck");
        
        if(CompleteCheckTMP==1)
        {
            CompleteCheckYpos = 0;
        }
        
        if(AllCompleteCheckTMP==1)
        {
            if(LanguageSet == "Jp")
            {
                // A failed load or cast leaves AllCompImage null, and OnGUI then skips drawing it.
                AllCompImage =  Resources.Load("GUI/jp_ButtonAllComplete") as Texture2D;
            }else{
                AllCompImage =  Resources.Load("GUI/ButtonAllComplete") as Texture2D;
            }
            
            AllCompleteCheckYpos = 0;
        }
        
        Debug.Log("complete   "+CompleteCheckTMP);
        // Only CompleteCheck is cleared; AllCompleteCheck keeps its stored value.
        PlayerPrefs.SetInt("CompleteCheck" , 0);
        
        // Shows group B and restarts the Next-button slide from one screen height up.
        GameOverYposB = 0;
        NextButtonYpos = sh*-1;
        NextSwitch = true;

    }
    
    public void Main()
    {
    
    }
}
