/*
 * Prepares the splash scene. On Windows it restores a saved resolution. It then either starts the
 * object's own animation or, on GPUs below Shader Model 2.0, shows a warning that must be
 * confirmed first. Each splash is sized to a centred 4:3 box, and the public methods fade a given
 * splash in or out or load levelName.
 */
using UnityEngine;

public class SplashScreenFadeInOut : MonoBehaviour 
{
	public GUITexture[] splashScreens;
	
	bool drawAlertGUI;
	
	public float fadeSpeed = 0.5f;
	
	public string levelName = string.Empty;
	
	
	int fullScreen = -1;
	int targetWidth = -1;
	int targetHeight = -1;
	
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
			
			Debug.Log("Awake->PW_FULLSCREEN " + fullScreen);
			Debug.Log("Awake->PW_SCREEN_WIDTH " + targetWidth);
			Debug.Log("Awake->PW_SCREEN_HEIGHT " + targetHeight);
			
			// The saved resolution is applied only when all three keys exist; if any is missing it
			// stays at -1 and the current mode is kept.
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
		// A shader level below 20 means no Shader Model 2.0, and the animation is then held back
		// until Continue is pressed.
		if(SystemInfo.graphicsShaderLevel < 20) 
		{
			drawAlertGUI = true;
			Screen.showCursor = true;
			return;
		}
		animation.Play();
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
			// Boxes are 4:3 at the target height and offset by half their size to centre on the
			// texture's position; for example, a height of 768 gives 1024×768 at (-512,-384).
			gPos.width = targetScreenHeight*4f/3f;
			gPos.height = targetScreenHeight;
			gPos.x = -gPos.width/2f;
			gPos.y = -targetScreenHeight/2f;
			splashScreens[i].pixelInset = gPos;
		}
	}
	
	
	public void ShowSplash(int splashIdx)
	{
		splashScreens[splashIdx].animation["Splash_Fade_In"].speed = fadeSpeed;
		splashScreens[splashIdx].animation.Play();
	}
	
	public void HideSplash(int splashIdx)
	{
		splashScreens[splashIdx].animation["Splash_Fade_In"].speed = -fadeSpeed;
		// Fading out reuses the fade-in clip backwards, with negative speed and starting from its
		// end.
		splashScreens[splashIdx].animation["Splash_Fade_In"].time = splashScreens[splashIdx].animation["Splash_Fade_In"].length;
		splashScreens[splashIdx].animation.Play();
	}
	
	public void LoadScreen()
	{
		Application.LoadLevel(levelName);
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
				animation.Play();
			}
			if(GUI.Button(new Rect(110,130,100,30),"Exit")) 
			{
				Application.Quit();
			}
			GUI.EndGroup();
		}
	}
}
