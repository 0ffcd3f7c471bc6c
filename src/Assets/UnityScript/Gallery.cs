/*
 * Shows a swipeable gallery of stage images, loaded from Resources as "TestOver" plus a number
 * from 1 to AllClearStage, with wrap-around. Awake reads progress from PlayerPrefs, loads the
 * current, next and previous textures, and sets button visibility through ButtonCheck. OnGUI draws
 * the three images side by side, all shifted by ImageSlideAnim. SwipeAnim sets that shift during a
 * drag, and SwipeAnimUP picks a slide or snap-back on release. NextAndPreImageAnim animates the
 * shift, then calls PreImage or NextImage to rotate the textures. The YposPre and YposNext values
 * both hide buttons and gate swipes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
[ExecuteInEditMode()]
public class Gallery : MonoBehaviour
{
	public GUISkin customSkin;
	
	private int ClearStage;
	private int CurentImageNum;
	private Texture2D texTmp;
	private Texture2D texTmpPre;
	private Texture2D texTmpNext;
	
	private int sw;
	private int sh;
	
	/// <summary>
	/// A value of 0 shows the matching button, and -5000 pushes it off-screen. SwipeAnim and
	/// NextAnimCheck test the same values to block navigation.
	/// </summary>
	private int YposReturn;
	private int YposNext;
	private int YposPre;
	
	private int AllClearCheck;
	private int AllClearStage;
	
	/// <summary>
	/// Horizontal pixel shift applied to all three images. A positive shift reveals the previous
	/// image on the left, a negative one the next image on the right.
	/// </summary>
	private int ImageSlideAnim;
	
	public Gallery() {
		YposNext = -5000;
		AllClearStage = 31;
	}
	public virtual void Start ()
	{
	} 
    public virtual void Awake()
    {
			sw = Screen.width;
			sh = Screen.height;
			ClearStage = PlayerPrefs.GetInt("ClearStage");
			
			CurentImageNum = ClearStage;
			// With no saved progress, GetInt returns 0, so image 1 is shown.
			if(CurentImageNum ==0)CurentImageNum =1;
			
			texTmp = Resources.Load("TestOver" + CurentImageNum) as Texture2D;
			
			int tmp = CurentImageNum +1;
			// Numbers wrap around: with AllClearStage 31, image 31's next is 1 and image 1's
			// previous is 31.
			if(tmp>AllClearStage) tmp =1; 
			texTmpNext  = Resources.Load("TestOver" + tmp) as Texture2D;
			
			tmp = CurentImageNum -1;
			if(tmp<=0) tmp =AllClearStage; 
			texTmpPre  = Resources.Load("TestOver" + tmp) as Texture2D;
			
			AllClearCheck = PlayerPrefs.GetInt("AllClearCheck");
			ButtonCheck();
			Debug.Log("  AllClearCheck ----->   "+ AllClearCheck); 
	}
	public virtual void Update (){}
	
	public virtual void OnGUI () {
		if(customSkin) GUI.skin = customSkin;
		
		float spacing = 0.18f;
		// Button size is (sw - 0.72sw) * 0.5 = 0.14sw, square, placed at the top-right corner.
		if(GUI.Button (new Rect (sw -sw*0.01f -(sw - (sw*spacing*4))*0.5f, sw*0.005f, (sw - (sw*spacing*4))*0.5f, (sw - (sw*spacing*4))*0.5f), " " ,"ButtonReturn")){Application.LoadLevel("Config");}
		if(GUI.Button (new Rect (sw -(sw*spacing*4) + sw*0.1f, sw*0.01f + YposNext, sw -(sw*spacing*4), (sw - (sw*spacing*4))*0.5f), "" ,"ButtonNext")){ NextImage();}
		if(GUI.Button (new Rect (sw*0.01f, sw*0.01f + YposPre, sw -(sw*spacing*4), (sw - (sw*spacing*4))*0.5f), "" ,"ButtonPre")){ PreImage();}
		
		// Images are sw by sw squares, centered vertically. The next and previous images sit
		// 1.05sw to the right and left of the current one.
		GUI.DrawTexture(new Rect(ImageSlideAnim,(sh-sw)/2,sw, sw), texTmp);
		GUI.DrawTexture(new Rect(sw + sw*0.05f + ImageSlideAnim,(sh-sw)/2,sw, sw), texTmpNext);
		GUI.DrawTexture(new Rect(sw*-1 - sw*0.05f + ImageSlideAnim,(sh-sw)/2,sw, sw), texTmpPre);
	}
	
	public virtual void PreImage ( ) {
			CurentImageNum--;
			if(CurentImageNum<=0)CurentImageNum = AllClearStage;
			texTmp = Resources.Load("TestOver" + CurentImageNum) as Texture2D;
			ButtonCheck();
			
			int tmp = CurentImageNum +1;
			if(tmp>AllClearStage) tmp =1; 
			texTmpNext  = Resources.Load("TestOver" + tmp) as Texture2D;
			tmp = CurentImageNum -1;
			if(tmp<=0) tmp =AllClearStage; 
			texTmpPre  = Resources.Load("TestOver" + tmp) as Texture2D;
	}
	public virtual void NextImage ( ) {
			CurentImageNum++;
			if(CurentImageNum>AllClearStage)CurentImageNum = 1;
			texTmp = Resources.Load("TestOver" + CurentImageNum) as Texture2D;
			ButtonCheck();
			
			int tmp = CurentImageNum +1;
			if(tmp>AllClearStage) tmp =1; 
			texTmpNext  = Resources.Load("TestOver" + tmp) as Texture2D;
			tmp = CurentImageNum -1;
			if(tmp<=0) tmp =AllClearStage; 
			texTmpPre  = Resources.Load("TestOver" + tmp) as Texture2D;
	}
	
	public virtual void ButtonCheck()
	{
		// Unless every stage is cleared, browsing is limited to 1..ClearStage, with no backward
		// wrap from image 1 and no forward step past ClearStage. When AllClearCheck is 1, both
		// buttons stay visible and navigation wraps through all 31.
		if(AllClearCheck !=1){
			if(CurentImageNum == 1 && ClearStage <= 1) {YposPre = -5000; YposNext = -5000;   Debug.Log("A  ClearStage = "+ ClearStage +"      CurentImageNum = "+ CurentImageNum);}
			else if(CurentImageNum == 1 && ClearStage >1) {YposPre = -5000; YposNext = 0;   Debug.Log("B  ClearStage = "+ ClearStage +"      CurentImageNum = "+ CurentImageNum);}
			else if(CurentImageNum == ClearStage){YposPre = 0; YposNext = -5000;   Debug.Log("C  ClearStage = "+ ClearStage +"      CurentImageNum = "+ CurentImageNum);}
			else{YposPre = 0; YposNext = 0;   Debug.Log("D  ClearStage = "+ ClearStage +"      CurentImageNum = "+ CurentImageNum);}
		}
		else{YposPre = 0; YposNext = 0;   Debug.Log("E  ClearStage = "+ ClearStage +"      CurentImageNum = "+ CurentImageNum);}
	}
	
	/// <summary>
	/// Type 0 slides to the previous image, 1 to the next, 2 eases a positive shift back to 0, and
	/// 3 eases a negative one back. Swipe input is turned off by message for the duration.
	/// </summary>
	public virtual IEnumerator NextAndPreImageAnim ( int Type ) {
		
		SendMessage("Swipe_Anime_Check_Input", false, SendMessageOptions.DontRequireReceiver);
		
		float AnimSpeed = 1.25f;
		float AnimBaseSpeed = 15f;
		int i = 0;
		int ImageSlideAnimOffset = ImageSlideAnim;
		if(Type==0)
		{
			i = 0;
			// The loop runs until the shift, counted from where the drag left it, reaches 1.05sw.
			while(i<sw + sw*0.05f - ImageSlideAnimOffset)
			{
				yield return new WaitForSeconds (0.01f);
				ImageSlideAnim = i + ImageSlideAnimOffset;
				// Steps grow geometrically each 0.01 s, so i goes 0, 18, 41, 70, ... because
				// (0+15)*1.25 = 18.75 truncates to 18.
				i = (int)((i + AnimBaseSpeed) * AnimSpeed);
			}
			
			yield return new WaitForSeconds (0.01f);
			ImageSlideAnim = (int)(sw + sw*0.05f);
			PreImage();
			// PreImage has made the previous texture current, so a shift of 0 keeps that same
			// picture centered.
			ImageSlideAnim =0;
		}
		else if(Type==1)
		{
			i  = 0;
			// The offset is negative here, so this is 1.05sw plus the offset, which is the
			// remaining distance.
			while(i<sw + sw*0.05f - ImageSlideAnimOffset*-1)
			{
				yield return new WaitForSeconds (0.01f);
				ImageSlideAnim = (i*-1) + ImageSlideAnimOffset;
				i = (int)((i + AnimBaseSpeed) * AnimSpeed);
			}
			yield return new WaitForSeconds (0.01f);
			ImageSlideAnim = (int)((sw + sw*0.05f)*-1);
			NextImage();
			ImageSlideAnim =0;
		}
		else if(Type ==2)
		{
			i  = 0;
			while(i<ImageSlideAnimOffset)
			{
				yield return new WaitForSeconds (0.01f);
				ImageSlideAnim = ImageSlideAnimOffset - i;
				i = (int)((i + AnimBaseSpeed) * AnimSpeed);
			}
			yield return new WaitForSeconds (0.01f);
			ImageSlideAnim =0;
		}
		else if(Type ==3)
		{
			i  = 0;
			while(i<ImageSlideAnimOffset*-1)
			{
				yield return new WaitForSeconds (0.01f);
				ImageSlideAnim = ImageSlideAnimOffset + i;
				i = (int)((i + AnimBaseSpeed) * AnimSpeed);
			}
			yield return new WaitForSeconds (0.01f);
			ImageSlideAnim =0;
		}
		yield return new WaitForSeconds (0.01f);
		SendMessage("Swipe_Anime_Check_Input", true, SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void NextAnimCheck (int Type)
	{
		// Button presses start a slide only when the matching button is on-screen.
		if(YposPre==0 && Type==0)StartCoroutine(NextAndPreImageAnim (0));
		if(YposNext ==0 && Type == 1)StartCoroutine(NextAndPreImageAnim (1));
	}
	
	public virtual void SwipeAnim ( float MovValue )
	{
		// Blocks dragging toward a hidden neighbor. For example, with Prev hidden a move of +40
		// becomes 0.
		if(YposPre<-500){if (MovValue>0) MovValue =0;}
		if(YposNext<-500){if(MovValue<0) MovValue =0;}
		
		ImageSlideAnim = (int)MovValue;
	}
	
	public virtual void SwipeAnimUP ( )
	{
		// The release threshold is 20% of screen width. With sw = 1080, a shift above 216
		// completes the slide and a smaller one snaps back. A zero shift starts nothing.
		float tmp = 0.2f;
		if(ImageSlideAnim > 0){ if(ImageSlideAnim>sw*tmp) StartCoroutine(NextAndPreImageAnim (0)); else  StartCoroutine(NextAndPreImageAnim (2));}
		else if (ImageSlideAnim < 0){ if(ImageSlideAnim<sw*-1*tmp) StartCoroutine(NextAndPreImageAnim (1)); else StartCoroutine(NextAndPreImageAnim (3));}
	}
}
