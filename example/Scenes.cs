/*
 * The two scenes as Unity would load them, built for Application.LoadLevel: the splash scene and
 * the first level. Art is blank. The level is laid out in screen pixels: its camera looks at the
 * turret places, and the GUI camera, far to the side, at the turret menu and the tutorial, whose
 * clickable parts are on layer 10.
 */
using System;
using System.IO;
using UnityEngine;

public static class Scenes
{
	public const string splash = "Splash";
	public const string level = "Level1";
	static readonly Vector3 guiOrigin = new Vector3(10000f, 0f, 0f);

	public static void Register()
	{
		// Engine.LoadLevel calls this after removing every object that DontDestroyOnLoad did not
		// keep, and holds back Awake until it returns, so the builders below can wire fields in
		// any order; an unknown name throws out of that load.
		Application.sceneLoader = delegate(string name)
		{
			if (name == splash)
			{
				BuildSplash();
			}
			else if (name == level)
			{
				BuildLevel();
			}
			else
			{
				throw new ArgumentException("no scene named " + name);
			}
		};
	}

	static void BuildSplash()
	{
		SplashScreenManager manager = new GameObject("SplashScreenManager").AddComponent<SplashScreenManager>();
		manager.levelName = level;
		GameObject movie = new GameObject("IntroMovie");
		// Built inactive: Engine.LoadLevel awakens only active objects, and a behaviour that never
		// woke gets no Start or Update, so the intro movie stays idle while inactive.
		movie.active = false;
		movie.AddComponent<AudioSource>();
		SplashScreenMovie splashScreenMovie = movie.AddComponent<SplashScreenMovie>();
		// The movie runs 3 seconds of frame time, then MovieTexture.Advance drops it from the
		// playing list because loop is false.
		splashScreenMovie.movieTexture = new MovieTexture("Intro", 3f);
		splashScreenMovie.movieTexture.audioClip = new AudioClip("IntroSoundtrack");
		manager.splashScreens = new GUITexture[] { Splash("Splash1"), Splash("Splash2"), movie.AddComponent<GUITexture>() };
	}

	static GUITexture Splash(string name)
	{
		GameObject splashScreen = new GameObject(name);
		splashScreen.active = false;
		// The first clip added becomes the one Play starts; this one moves nothing, so only its
		// playing state and time change.
		splashScreen.AddComponent<Animation>().AddClip("Splash_Fade_In", 1f);
		return splashScreen.AddComponent<GUITexture>();
	}

	static void BuildLevel()
	{
		new GameObject("PlayerStats").AddComponent<PlayerStats>();
		GameObject sound = new GameObject("SoundManager");
		sound.AddComponent<AudioSource>();
		SoundManager soundManager = sound.AddComponent<SoundManager>();
		soundManager.mouseUpSound = new AudioClip("MouseUp");
		soundManager.buildEffect = new AudioClip("BuildEffect");
		soundManager.waveAlarm = new AudioClip("WaveAlarm");
		soundManager.enemyEscaped = new AudioClip("EnemyEscaped");
		soundManager.airDown = new AudioClip("AirDown");
		soundManager.dirigibleDown = new AudioClip("DirigibleDown");
		soundManager.victory = new AudioClip("Victory");
		soundManager.defeat = new AudioClip("Defeat");
		// The music gets two more sources on children, apart from the SoundManager's own source
		// for effects; neither is under units, so SetUnitsAudioVolume leaves them alone.
		soundManager.levelAudio = Make("LevelMusic", sound.transform, 0f, 0f).AddComponent<AudioSource>();
		soundManager.levelAudio.clip = new AudioClip("LevelMusic");
		soundManager.menuAudio = Make("MenuMusic", sound.transform, 0f, 0f).AddComponent<AudioSource>();
		soundManager.menuAudio.clip = new AudioClip("MenuMusic");

		LevelGUI levelGUI = new GameObject("LevelGUI").AddComponent<LevelGUI>();
		Camera guiCamera = Make("GUICamera", null, 0f, 0f).AddComponent<Camera>();
		// The GUI camera ends up at (10000, 0, -100), the same depth as the level camera below.
		guiCamera.transform.localPosition = guiOrigin - new Vector3(0f, 0f, 100f);

		SceneManager sceneManager = new GameObject("SceneManager").AddComponent<SceneManager>();
		// The file is read from a Levels folder beside the program; File.ReadAllText throws when
		// it is missing, and that exception leaves Engine.LoadLevel. SceneManager.Start turns the
		// text into levelInfo.
		sceneManager.levelFile = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Levels", "Level1.xml")));
		sceneManager.levelCamera = Make("LevelCamera", null, 0f, 0f).AddComponent<Camera>();
		sceneManager.levelCamera.transform.localPosition = new Vector3(0f, 0f, -100f);
		sceneManager.sellMenuGUI = BuildSellMenu(guiCamera);
		// upgradeCosts has one entry fewer than sellCosts, so every reachable level has a sell
		// price. For the heavy gun, level 1 upgrades for 100 and level 2 for 200. At level 3, 3 >
		// 2 makes GetUpgradeCost return 0, and selling at level 3 pays sellCosts[2] = 190.
		BuildTurret(-200f, 0f, WeaponUtils.WeaponType.HEAVY_GUN, new int[] { 100, 200 }, new int[] { 40, 90, 190 });
		BuildTurret(200f, 100f, WeaponUtils.WeaponType.CANNON, new int[] { 250 }, new int[] { 100, 220 });

		// SetUnitsAudioVolume changes every AudioSource below this object, here the tank's engine
		// sound.
		sceneManager.units = Make("Units", null, 0f, -300f);
		GameObject tank = Make("Tank", sceneManager.units.transform, 0f, 0f);
		tank.AddComponent<AudioSource>().clip = new AudioClip("TankEngine");
		UnitHealthGUI healthBar = Make("HealthBar", tank.transform, 0f, 20f).AddComponent<UnitHealthGUI>();
		healthBar.gameObject.AddComponent<ScreenQuad>();
		healthBar.lifeBar = healthBar.gameObject;
		healthBar.transform.localScale = new Vector3(28f, 3f, 1f);
		GameObject smoke = Make("Smoke", null, 300f, -200f);
		smoke.AddComponent<ParticleEmitter>();
		smoke.AddComponent<SmokeParticlesScene>();

		BuildTutorial(guiCamera, levelGUI);
	}

