/*
 * The turret menu's sell button: it slides with the menu, and Select sells the selected turret.
 */
public class GUIButtonSell : GUIMenuPart 
{
	void Select() 
	{
		SceneManager.Instance.SellTurret();
	}
}
