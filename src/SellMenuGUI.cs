/*
 * Drives the context menu for a placed turret. Update turns mouse-up clicks into button actions by
 * raycasting through the GUI camera. OpenMenu, CloseMenu and HideMenu send Show, Hide or Dock
 * messages to the upgrade button, the info panel and the sell button. OpenMenu and CloseMenu set
 * isAnimating, and while it is true Update only polls the three parts until none is animating, so
 * clicks are ignored mid-animation. Each time the menu opens, its texts and turret icon are filled
 * from SceneManager's current selection.
 */
using UnityEngine;

public class SellMenuGUI : MonoBehaviour {
	public Camera guiCamera;
	public GameObject buttonUpgrade;
	public GameObject turretInfo;
	public GameObject buttonSell;
	public GameObject buttonTurretView;
	
	public TextMesh upgradeCostText;
	public TextMesh levelText;
	public TextMesh sellCostText;
	
	public GameObject heavyGunIcon;
	public GameObject cannonIcon;
	public GameObject flakCannonIcon;
	public GameObject artilleryIcon;
	public GameObject teslaIcon;
	
	
	/// <summary>
	/// True from an open or close request until CheckAnimation sees that all three parts have
	/// finished animating.
	/// </summary>
	private bool isAnimating = false;
	private bool menuHidden = true;
	
	void Update() {
		if (isAnimating) {
			CheckAnimation();
			return;
		}
		
		// check for GUI events
        if (Input.GetMouseButtonUp(0) && LevelGUI.guiStatus == LevelGUI.LevelGUIStatus.LEVEL_RUNNING) {
            Ray guiClickRay = guiCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit guiRaycastHit;
            // The mask 1 << 10 makes the ray hit only colliders on layer 10, so colliders on other
            // layers are ignored.
            bool guiRaycast = Physics.Raycast(guiClickRay, out guiRaycastHit, Mathf.Infinity, 1 << 10);
            if (guiRaycast) {
                // Compares the hit object's instance ID with each button's, so the hit must land
                // on the button object itself and not on a child.
                if (guiRaycastHit.transform.gameObject.GetInstanceID() == buttonUpgrade.GetInstanceID()) {
					SoundManager.Instance.PlayMouseUpSound();
					SceneManager.Instance.ButtonClicked = true;
                    buttonUpgrade.BroadcastMessage("Select");
                }
                if (guiRaycastHit.transform.gameObject.GetInstanceID() == buttonSell.GetInstanceID()) {
					SoundManager.Instance.PlayMouseUpSound();
					SceneManager.Instance.ButtonClicked = true;
                    buttonSell.BroadcastMessage("Select");
                }
				if (guiRaycastHit.transform.gameObject.GetInstanceID() == buttonTurretView.GetInstanceID()) {
					SceneManager.Instance.ButtonClicked = true;
					buttonTurretView.BroadcastMessage("Select");
					SceneManager.Instance.EnterTurretView();
				}
			}
		}
	}
	
	public void OpenMenu() {
		UpdateInfo();
		// UpdateInfo runs first, so an already open menu still refreshes its values. The slide-in
		// only starts when the menu is hidden or a new turret place was clicked, and that flag is
		// cleared here.
		if (menuHidden || BuildSellMenuGUI.newTurretPlaceClicked) {
			if (buttonUpgrade.active) {
				buttonUpgrade.BroadcastMessage("Show");
			}
			if (turretInfo.active) {
				turretInfo.BroadcastMessage("Show");
			}
			if (buttonSell.active) {
				buttonSell.BroadcastMessage("Show");	
			}
			
			menuHidden = false;
			BuildSellMenuGUI.newTurretPlaceClicked = false;
		
			isAnimating = true;
		}
	}
	
	public void CloseMenu() {
		if (!menuHidden) {	
			if (buttonUpgrade.active) {
				buttonUpgrade.BroadcastMessage("Hide");
			}
			if (turretInfo.active) {
				turretInfo.BroadcastMessage("Hide");
			}
			if (buttonSell.active) {
				buttonSell.BroadcastMessage("Hide");	
			}
			menuHidden = true;
			
			isAnimating = true;
		}
	}
	
	private void CheckAnimation() {
		isAnimating = 
			buttonUpgrade.GetComponent<GUIButtonUpgrade>().IsAnimating ||
			turretInfo.GetComponent<GUITurretInfo>().IsAnimating ||
			buttonSell.GetComponent<GUIButtonSell>().IsAnimating;
	}
	
	private void UpdateInfo() {	
		// A cost of zero or less leaves the upgrade text blank instead of showing 0.
		if (SceneManager.Instance.GetUpgradeCost() > 0) {
			upgradeCostText.text = SceneManager.Instance.GetUpgradeCost().ToString();
		} else {
			upgradeCostText.text = string.Empty;
		}
		sellCostText.text = SceneManager.Instance.GetSellCost().ToString();
		// All icons are cleared, then at most one is turned on; a type that matches none of the
		// five leaves every icon hidden.
		heavyGunIcon.active = false;
		cannonIcon.active = false;
		flakCannonIcon.active = false;
		artilleryIcon.active = false;
		teslaIcon.active = false;
		WeaponUtils.WeaponType typeOfTurret = SceneManager.Instance.GetCurrentWeaponType();
		heavyGunIcon.active = (typeOfTurret == WeaponUtils.WeaponType.HEAVY_GUN);
		cannonIcon.active = (typeOfTurret == WeaponUtils.WeaponType.CANNON);
		flakCannonIcon.active = (typeOfTurret == WeaponUtils.WeaponType.FLAK_CANNON);
		artilleryIcon.active = (typeOfTurret == WeaponUtils.WeaponType.ARTILLERY);
		teslaIcon.active = (typeOfTurret == WeaponUtils.WeaponType.TESLA);
		levelText.text = SceneManager.Instance.GetCurrentWeaponLevel().ToString();
	}
	
	public void ShowMenu() {
		this.gameObject.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Unlike CloseMenu, this docks the parts without waiting for an animation, clears isAnimating
	/// and deactivates the whole menu at once.
	/// </summary>
	public void HideMenu() {
		if (buttonUpgrade.active) {
			buttonUpgrade.BroadcastMessage("Dock");
		}
		if (turretInfo.active) {
			turretInfo.BroadcastMessage("Dock");
		}
		if (buttonSell.active) {
			buttonSell.BroadcastMessage("Dock");	
		}
		menuHidden = true;
		
		isAnimating = false;
		
		this.gameObject.SetActiveRecursively(false);
	}
}
