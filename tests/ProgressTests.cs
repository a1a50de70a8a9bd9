/*
 * Tests of the level setup from its file, affording a weapon, the player's progress and
 * settings, and the sound manager.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class ProgressTests : EngineTest
{
	static PlayerStats NewPlayerStats()
	{
		// AddComponent on a new, active object runs Awake at once, so the stats are loaded from
		// PlayerPrefs, or created there, before this returns. Each call makes another reader of
		// the same saved prefs.
		return new GameObject("PlayerStats").AddComponent<PlayerStats>();
	}

	static LevelInfo ReadLevel(string xml)
	{
		// Wraps the XML in a TextAsset, the form LevelUtils.GetLevelInfo takes.
		return LevelUtils.GetLevelInfo(new TextAsset(xml));
	}

	[Fact]
	public void LevelStartLoadsTheLevelFile()
	{
		Load(Scenes.level);
		LevelInfo info = SceneManager.Instance.levelInfo;

		// The test expects these values from the level file at the starting difficulty.
		Assert.Equal(300, info.treasure);
		Assert.True(info.heavyGunAvailable && info.cannonAvailable);
		Assert.False(info.artilleryAvailable || info.flakCannonAvailable || info.teslaAvailable);
		Assert.Equal(1, info.level);
		Assert.Equal(20, info.lives);
		Assert.Equal(20, info.maxLives);
		Assert.Equal(new int[] { 18, 10, 1 }, new int[] { info.stars3, info.stars2, info.stars1 });
	}

	[Fact]
	public void LevelSetupTakesExpertMoneyAndKeepsDefaultsOfMissingElements()
	{
		PlayerStats stats = NewPlayerStats();
		string level = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Levels", "Level1.xml"));
		// At difficulty 2 the treasure comes from the expert_starting_mouney element (200). With
		// that element renamed, the normal 300 is used.
		stats.SetDifficulty(2);
		Assert.Equal(200, ReadLevel(level).treasure);
		Assert.Equal(300, ReadLevel(level.Replace("expert_starting_mouney", "other")).treasure);

		// Elements that are left out keep LevelInfo's defaults, here 0 treasure and 10000 for
		// stars1. An availability of 2 reads as not available, 1 as available.
		LevelInfo empty = ReadLevel("<data><heavy_gun available='2'/><cannon available='1'/></data>");
		Assert.False(empty.heavyGunAvailable);
		Assert.True(empty.cannonAvailable);
		Assert.Equal(0, empty.treasure);
		Assert.Equal(10000, empty.stars1);
	}

	[Fact]
	public void LevelSetupThrowsOnAMissingAttributeOrNonNumericText()
	{
		NewPlayerStats();
		// A lives element without the attribute the reader wants throws NullReferenceException.
		// Non-numeric text throws FormatException instead of falling back to a default.
		Assert.Throws<NullReferenceException>(() => ReadLevel("<data><lives count='3'/></data>"));
		Assert.Throws<FormatException>(() => ReadLevel("<data><level number='one'/></data>"));
	}

	[Fact]
	public void EnoughMoneyComparesTheWeaponsCostWithTheTreasure()
	{
		LevelInfo info = new LevelInfo();
		info.treasure = 100;
		info.cannonCost = 100;
		info.teslaCost = 101;

		// Equal cost and treasure is enough (100 against 100), 101 is not, and NONE reports false.
		Assert.True(info.EnoughMoney(WeaponUtils.WeaponType.CANNON));
		Assert.False(info.EnoughMoney(WeaponUtils.WeaponType.TESLA));
		Assert.False(info.EnoughMoney(WeaponUtils.WeaponType.NONE));
	}

	[Fact]
	public void FirstRunOpensLevelOneAndVictoriesKeepTheBestStarsAndUnlockTheNextLevel()
	{
		PlayerStats stats = NewPlayerStats();
		// A first run writes 24 entries: −1 for level one and −2 for the 23 others, with version
		// 2.
		Assert.Equal("-1" + string.Concat(System.Linq.Enumerable.Repeat(",-2", 23)), PlayerPrefs.GetString("PW_LEVEL_STATS"));
		Assert.Equal(2, PlayerPrefs.GetInt("PW_VERSION"));

		// A second, poorer win on level one keeps the best stars (2) but takes the lives of the
		// latest win (12). It also turns level two from −2 into −1.
		stats.SaveLevelVictory(1, 2, 15, 1);
		stats.SaveLevelVictory(1, 1, 12, 1);
		PlayerStats.LevelStats first = stats.GetLevelStats(0);
		Assert.Equal(new int[] { 2, -1, 1, 12 }, new int[] { first.stats, first.expStats, first.mode, first.lives });
		Assert.Equal(-1, stats.GetLevelStats(1).stats);
		Assert.Equal(-1, stats.GetLevelStats(1).expStats);

		// Mode 10 fills the expert fields, expStats 3 and expLives 40, and leaves stats at −1. A
		// new PlayerStats reads this back, so the win was written to PlayerPrefs, and level three
		// opens.
		stats.SaveLevelVictory(2, 3, 40, 10);
		PlayerStats.LevelStats second = NewPlayerStats().GetLevelStats(1);
		Assert.Equal(new int[] { -1, 3, 10, 40 }, new int[] { second.stats, second.expStats, second.mode, second.expLives });
		Assert.Equal(-1, stats.GetLevelStats(2).stats);

		// ResetLevels returns to the first-run values: −1 for level one and −2 for the rest.
		stats.ResetLevels();
		Assert.Equal(-1, stats.GetLevelStats(0).stats);
		Assert.Equal(-2, stats.GetLevelStats(1).expStats);
	}

	[Fact]
	public void SavesWithoutVersionAreConvertedOnce()
	{
		// Saved stats without a PW_VERSION key are converted when PlayerStats loads. The values
		// expected for each level are pinned below.
		PlayerPrefs.SetString("PW_LEVEL_STATS", "3,2,0,-1");
		PlayerStats stats = NewPlayerStats();
		Assert.Equal(new int[] { 10, 3, 100, 100 }, new int[] { stats.GetLevelStats(0).mode, stats.GetLevelStats(0).expStats, stats.GetLevelStats(0).lives, stats.GetLevelStats(0).expLives });
		Assert.Equal(68, stats.GetLevelStats(1).lives);
		Assert.Equal(10, stats.GetLevelStats(2).lives);
		Assert.Equal(1, stats.GetLevelStats(3).mode);

		// A win's 50 lives survive a reload, so the conversion does not run again once the version
		// is saved.
		stats.SaveLevelVictory(1, 3, 50, 1);
		Assert.Equal(50, NewPlayerStats().GetLevelStats(0).lives);
	}

	[Fact]
	public void SettingsAreSavedAtOnceAndVolumesReachTheSoundManager()
	{
		// A volume saved before the scene loads reaches the sound manager at start.
		PlayerPrefs.SetFloat("PW_SOUND", 0.5f);
		Load(Scenes.level);
		PlayerStats stats = PlayerStats.Instance;
		Assert.Equal(0.5f, SoundManager.Instance.SoundVolume);

		stats.SetSound(0.4f);
		stats.SetMusic(0.8f);
		stats.SetDifficulty(2);
		stats.SetGraphicsQuality(3);
		Assert.Equal(0.4f, PlayerPrefs.GetFloat("PW_SOUND"));
		Assert.Equal(0.4f, SoundManager.Instance.SoundVolume);
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("PW_MUSIC"));
		// Music at 0.8 gives the level track 0.6, checked to five decimals.
		Assert.Equal(0.6f, SoundManager.Instance.levelAudio.volume, 5);
		Assert.Equal(2, PlayerPrefs.GetInt("PW_DIFFICULTY"));
		Assert.Equal(3, PlayerPrefs.GetInt("UnityGraphicsQuality"));

		// SetCustomCursor toggles: the first call saves 0 and shows the system cursor, and the
		// second hides it.
		stats.SetCustomCursor();
		Assert.Equal(0, PlayerPrefs.GetInt("PW_CustomCursor"));
		Assert.True(Screen.showCursor);
		stats.SetCustomCursor();
		Assert.False(Screen.showCursor);

		// The default of −1 shows the key is absent until SaveFullScreen writes it.
		Assert.Equal(-1, PlayerPrefs.GetInt("PW_FULLSCREEN", -1));
		Screen.fullScreen = true;
		stats.SaveFullScreen();
		Assert.Equal(1, PlayerPrefs.GetInt("PW_FULLSCREEN"));
	}

	[Fact]
	public void SoundManagerStaysOneAndSwitchesMusic()
	{
		Load(Scenes.level);
		SoundManager first = SoundManager.Instance;
		// The manager registers itself in Globals.
		Assert.Same(first, Globals.Instance.soundManager);
		// The copy in the reloaded scene destroys itself, and the kept first one stays.
		Load(Scenes.level);
		Assert.Same(first, SoundManager.Instance);
		Assert.Same(first, Object.FindObjectOfType<SoundManager>());

		// Sounds are printed with their name and volume, and the defeat sound stops the level
		// music.
		first.PlayWaveAlarmSound();
		Assert.Contains("sound: WaveAlarm at volume 0.35", output.ToString());
		first.PlayLevelAudio();
		Assert.True(first.levelAudio.isPlaying && !first.menuAudio.isPlaying);
		first.PlayMenuAudio();
		Assert.True(first.menuAudio.isPlaying && !first.levelAudio.isPlaying);
		first.PlayLevelAudio();
		first.PlayDefeatSound();
		Assert.False(first.levelAudio.isPlaying);
		Assert.Contains("sound: Defeat at volume 1", output.ToString());
	}
}
