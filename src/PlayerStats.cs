/*
 * Keeps the player's progress and settings in PlayerPrefs and exposes them through the Instance
 * set in Awake. Five per-level integer arrays (stars, expert stars, mode, lives and expert lives)
 * are stored as comma-separated strings. LoadPlayerStats parses them once, and SavePlayerStats
 * writes them all back after every setter, so each change is saved at once. Array indexes are
 * 0-based, while SaveLevelVictory takes a 1-based level number.
 */
using UnityEngine;

public class PlayerStats : MonoBehaviour {
	public const int NUMBER_OF_LEVELS = 24;		// number of playable levels
    public const int MAX_PAGES = 4;              // number of pages in main menu
    public const int MAX_HELP_PAGES = 2;         // number of help pages

    private static PlayerStats instance = null;
	public static PlayerStats Instance {
		get {
			return instance;
		}
	}

    /// <summary>
    /// Snapshot of one level's five stored values; stats holds normal-mode stars and expStats holds
    /// expert stars.
    /// </summary>
    public class LevelStats {
        public int mode;
        public int stats;
        public int expStats;
        public int lives;
        public int expLives;
    }

    // -2 - level unavailable
    // -1 - level available, but not played
    // 0-3 - number of stars
    private int[] levelModes;
    /// <summary>
    /// levelStats and levelExpertStats use the -2, -1 and 0-3 values above, while levelModes holds
    /// the mode from the last victory and is 1 by default.
    /// </summary>
    private int[] levelStats;
    private int[] levelExpertStats;
    /// <summary>
    /// Lives left at the last saved victory in each mode; 0 until a win is saved.
    /// </summary>
    private int[] levelLives;
    private int[] levelExpertLives;

    private int difficulty;
    private float sound;
    private float music;
    private bool isFirstTime;
    private int graphicsQuality;
    private int customCursor;

    public int Difficulty {
        get { return difficulty; }
    }

    public float Sound {
        get { return sound; }
    }

    public float Music {
        get { return music; }
    }

    public int GraphicsQuality {
        get { return graphicsQuality; }
    }

    public bool CustomCursor {
        get { return customCursor == 1; }
    }

    /// <summary>
    /// Instance stays null until this Awake runs, and the saved data is loaded before Awake
    /// returns.
    /// </summary>
    private void Awake() {
        instance = this;

        LoadPlayerStats();
    }

    /// <summary>
    /// Volumes are pushed to SoundManager in Start, after every Awake has run.
    /// </summary>
    private void Start() {
        SoundManager.Instance.SoundVolume = sound;
        SoundManager.Instance.MusicVolume = music;
    }

    /// <summary>
    /// idx is 0-based and must be below each array's length. The returned object is a copy, so
    /// changing it does not alter the saved data.
    /// </summary>
    public LevelStats GetLevelStats(int idx) {
        LevelStats stats = new LevelStats();
        stats.mode = levelModes[idx];
        stats.stats = levelStats[idx];
        stats.expStats = levelExpertStats[idx];
        stats.lives = levelLives[idx];
        stats.expLives = levelExpertLives[idx];
        return stats;
    }

    /// <summary>
    /// Only normal-mode stars change here, and the score is stored as given even if it is lower
    /// than before.
    /// </summary>
    public void SetLevelStats(int idx, int score) {
        levelStats[idx] = score;
        SavePlayerStats();
    }

    /// <summary>
    /// Toggles between 1 and 0; the system cursor is shown only while the custom cursor is off.
    /// </summary>
    public void SetCustomCursor() {
        if (customCursor == 1) {
            customCursor = 0;
        } else {
            customCursor = 1;
        }
        SavePlayerStats();
        Screen.showCursor = !CustomCursor;
    }

    public void SetDifficulty(int v) {
        difficulty = v;
        SavePlayerStats();
    }

    public void SetSound(float v) {
        sound = v;
        SavePlayerStats();
        SoundManager.Instance.SoundVolume = sound;
    }

    public void SetMusic(float v) {
        music = v;
        SavePlayerStats();
        SoundManager.Instance.MusicVolume = music;
    }

    public void SetGraphicsQuality(int v) {
        graphicsQuality = v;
        SavePlayerStats();
    }

