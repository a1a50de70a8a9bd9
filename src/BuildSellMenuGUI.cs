/*
 * State shared by the build and sell menus: newTurretPlaceClicked is set when the player picks
 * another turret place than before, and SellMenuGUI clears it once its menu slides in for it.
 */
public class BuildSellMenuGUI {
	public static bool newTurretPlaceClicked = false;
}
