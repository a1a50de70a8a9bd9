/*
 * Plays a fixed sequence of splash screens, then a movie, then loads levelName. currentSplashIndex
 * walks upward from -1. Indices below videoIndex fade in, hold for half a second and fade out.
 * Index videoIndex runs a SplashScreenMovie until its movie stops, and videoIndex+1 loads the
 * level. Update polls the current entry every frame, and StopAnimation, also triggered by Escape,
 * moves to the next entry. A low-shader warning can hold the sequence until the player continues.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class SplashScreenManager : MonoBehaviour 
{
	public GUITexture[] splashScreens;
	
	bool drawAlertGUI;
	
	bool readyFlag;
	bool animationStarted;
	bool animationDelayed;
	/// <summary>
	/// With the default of 2, splashes 0 and 1 fade, splash 2 is the movie and the step after it
	/// loads the level; array entries past videoIndex are never shown.
	/// </summary>
	public int videoIndex = 2;
	public float fadeSpeed = 0.5f;
	
	public string levelName = string.Empty;
	
	
	int fullScreen = -1;
	int targetWidth = -1;
	int targetHeight = -1;
	int currentSplashIndex = -1;
	
	void Awake() 
	{
		fullScreen = -1;
		targetWidth = -1;
		targetHeight = -1;
		
		if(Application.platform == RuntimePlatform.WindowsPlayer) 
		{
			fullScreen = PlayerPrefs.GetInt("PW_FULLSCREEN",-1);
			targetWidth = PlayerPrefs.GetInt("PW_SCREEN_WIDTH",-1);
			targetHeight = PlayerPrefs.GetInt("PW_SCREEN_HEIGHT",-1);
			
			if(fullScreen > -1 && targetWidth > -1 && targetHeight > -1) 
			{	
				Screen.SetResolution(targetWidth,targetHeight,fullScreen==1?true:false);
			}
		}
		
		Screen.showCursor = false;
		CheckPS2();
	}
	
	void CheckPS2() 
	{
		if(SystemInfo.graphicsShaderLevel < 20) 
		{
			drawAlertGUI = true;
			Screen.showCursor = true;
			return;
		}
		// readyFlag lets Update start polling, and the index moves from -1 to 0 for the first
		// splash.
		readyFlag = true;
		currentSplashIndex++;
		
		StartAnimation();
	}
	
	void Start() 
	{
		
		float targetScreenHeight = Screen.height;
		
		if(targetHeight > -1) 
		{
			targetScreenHeight = targetHeight;
		}
		
		for(int i=0;i<splashScreens.Length;i++) 
		{
			Rect gPos = splashScreens[i].pixelInset;
			gPos.width = targetScreenHeight*4f/3f;
			gPos.height = targetScreenHeight;
			gPos.x = -gPos.width/2f;
			gPos.y = -targetScreenHeight/2f;
			
			// With zero scale, the GUITexture's on-screen rectangle is exactly pixelInset in
			// pixels.
			splashScreens[i].transform.localScale = Vector3.zero;
			splashScreens[i].pixelInset = gPos;
		}
	}
	
	void Update() 
	{
		if(!readyFlag) return;
		
		if(Input.GetKeyUp(KeyCode.Escape)) 
		{
			StopAnimation();
		}
		
		// animationStarted is false only when the last StartAnimation call had nothing to play,
		// for example once the index is past the movie, so the index keeps advancing.
		if(!animationStarted) 
		{
			currentSplashIndex++;
			StartAnimation();
			return;
		}
		
		if(currentSplashIndex < videoIndex) 
		{
			// When the fade-in has finished, the reverse is scheduled after a 0.5 s hold;
			// animationDelayed stops another coroutine from starting on every frame of that hold.
			if(splashScreens[currentSplashIndex].animation.isPlaying == false && splashScreens[currentSplashIndex].animation["Splash_Fade_In"].speed > 0 && animationDelayed == false) 
			{
				StartCoroutine(ReverseFadeIn(0.5f));
			}
			
			// When the reverse has finished, this splash is hidden and the sequence moves on.
			if(splashScreens[currentSplashIndex].animation.isPlaying == false && splashScreens[currentSplashIndex].animation["Splash_Fade_In"].speed < 0 && animationDelayed == false) 
			{	
				StopAnimation();
			}
		}
		
		if(currentSplashIndex == videoIndex) 
		{
			// Run assigned the MovieTexture to this GUITexture, so the cast holds, and the entry
			// ends once the movie stops playing.
			if(((MovieTexture)splashScreens[currentSplashIndex].texture).isPlaying == false) 
			{
				StopAnimation();
			}
		}
	}
	
	void StartAnimation() 
	{
		if(currentSplashIndex < videoIndex) //Animation
		{
			splashScreens[currentSplashIndex].gameObject.active = true;
			splashScreens[currentSplashIndex].animation["Splash_Fade_In"].speed = fadeSpeed;
			splashScreens[currentSplashIndex].animation.Play();
			animationStarted = true;
		}
		
		if(currentSplashIndex == videoIndex) //Movie
		{
			splashScreens[currentSplashIndex].gameObject.GetComponent<SplashScreenMovie>().Run();
			animationStarted = true;
		}
		
		if(currentSplashIndex == (videoIndex+1))
		{
			Application.LoadLevel(levelName);
		}
	}
	
	void StopAnimation() 
	{
		// This cancels a pending reverse fade, for example when Escape skips during the hold.
		StopAllCoroutines();
		animationDelayed = false;
		animationStarted = false;
		splashScreens[currentSplashIndex].gameObject.active = false;
		currentSplashIndex++;
		StartAnimation();
	}
	
	IEnumerator ReverseFadeIn(float delay) 
	{
		animationDelayed = true;
		yield return new WaitForSeconds(delay);
		splashScreens[currentSplashIndex].animation["Splash_Fade_In"].speed = -fadeSpeed;
		splashScreens[currentSplashIndex].animation["Splash_Fade_In"].time = splashScreens[currentSplashIndex].animation["Splash_Fade_In"].length;
		splashScreens[currentSplashIndex].animation.Play();
		animationDelayed = false;
	}
	
	void OnGUI() 
	{
		if(drawAlertGUI) 
		{
			GUI.color = Color.white;
			GUI.BeginGroup(new Rect(Screen.width/2-100,Screen.height/2-100,210,200));
			GUI.Label(new Rect(0,0,200,120),"WARNING!\n\nYour graphics card does not support Shader Model 2.x. Game might not render properly.\n\nDo you still want to continue?");
			if(GUI.Button(new Rect(0,130,100,30),"Continue")) 
			{
				drawAlertGUI = false;
				Screen.showCursor = false;
				readyFlag = true;
				currentSplashIndex++;
				
				StartAnimation();
			}
			if(GUI.Button(new Rect(110,130,100,30),"Exit")) 
			{
				Application.Quit();
			}
			GUI.EndGroup();
		}
	}
}