    private void LoadPlayerStats() {
        // Missing keys fall back to defaults: custom cursor on, graphics quality 5, difficulty 1,
        // and sound and music volumes of 1.0.
        customCursor = PlayerPrefs.GetInt("PW_CustomCursor", 1);
        graphicsQuality = PlayerPrefs.GetInt("UnityGraphicsQuality", 5);

        string levelStatsSt = PlayerPrefs.GetString("PW_LEVEL_STATS");
        // No saved stars string means a first run. A default is built with NUMBER_OF_LEVELS
        // entries: level 1 is unlocked (-1) and the rest are locked (-2), giving "-1" followed by
        // 23 ",-2" entries.
        if (levelStatsSt == string.Empty) {
            // mark this as a first run
            isFirstTime = true;

            for (int i = 1; i < NUMBER_OF_LEVELS; i++) {
                levelStatsSt += ",-2";
            }
            levelStatsSt = "-1" + levelStatsSt;
        }
        string[] tokens = levelStatsSt.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
        // The array length follows the stored token count, not NUMBER_OF_LEVELS, so a string with
        // fewer entries gives a shorter array.
        levelStats = new int[tokens.Length];
        for (int i = 0; i < levelStats.Length; i++) {
            levelStats[i] = System.Convert.ToInt32(tokens[i]);
        }

        difficulty = PlayerPrefs.GetInt("PW_DIFFICULTY", 1);
        sound = PlayerPrefs.GetFloat("PW_SOUND", 1.0f);
        music = PlayerPrefs.GetFloat("PW_MUSIC", 1.0f);

        string levelExpStatsSt = PlayerPrefs.GetString("PW_LEVEL_EXP_STATS");
        if (levelExpStatsSt == string.Empty) {
            for (int i = 1; i < NUMBER_OF_LEVELS; i++) {
                levelExpStatsSt += ",-2";
            }
            levelExpStatsSt = "-1" + levelExpStatsSt;
        }
        tokens = levelExpStatsSt.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
        levelExpertStats = new int[tokens.Length];
        for (int i = 0; i < levelExpertStats.Length; i++) {
            levelExpertStats[i] = System.Convert.ToInt32(tokens[i]);
        }

        // By default every level's mode is 1, and both lives strings default to all 0.
        string levelModesSt = PlayerPrefs.GetString("PW_LEVEL_MODS");
        if (levelModesSt == string.Empty) {
            for (int i = 1; i < NUMBER_OF_LEVELS; i++) {
                levelModesSt += ",1";
            }
            levelModesSt = "1" + levelModesSt;
        }
        tokens = levelModesSt.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
        levelModes = new int[tokens.Length];
        for (int i = 0; i < levelModes.Length; i++) {
            levelModes[i] = System.Convert.ToInt32(tokens[i]);
        }

        string levelLivesStr = PlayerPrefs.GetString("PW_LEVEL_LIVES");
        if (levelLivesStr == string.Empty) {
            for (int i = 1; i < NUMBER_OF_LEVELS; i++) {
                levelLivesStr += ",0";
            }
            levelLivesStr = "0" + levelLivesStr;
        }
        tokens = levelLivesStr.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
        levelLives = new int[tokens.Length];
        for (int i = 0; i < levelLives.Length; i++) {
            levelLives[i] = System.Convert.ToInt32(tokens[i]);
        }

        string levelExpLivesStr = PlayerPrefs.GetString("PW_LEVEL_EXP_LIVES");
        if (levelExpLivesStr == string.Empty) {
            for (int i = 1; i < NUMBER_OF_LEVELS; i++) {
                levelExpLivesStr += ",0";
            }
            levelExpLivesStr = "0" + levelExpLivesStr;
        }
        tokens = levelExpLivesStr.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
        levelExpertLives = new int[tokens.Length];
        for (int i = 0; i < levelExpertLives.Length; i++) {
            levelExpertLives[i] = System.Convert.ToInt32(tokens[i]);
        }

        // Only a first run saves here, so the built defaults are written before the check below.
        if (isFirstTime) {
            SavePlayerStats();
        }

        // When PW_VERSION is absent (0), every level with 0 or more stars gets mode 10 and has its
        // normal stars copied to expert stars. Both lives values are set to stars × 34, capped at
        // 100 and set to 10 when under 15. Example: 3 stars gives 102, stored as 100; 2 gives 68;
        // 0 gives 10. On a first run all entries are -1 or -2, so only the version key is written.
        int version = PlayerPrefs.GetInt("PW_VERSION", 0);
        if (version == 0) {
            for (int i = 0; i < levelStats.Length; i++) {
                if (levelStats[i] > -1) {
                    levelModes[i] = 10;
                    levelExpertStats[i] = levelStats[i];
                    levelLives[i] = levelStats[i] * 34;
                    levelExpertLives[i] = levelStats[i] * 34;
                    if (levelLives[i] > 100) {
                        levelLives[i] = 100;
                    }
                    if (levelLives[i] < 15) {
                        levelLives[i] = 10;
                    }
                    if (levelExpertLives[i] > 100) {
                        levelExpertLives[i] = 100;
                    }
                    if (levelExpertLives[i] < 15) {
                        levelExpertLives[i] = 10;
                    }
                }
            }
            // Setting the key to 2 keeps this pass from running again on later loads.
            PlayerPrefs.SetInt("PW_VERSION", 2);
            SavePlayerStats();
        }
    }

