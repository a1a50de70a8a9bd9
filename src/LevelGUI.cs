/*
 * The level's interface. guiStatus tells who takes the player's clicks: the running level, or a
 * tutorial page while one shows. The virtual screen is the size the GUI is laid out for.
 */
using UnityEngine;

public class LevelGUI : MonoBehaviour 
{
	public enum LevelGUIStatus {
		LEVEL_RUNNING,
		LEVEL_TUTORIAL
	}
	
	public static LevelGUIStatus guiStatus = LevelGUIStatus.LEVEL_RUNNING;
	
	public float virtualScreenWidth = 1024f;
	public float virtualScreenHeight = 768f;
}
