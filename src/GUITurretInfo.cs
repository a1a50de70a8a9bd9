/*
 * The turret menu's panel with the selected turret's level, sell cost and icon; it slides with
 * the menu.
 */
public class GUITurretInfo : GUIMenuPart 
{
}