    private void SavePlayerStats() {
        PlayerPrefs.SetInt("PW_CustomCursor", customCursor);
        PlayerPrefs.SetInt("UnityGraphicsQuality", graphicsQuality);

        string levelStatsSt = string.Empty;
        // Writes at most NUMBER_OF_LEVELS entries. The first entry is prepended after the loop, so
        // an empty array would throw at index 0.
        for (int i = 1; i < levelStats.Length && i < NUMBER_OF_LEVELS; i++) {
            levelStatsSt += "," + levelStats[i].ToString();
        }
        levelStatsSt = levelStats[0].ToString() + levelStatsSt;
        PlayerPrefs.SetString("PW_LEVEL_STATS", levelStatsSt);

        PlayerPrefs.SetInt("PW_DIFFICULTY", difficulty);
        PlayerPrefs.SetFloat("PW_SOUND", sound);
        PlayerPrefs.SetFloat("PW_MUSIC", music);

        string levelExpStatsSt = string.Empty;
        for (int i = 1; i < levelExpertStats.Length && i < NUMBER_OF_LEVELS; i++) {
            levelExpStatsSt += "," + levelExpertStats[i].ToString();
        }
        levelExpStatsSt = levelExpertStats[0].ToString() + levelExpStatsSt;
        PlayerPrefs.SetString("PW_LEVEL_EXP_STATS", levelExpStatsSt);

        string levelModesSt = string.Empty;
        for (int i = 1; i < levelModes.Length && i < NUMBER_OF_LEVELS; i++) {
            levelModesSt += "," + levelModes[i].ToString();
        }
        levelModesSt = levelModes[0].ToString() + levelModesSt;
        PlayerPrefs.SetString("PW_LEVEL_MODS", levelModesSt);

        string levelLivesStr = string.Empty;
        for (int i = 1; i < levelLives.Length && i < NUMBER_OF_LEVELS; i++) {
            levelLivesStr += "," + levelLives[i].ToString();
        }
        levelLivesStr = levelLives[0].ToString() + levelLivesStr;
        PlayerPrefs.SetString("PW_LEVEL_LIVES", levelLivesStr);

        string levelExpLivesStr = string.Empty;
        for (int i = 1; i < levelExpertLives.Length && i < NUMBER_OF_LEVELS; i++) {
            levelExpLivesStr += "," + levelExpertLives[i].ToString();
        }
        levelExpLivesStr = levelExpertLives[0].ToString() + levelExpLivesStr;
        PlayerPrefs.SetString("PW_LEVEL_EXP_LIVES", levelExpLivesStr);
    }

	/// <summary>
	/// Relocks every level but the first in both modes, resets all modes to 1 and all lives to 0.
	/// Settings such as difficulty and volume are left as they are.
	/// </summary>
	public void ResetLevels() {
		for (int i = 0; i < levelStats.Length; i++) {
            levelStats[i] = -2;
		}
        levelStats[0] = -1;
		for (int i = 0; i < levelExpertStats.Length; i++) {
            levelExpertStats[i] = -2;
		}
        levelExpertStats[0] = -1;
        for (int i = 0; i < levelModes.Length; i++) {
            levelModes[i] = 1;
        }
        for (int i = 0; i < levelLives.Length; i++) {
            levelLives[i] = 0;
        }
        for (int i = 0; i < levelExpertLives.Length; i++) {
            levelExpertLives[i] = 0;
        }
		
		SavePlayerStats();
	}
	
	/// <summary>
	/// level is 1-based. Mode 1 updates the normal record and any other value updates the expert
	/// one. Stars are kept only when they beat the stored value, while mode and lives are
	/// overwritten on every call.
	/// </summary>
	public void SaveLevelVictory(int level, int stars, int lives, int mode) {	
		if (mode == 1) {
			if (levelStats[level-1] < stars) {
				levelStats[level-1] = stars;
			}
			// Unlocks the next level in both modes if it is still locked (-2). Example: winning
			// level 3 writes index 2 and unlocks index 3. After the last level, level equals the
			// array length and nothing is unlocked.
			if (level < levelStats.Length && levelStats[level] < -1) {
				levelStats[level] = -1;
                levelExpertStats[level] = -1;
			}
            levelModes[level - 1] = mode;
            levelLives[level - 1] = lives;
		} else {
			if (levelExpertStats[level-1] < stars) {
				levelExpertStats[level-1] = stars;
			}
			if (level < levelExpertStats.Length && levelExpertStats[level] < -1) {
				levelStats[level] = -1;
                levelExpertStats[level] = -1;
			}
            levelModes[level - 1] = mode;
            levelExpertLives[level - 1] = lives;
		}
		
		SavePlayerStats();
	}
	
	/// <summary>
	/// Stores the current fullscreen state as 1 or 0 directly, outside SavePlayerStats, so it is
	/// written only when this method is called.
	/// </summary>
	public void SaveFullScreen() {
		if (Screen.fullScreen) {
			PlayerPrefs.SetInt("PW_FULLSCREEN", 1);
		} else {
			PlayerPrefs.SetInt("PW_FULLSCREEN", 0);
		}
	}
}
