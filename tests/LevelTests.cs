/*
 * Tests of the host example's level scene: the turret menu opened by a click on a built
 * turret, and the tutorial walked by Continue and Skip clicks.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class LevelTests : EngineTest
{
	// Screen points of the level scene: the two turrets, the menu's buttons and the tutorial's labels.
	const float heavyGunX = 312f, heavyGunY = 384f, cannonX = 712f, cannonY = 484f;
	/// <summary>
	/// Like Input.mousePosition, buttonsY and labelsY count from the bottom of the screen.
	/// GUI.Button flips them, so on the default 768-high screen 84 becomes 768 − 84 = 684 from the
	/// top.
	/// </summary>
	const float upgradeX = 212f, sellX = 812f, buttonsY = 84f, turretViewX = 512f, turretViewY = 184f;
	const float continueX = 812f, skipX = 212f, labelsY = 34f;

	SellMenuGUI menu;
	TurretPlace heavyGunPlace;

	public LevelTests()
	{
		// Every test starts on a freshly built level scene, so it starts with the level's own
		// values, such as 300 treasure.
		Load(Scenes.level);
		menu = SceneManager.Instance.sellMenuGUI;
		// FindObjectOfType returns the first TurretPlace in the world's object list. The tests
		// take that to be the heavy gun's place and check it through its currentWeapon after
		// clicks at (312, 384).
		heavyGunPlace = Object.FindObjectOfType<TurretPlace>();
	}

	void OpenMenuOn(float x, float y)
	{
		// A second of frames follows the click, because the menu ignores its buttons until then
		// (see ClicksWaitWhileTheMenuSlidesIn).
		Engine.Click(x, y);
		Engine.Run(1f);
	}

	[Fact]
	public void ClickOnATurretOpensItsMenuAndTheButtonsUpgradeSellAndView()
	{
		// On a 1024×768 screen, ScreenPointToRay turns (312, 384) into an offset of (−200, 0) from
		// the camera. The cannon's (712, 484) becomes (200, 100).
		OpenMenuOn(heavyGunX, heavyGunY);
		Assert.Equal(new string[] { "100", "40", "1" }, new string[] { menu.upgradeCostText.text, menu.sellCostText.text, menu.levelText.text });
		Assert.True(menu.heavyGunIcon.active);
		Assert.False(menu.cannonIcon.active);

		Engine.Click(upgradeX, buttonsY);
		// The upgrade costs the 100 the menu showed: 300 − 100 = 200. The menu then shows the
		// level 2 prices.
		Assert.Equal(200, SceneManager.Instance.levelInfo.treasure);
		Assert.Equal(2, heavyGunPlace.currentWeapon.level);
		Assert.Equal(new string[] { "200", "90", "2" }, new string[] { menu.upgradeCostText.text, menu.sellCostText.text, menu.levelText.text });

		Engine.Click(sellX, buttonsY);
		// The sale pays the 90 shown after the upgrade: 200 + 90 = 290. The place is left without
		// a turret or weapon.
		Assert.Equal(290, SceneManager.Instance.levelInfo.treasure);
		Assert.False(heavyGunPlace.hasTurret);
		Assert.Null(heavyGunPlace.currentWeapon);

		OpenMenuOn(cannonX, cannonY);
		Assert.True(menu.cannonIcon.active);
		Engine.Click(turretViewX, turretViewY);
		// The turret view button moves the level camera and closes the menu in the same click.
		Assert.Equal(new Vector3(200f, 100f, -100f), SceneManager.Instance.levelCamera.transform.position);
		Assert.False(menu.gameObject.active);
	}

	[Fact]
	public void UpgradeNeedsTheMoneyAndItsCostGoesBlankAtTheTopLevel()
	{
		// The treasure is one short of the cannon's 250 upgrade, so the click changes nothing and
		// the cost stays shown.
		SceneManager.Instance.levelInfo.treasure = 249;
		OpenMenuOn(cannonX, cannonY);
		Engine.Click(upgradeX, buttonsY);
		Assert.Equal(249, SceneManager.Instance.levelInfo.treasure);
		Assert.Equal("250", menu.upgradeCostText.text);

		// A treasure exactly equal to the cost is enough: 250 − 250 = 0. At level 2 the cost text
		// goes empty, which the test reads as the top level.
		SceneManager.Instance.levelInfo.treasure = 250;
		Engine.Click(upgradeX, buttonsY);
		Assert.Equal(0, SceneManager.Instance.levelInfo.treasure);
		Assert.Equal(string.Empty, menu.upgradeCostText.text);
		Assert.Equal("2", menu.levelText.text);
	}

	[Fact]
	public void ClicksWaitWhileTheMenuSlidesIn()
	{
		Engine.Click(heavyGunX, heavyGunY);
		// No frames run between the two clicks, so the menu is still sliding in and the upgrade
		// click is lost: level 1, treasure 300.
		Engine.Click(upgradeX, buttonsY);

		Assert.Equal(1, heavyGunPlace.currentWeapon.level);
		Assert.Equal(300, SceneManager.Instance.levelInfo.treasure);
	}

	[Fact]
	public void ClickElsewhereClosesTheMenu()
	{
		OpenMenuOn(heavyGunX, heavyGunY);
		// (512, 600) is (0, 216) from the screen's centre, away from both turrets, so the click
		// closes the menu.
		OpenMenuOn(512f, 600f);

		// The closed menu parks its upgrade button at (−300, −500), so a click at the button's
		// usual point misses it.
		Assert.Equal(new Vector3(-300f, -500f, 0f), menu.buttonUpgrade.transform.localPosition);
		Engine.Click(upgradeX, buttonsY);
		Assert.Equal(1, heavyGunPlace.currentWeapon.level);
	}

	[Fact]
	public void TutorialWalksFromPageOneToFiveByContinueAndRestoresTheLevel()
	{
		TutorialGUI tutorial = Object.FindObjectOfType<TutorialGUI>();
		AudioSource tank = SceneManager.Instance.units.GetComponentsInChildren<AudioSource>()[0];
		// The tutorial ends with timeScale at 1, not at the 2 set here.
		Time.timeScale = 2f;
		tutorial.Show(1);
		Assert.Equal(0f, tank.volume);
		Assert.StartsWith("THE RIGHT BAR", tutorial.text.text);

		// A held button highlights the label under it.
		Input.mousePosition = new Vector3(continueX, labelsY, 0f);
		// GetMouseButtonUp needs the button held in the previous frame and released in this one,
		// so the press and the release each take a frame. While the button is held, the label
		// under it turns yellow.
		Input.SetMouseButton(true);
		Engine.RunFrame();
		Assert.Equal(Color.yellow, tutorial.continueText.renderer.material.color);
		Input.SetMouseButton(false);
		Engine.RunFrame();
		Assert.Equal(Color.white, tutorial.continueText.renderer.material.color);
		Assert.EndsWith("build and upgrade your towers.", tutorial.text.text);

		// Six Continue clicks reach the ground units page and three more the heavy-gun page, which
		// plays the Tutorial5 movie. One more click closes the tutorial.
		for (int i = 0; i < 6; i++)
		{
			Engine.Click(continueX, labelsY);
		}
		Assert.StartsWith("GROUND UNITS PATH", tutorial.text.text);
		Engine.Click(continueX, labelsY);
		Engine.Click(continueX, labelsY);
		Engine.Click(continueX, labelsY);
		Assert.StartsWith("HEAVY-GUN TOWER", tutorial.text.text);
		Assert.Contains("movie: Tutorial5", output.ToString());
		Assert.True(tutorial.gameObject.active);

		Engine.Click(continueX, labelsY);
		Assert.False(tutorial.gameObject.active);
		Assert.Equal(LevelGUI.LevelGUIStatus.LEVEL_RUNNING, LevelGUI.guiStatus);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, tank.volume);
	}

	[Fact]
	public void SkipClosesTheTutorialAtOnce()
	{
		TutorialGUI tutorial = Object.FindObjectOfType<TutorialGUI>();
		// Skip works from page 6 without going through the later pages.
		tutorial.Show(6);

		Engine.Click(skipX, labelsY);

		Assert.False(tutorial.gameObject.active);
		Assert.Equal(LevelGUI.LevelGUIStatus.LEVEL_RUNNING, LevelGUI.guiStatus);
	}

	[Fact]
	public void ClicksInTheLevelWaitWhileATutorialShows()
	{
		Object.FindObjectOfType<TutorialGUI>().Show(5);

		OpenMenuOn(heavyGunX, heavyGunY);

		// While a tutorial shows, the turret click is ignored: the menu stays closed and the
		// status stays LEVEL_TUTORIAL.
		Assert.False(menu.gameObject.active);
		Assert.Equal(LevelGUI.LevelGUIStatus.LEVEL_TUTORIAL, LevelGUI.guiStatus);
	}
}
