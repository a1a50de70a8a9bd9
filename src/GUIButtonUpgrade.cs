/*
 * The turret menu's upgrade button: it slides with the menu, and Select upgrades the selected
 * turret.
 */
public class GUIButtonUpgrade : GUIMenuPart 
{
	void Select() 
	{
		SceneManager.Instance.UpgradeTurret();
	}
}
