/*
 * Shows a movie on this GUITexture and plays its soundtrack as 2D audio through the attached
 * AudioSource, starting both together.
 */
using UnityEngine;
public class SplashScreenMovie : MonoBehaviour 
{
	public MovieTexture movieTexture;
	
	public void Run() 
	{
		movieTexture.Stop();
		guiTexture.texture = movieTexture;
		gameObject.active = true;
		audio.clip = movieTexture.audioClip;
		audio.panLevel = 0f;
		movieTexture.Play();
		audio.Play();
	}
}