	static void BuildTurret(float x, float y, WeaponUtils.WeaponType type, int[] upgradeCosts, int[] sellCosts)
	{
		GameObject place = Make("TurretPlace", null, x, y);
		// A 64-unit cube around the place. It stays on the default layer, so PickTurretPlace's
		// mask (~(1 << 10)) can hit it.
		place.AddComponent<BoxCollider>().size = new Vector3(64f, 64f, 64f);
		TurretPlace turretPlace = place.AddComponent<TurretPlace>();
		// The weapon is a child named after its enum value (for example HEAVY_GUN). SellTurret
		// destroys only this child and leaves the place standing, and EnterTurretView centres on
		// this child's position.
		turretPlace.currentWeapon = Make(type.ToString(), place.transform, 0f, 0f).AddComponent<Weapon>();
		turretPlace.currentWeapon.type = type;
		turretPlace.currentWeapon.upgradeCosts = upgradeCosts;
		turretPlace.currentWeapon.sellCosts = sellCosts;
		turretPlace.hasTurret = true;
	}

	static SellMenuGUI BuildSellMenu(Camera guiCamera)
	{
		GameObject root = Make("SellMenu", null, guiOrigin.x, 0f);
		SellMenuGUI menu = root.AddComponent<SellMenuGUI>();
		menu.guiCamera = guiCamera;
		menu.buttonUpgrade = Part<GUIButtonUpgrade>("ButtonUpgrade", root.transform, -300f);
		menu.turretInfo = Part<GUITurretInfo>("TurretInfo", root.transform, 0f);
		menu.buttonSell = Part<GUIButtonSell>("ButtonSell", root.transform, 300f);
		// The view button has no slide clip, so it keeps its place while the three parts move.
		menu.buttonTurretView = Button("ButtonTurretView", root.transform, 0f, -200f);
		menu.buttonTurretView.AddComponent<GUISelectable>();
		// The cost and level texts are children of the sliding parts, so they ride along with
		// them.
		menu.upgradeCostText = Make("UpgradeCost", menu.buttonUpgrade.transform, 0f, 0f).AddComponent<TextMesh>();
		menu.sellCostText = Make("SellCost", menu.buttonSell.transform, 0f, 0f).AddComponent<TextMesh>();
		menu.levelText = Make("TurretLevel", menu.turretInfo.transform, 0f, 0f).AddComponent<TextMesh>();
		// All five icons share one spot on the info panel.
		menu.heavyGunIcon = Make("HeavyGunIcon", menu.turretInfo.transform, -40f, 0f);
		menu.cannonIcon = Make("CannonIcon", menu.turretInfo.transform, -40f, 0f);
		menu.flakCannonIcon = Make("FlakCannonIcon", menu.turretInfo.transform, -40f, 0f);
		menu.artilleryIcon = Make("ArtilleryIcon", menu.turretInfo.transform, -40f, 0f);
		menu.teslaIcon = Make("TeslaIcon", menu.turretInfo.transform, -40f, 0f);
		// The menu starts hidden with every descendant. Being inactive at load, its behaviours are
		// not awoken then.
		root.SetActiveRecursively(false);
		return menu;
	}

	/// <summary>A sliding part of the menu: its clip brings it up from below the screen.</summary>
	static GameObject Part<T>(string name, Transform parent, float x) where T : GUIMenuPart
	{
		// The part starts at y -500. Its 0.5 s clip runs from that start position to (x, -300).
		// Show plays it up, Hide plays it back from the end down to -500, and Dock samples time 0,
		// which also puts it at -500.
		GameObject part = Button(name, parent, x, -500f);
		part.AddComponent<Animation>().AddClip("Slide", 0.5f, part.transform.localPosition, new Vector3(x, -300f, 0f));
		part.AddComponent<T>();
		return part;
	}

