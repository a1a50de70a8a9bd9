/*
 * Runs the level. Start loads the level's LevelInfo from its level file. A left-button release in
 * the running level that no GUI button took is picked through the level camera: a turret place
 * with a turret becomes the selection and the sell menu opens for it, and a click on anything else
 * closes the menu. The menu reads the selected turret here, and its buttons upgrade, sell or view
 * that turret through here.
 */
using UnityEngine;

public class SceneManager : MonoBehaviour 
{
	static SceneManager instance = null;
	public static SceneManager Instance { get { return instance; } }
	
	public TextAsset levelFile;
	public Camera levelCamera;
	public GameObject units;
	public SellMenuGUI sellMenuGUI;
	
	public LevelInfo levelInfo;
	
	TurretPlace selectedPlace;
	
	/// <summary>
	/// Set by a GUI button that took this frame's click, so the level does not pick through it.
	/// </summary>
	public bool ButtonClicked { get; set; }
	
	void Awake() 
	{
		instance = this;
	}
	
	/// <summary>
	/// Runs after every Awake, so PlayerStats.Instance is there for the difficulty.
	/// </summary>
	void Start() 
	{
		levelInfo = LevelUtils.GetLevelInfo(levelFile);
	}
	
	/// <summary>
	/// LateUpdate follows every GUI's Update of the frame, so ButtonClicked is already set for
	/// this click; it is cleared for the next one.
	/// </summary>
	void LateUpdate() 
	{
		if (Input.GetMouseButtonUp(0) && !ButtonClicked && LevelGUI.guiStatus == LevelGUI.LevelGUIStatus.LEVEL_RUNNING) {
			PickTurretPlace();
		}
		ButtonClicked = false;
	}
	
	void PickTurretPlace() 
	{
		TurretPlace place = null;
		RaycastHit hit;
		// Everything but the GUI's layer 10 can be picked in the level.
		if (Physics.Raycast(levelCamera.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity, ~(1 << 10))) {
			place = hit.transform.gameObject.GetComponent<TurretPlace>();
		}
		if (place != null && place.hasTurret) {
			BuildSellMenuGUI.newTurretPlaceClicked = (place != selectedPlace);
			selectedPlace = place;
			sellMenuGUI.ShowMenu();
			sellMenuGUI.OpenMenu();
		} else {
			sellMenuGUI.CloseMenu();
		}
	}
	
	/// <summary>
	/// The price of the selected turret's next level, or 0 when it is at the top.
	/// </summary>
	public int GetUpgradeCost() 
	{
		Weapon weapon = selectedPlace.currentWeapon;
		if (weapon.level <= weapon.upgradeCosts.Length) {
			return weapon.upgradeCosts[weapon.level - 1];
		}
		return 0;
	}
	
	public int GetSellCost() 
	{
		return selectedPlace.currentWeapon.sellCosts[selectedPlace.currentWeapon.level - 1];
	}
	
	public WeaponUtils.WeaponType GetCurrentWeaponType() 
	{
		return selectedPlace.currentWeapon.type;
	}
	
	public int GetCurrentWeaponLevel() 
	{
		return selectedPlace.currentWeapon.level;
	}
	
	/// <summary>
	/// Only a next level that the treasure covers is bought; the open menu then shows the new
	/// figures.
	/// </summary>
	public void UpgradeTurret() 
	{
		int cost = GetUpgradeCost();
		if (cost > 0 && cost <= levelInfo.treasure) {
			levelInfo.treasure -= cost;
			selectedPlace.currentWeapon.level++;
			sellMenuGUI.OpenMenu();
		}
	}
	
	public void SellTurret() 
	{
		levelInfo.treasure += GetSellCost();
		Destroy(selectedPlace.currentWeapon.gameObject);
		selectedPlace.hasTurret = false;
		selectedPlace.currentWeapon = null;
		sellMenuGUI.CloseMenu();
	}
	
	/// <summary>
	/// Hides the menu and centres the level camera on the selected turret, at the camera's own
	/// depth.
	/// </summary>
	public void EnterTurretView() 
	{
		sellMenuGUI.HideMenu();
		Vector3 view = selectedPlace.currentWeapon.transform.position;
		view.z = levelCamera.transform.position.z;
		levelCamera.transform.position = view;
	}
	
	public void ResetSpeedup() 
	{
		Time.timeScale = 1f;
	}
	
	public void SetUnitsAudioVolume(float volume) 
	{
		foreach (AudioSource unitAudio in units.GetComponentsInChildren<AudioSource>()) {
			unitAudio.volume = volume;
		}
	}
}
