/*
 * Highlights a clickable label or button: Select tints its material with selectedColor, and
 * Unselect puts normalColor back.
 */
using UnityEngine;

public class GUISelectable : MonoBehaviour 
{
	public Color normalColor = Color.white;
	public Color selectedColor = Color.yellow;
	
	void Select() 
	{
		renderer.material.color = selectedColor;
	}
	
	void Unselect() 
	{
		renderer.material.color = normalColor;
	}
}