	static GameObject Button(string name, Transform parent, float x, float y)
	{
		GameObject button = Make(name, parent, x, y);
		// Layer 10 is the layer PickTurretPlace masks out, so a level click never hits a button.
		// The 120×40×10 box is what the GUI camera's clicks can hit.
		button.layer = 10;
		button.AddComponent<BoxCollider>().size = new Vector3(120f, 40f, 10f);
		// The renderer gives GUISelectable a material to tint.
		button.AddComponent<MeshRenderer>();
		return button;
	}

	static void BuildTutorial(Camera guiCamera, LevelGUI levelGUI)
	{
		GameObject root = Make("Tutorial", null, guiOrigin.x, 0f);
		TutorialGUI tutorial = root.AddComponent<TutorialGUI>();
		tutorial.guiCamera = guiCamera;
		tutorial.levelGUI = levelGUI;
		// Continue sits on the right and skip on the left, both 350 below the GUI centre.
		tutorial.continueText = Button("ContinueText", root.transform, 300f, -350f);
		tutorial.skipText = Button("SkipText", root.transform, -300f, -350f);
		tutorial.continueText.AddComponent<GUISelectable>();
		tutorial.skipText.AddComponent<GUISelectable>();
		tutorial.backGround = Make("BackGround", root.transform, 0f, 0f);
		tutorial.backGround.AddComponent<ScreenQuadCentered>();
		tutorial.text = Make("TutorialText", root.transform, 0f, 100f).AddComponent<TextMesh>();
		tutorial.videoTut = Make("VideoTut", root.transform, -100f, -100f);
		tutorial.videoTut.AddComponent<ScreenQuad>();
		tutorial.arrow = Make("Arrow", root.transform, 0f, 0f);
		tutorial.arrow.AddComponent<Animation>().AddClip("ArrowAnimation", 1f);
		tutorial.arrow.AddComponent<ArrowAnimation>();
		tutorial.rightBar1 = Make("RightBar1", root.transform, 450f, 0f);
		tutorial.rightBar2 = Make("RightBar2", root.transform, 450f, 0f);
		// text.gameObject is the TextMesh's own object, so the label is listed as a GameObject
		// like the rest.
		tutorial.common = new GameObject[] { tutorial.continueText, tutorial.skipText, tutorial.backGround, tutorial.text.gameObject, tutorial.videoTut };
		tutorial.tutorial1 = new GameObject[] { tutorial.arrow, tutorial.rightBar1 };
		tutorial.tutorial1Positions = new Vector3[7];
		// The seven arrow spots share x 400 and step down 60 each: i = 0 gives y 300, and i = 6
		// gives 300 - 360 = -60.
		for (int i = 0; i < 7; i++)
		{
			tutorial.tutorial1Positions[i] = new Vector3(400f, 300f - 60f * i, 0f);
		}
		tutorial.tutorial2 = Page(root, 2);
		tutorial.tutorial3 = Page(root, 3);
		tutorial.tutorial4 = Page(root, 4);
		tutorial.tutorial5 = Page(root, 5);
		tutorial.tutorial6 = Page(root, 6);
		tutorial.tutorial7 = Page(root, 7);
		tutorial.tutorial8 = Page(root, 8);
		tutorial.tutorial9 = Page(root, 9);
		tutorial.tutorial10 = Page(root, 10);
		tutorial.movieTexture2 = new MovieTexture("Tutorial2", 4f);
		tutorial.movieTexture3 = new MovieTexture("Tutorial3", 4f);
		tutorial.movieTexture4 = new MovieTexture("Tutorial4", 4f);
		tutorial.movieTexture5 = new MovieTexture("Tutorial5", 4f);
		// Unlike the other pages, page 6 takes an array of movies, here holding one. Every
		// tutorial movie runs 4 seconds.
		tutorial.movieTexture6 = new MovieTexture[] { new MovieTexture("Tutorial6", 4f) };
		tutorial.movieTexture7 = new MovieTexture("Tutorial7", 4f);
		tutorial.movieTexture8 = new MovieTexture("Tutorial8", 4f);
		tutorial.movieTexture9 = new MovieTexture("Tutorial9", 4f);
		tutorial.movieTexture10 = new MovieTexture("Tutorial10", 4f);
		root.SetActiveRecursively(false);
	}

	static GameObject[] Page(GameObject root, int index)
	{
		// Each page is a one-element array holding an empty child, named TutorialPage2 to
		// TutorialPage10, at the root's centre.
		return new GameObject[] { Make("TutorialPage" + index, root.transform, 0f, 0f) };
	}

	/// <summary>
	/// With a null parent the object is a scene root. x and y are local to the parent, and z is
	/// always 0.
	/// </summary>
	static GameObject Make(string name, Transform parent, float x, float y)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.parent = parent;
		gameObject.transform.localPosition = new Vector3(x, y, 0f);
		return gameObject;
	}
}
