/*
 * One sliding part of the turret menu, moved by its own Animation clip as the splashes fade: Show
 * plays the clip forward, Hide plays it backward from its end, and Dock stops it back at its start.
 * IsAnimating is true while the clip plays.
 */
using UnityEngine;

public class GUIMenuPart : MonoBehaviour 
{
	public string clipName = "Slide";
	
	public bool IsAnimating {
		get { return animation.isPlaying; }
	}
	
	public void Show() 
	{
		animation[clipName].speed = 1f;
		animation.Play();
	}
	
	public void Hide() 
	{
		animation[clipName].speed = -1f;
		animation[clipName].time = animation[clipName].length;
		animation.Play();
	}
	
	public void Dock() 
	{
		animation.Stop();
		animation.Sample();
	}
}
