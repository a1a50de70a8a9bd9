/*
 * Tests of the start from the splash scene into the level, the splash sequence with its
 * Escape, warning and saved resolution, and the animated splash scene.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class SplashTests : EngineTest
{
	[Fact]
	public void StartPlaysTheSplashesIntoTheLevelAndOpensATurretsMenu()
	{
		// The script waits 13 s, longer than the 12.3 s the splash test needs to reach the level.
		// It then clicks the heavy gun's point from LevelTests and waits the second the menu
		// needs.
		Console.SetIn(new StringReader("wait 13\nclick 312 384\nwait 1\n"));
		Program.Main();

		Assert.Contains("movie: Intro", output.ToString());
		Assert.Contains("level loaded: Level1", output.ToString());
		Assert.Equal("100", SceneManager.Instance.sellMenuGUI.upgradeCostText.text);
		Assert.True(SceneManager.Instance.sellMenuGUI.heavyGunIcon.active);
	}

	[Fact]
	public void SplashesFadeHoldAndFadeOutThenTheMovieRunsUntilTheLevelLoads()
	{
		Load(Scenes.splash);
		GUITexture[] splashes = Object.FindObjectOfType<SplashScreenManager>().splashScreens;
		// The inset is centred: minus half of the 1024×768 screen, then its full size.
		Assert.Equal(new Rect(-512f, -384f, 1024f, 768f), splashes[0].pixelInset);

		// 2 s of fade-in at speed 0.5, the 0.5 s hold, then 2 s of fade-out.
		Engine.Run(4.3f);
		// At 4.3 s the first splash is fading out, with its clip playing at negative speed.
		Assert.True(splashes[0].gameObject.active);
		Assert.True(splashes[0].animation["Splash_Fade_In"].speed < 0f);
		Engine.Run(0.4f);
		// By 4.7 s the 4.5 s sequence is over and the second splash shows.
		Assert.False(splashes[0].gameObject.active);
		Assert.True(splashes[1].gameObject.active);

		Engine.Run(4.5f);
		// By 9.2 s in all, the second splash is done and the Intro movie has started with its
		// soundtrack, but the level is not yet loaded. By 12.3 s it is.
		Assert.Contains("movie: Intro\nsound: IntroSoundtrack at volume 1", output.ToString());
		Assert.DoesNotContain("level loaded: Level1", output.ToString());
		Engine.Run(3.1f);
		Assert.Contains("level loaded: Level1", output.ToString());
	}

	[Fact]
	public void EscapeSkipsTheCurrentSplash()
	{
		Load(Scenes.splash);
		GUITexture[] splashes = Object.FindObjectOfType<SplashScreenManager>().splashScreens;

		// GetKeyUp reports the released key until Input.EndFrame resets it to None.
		Input.ReleaseKey(KeyCode.Escape);
		Engine.RunFrame();

		Assert.False(splashes[0].gameObject.active);
		Assert.True(splashes[1].gameObject.active);
	}

	[Fact]
	public void LowShaderLevelHoldsTheSplashesBehindAWarning()
	{
		// With a shader level below the default 30, the warning shows and the splashes wait.
		SystemInfo.graphicsShaderLevel = 10;
		Load(Scenes.splash);
		GUITexture[] splashes = Object.FindObjectOfType<SplashScreenManager>().splashScreens;
		Engine.Run(1f);
		Assert.Contains("label: WARNING!", output.ToString());
		Assert.False(splashes[0].gameObject.active);

		// The group sits at (412, 284) from the top; Continue is at (0, 130) in it, Exit at (110, 130).
		Engine.Click(450f, 768f - 430f);
		// The click at (450, 338) is 768 − 338 = 430 from the top in GUI terms, inside Continue at
		// (412, 414) on screen. This releases the splashes without quitting.
		Assert.True(splashes[0].gameObject.active);
		Assert.False(Application.isQuitRequested);
	}

	[Fact]
	public void ExitOnTheWarningQuits()
	{
		SystemInfo.graphicsShaderLevel = 10;
		Load(Scenes.splash);

		// 560 is 412 + 110 + 38, the same depth into Exit as the Continue click went into
		// Continue.
		Engine.Click(560f, 768f - 430f);

		Assert.True(Application.isQuitRequested);
	}

	[Fact]
	public void TheWindowsPlayerRestoresTheSavedResolution()
	{
		// The platform is the Windows player, and the prefs hold a full-screen 800×600.
		Application.platform = RuntimePlatform.WindowsPlayer;
		PlayerPrefs.SetInt("PW_FULLSCREEN", 1);
		PlayerPrefs.SetInt("PW_SCREEN_WIDTH", 800);
		PlayerPrefs.SetInt("PW_SCREEN_HEIGHT", 600);

		Load(Scenes.splash);

		Assert.Equal(800, Screen.width);
		Assert.Equal(600, Screen.height);
		Assert.True(Screen.fullScreen);
		// The splash inset follows the new screen size: (−400, −300, 800, 600).
		Assert.Equal(new Rect(-400f, -300f, 800f, 600f), Object.FindObjectOfType<SplashScreenManager>().splashScreens[1].pixelInset);
	}

	[Fact]
	public void AnimatedSplashScenePlaysItsAnimationFadesSplashesAndLoadsTheLevel()
	{
		GameObject scene = new GameObject("SplashScene");
		// The object stays inactive while its components are added and their fields set, so Awake
		// waits until active turns true.
		scene.active = false;
		Animation sceneAnimation = scene.AddComponent<Animation>();
		sceneAnimation.AddClip("SplashScene", 10f);
		SplashScreenFadeInOut fadeInOut = scene.AddComponent<SplashScreenFadeInOut>();
		GameObject splash = new GameObject("Splash");
		Animation fade = splash.AddComponent<Animation>();
		fade.AddClip("Splash_Fade_In", 1f);
		fadeInOut.splashScreens = new GUITexture[] { splash.AddComponent<GUITexture>() };
		fadeInOut.levelName = Scenes.level;
		scene.active = true;
		Engine.RunFrame();
		Assert.True(sceneAnimation.isPlaying);
		Assert.Equal(new Rect(-512f, -384f, 1024f, 768f), fadeInOut.splashScreens[0].pixelInset);

		fadeInOut.ShowSplash(0);
		// The fade clip is 1 s long; when shown, it plays forwards at 0.5.
		Assert.Equal(0.5f, fade["Splash_Fade_In"].speed);
		Assert.True(fade.isPlaying);
		fadeInOut.HideSplash(0);
		// Hiding plays the clip backwards from its end: speed −0.5, time at the clip's 1 s length.
		Assert.Equal(-0.5f, fade["Splash_Fade_In"].speed);
		Assert.Equal(1f, fade["Splash_Fade_In"].time);

		// LoadLevel only records the name, so the level loads at the next frame.
		fadeInOut.LoadScreen();
		Engine.RunFrame();
		Assert.Contains("level loaded: Level1", output.ToString());
	}
}
