/*
 * Runs the in-level tutorial pages. Show(idx) silences unit audio, and Init turns on the shared
 * and page-specific objects, loops that page's video and shows the first text step. LateUpdate
 * then raycasts mouse input against the Continue and Skip labels and highlights the one under the
 * pointer. On release it either appends the next text step or closes the tutorial and resumes the
 * level. Tutorials 1 to 4 chain into the next one when they run out of text, so Show(1) walks
 * through pages 1 to 5 in one session.
 */
using UnityEngine;

public class TutorialGUI : MonoBehaviour 
{
	public Camera guiCamera;
	public LevelGUI levelGUI;
	public GameObject continueText;
	public GameObject skipText;
	public GameObject backGround;
	public TextMesh text;
	public GameObject arrow;
	public GameObject videoTut;
	
	public GameObject[] common;
	public GameObject[] tutorial1;
	public GameObject[] tutorial2;
	public GameObject[] tutorial3;
	public GameObject[] tutorial4;
	public GameObject[] tutorial5;
	public GameObject[] tutorial6;
	public GameObject[] tutorial7;
	public GameObject[] tutorial8;
	public GameObject[] tutorial9;
	public GameObject[] tutorial10;
	
	public Vector3[] tutorial1Positions;
	
	int currentTutorial;
	int tutorialStep;
	
	/// <summary>
	/// Steps per tutorial, indexed by idx-1; Continue closes the tutorial once tutorialStep reaches
	/// the count minus one. Tutorials 1 to 4 hold one more step than they have strings, and that
	/// last step calls Init on the next tutorial instead of showing text.
	/// </summary>
	int[] maxTutorialSteps =	new int[] {8,2,2,2,1,2,1,1,1,1};	 
	
	/// <summary>
	/// Every entry after the first starts with a newline because steps are appended to the shown
	/// text; the sixth starts with two, leaving a blank line before the radar heading.
	/// </summary>
	string[] tutorialStrings1 = new string[] 
	{
		@"THE RIGHT BAR:
- These are your lives. Each unit that escapes
will take one life. When you reach zero lives you
will be defeated.",
		@"
- This is your treasure. You can spend it to
build and upgrade your towers.",
		@"
- Press this button to begin the enemy attack.",
		@"
- Here you can see what wave you are on and the
total number of waves for the current level.",
		@"
- This will show the time left until the next
wave starts.",
		@"

THE RADAR:
- The radar shows the number and type of units
that will appear soon.",
		@"
- You can accelerate the game's time with this button."				
	};
	
	string[] tutorialStrings2 = new string[] {		
		@"GROUND UNITS PATH:

- Ground units will follow a
set path.

- They exit from the DEPLOYMENT
BOX and enter into the RALLY
POINT BOX.

- Ground units cannot pass
other ground units in front of them."		

	};
	
	string[] tutorialStrings3 = new string[] {		
		@"BUILDING A TOWER:

- Click on tower emplacement.

- Select the desired tower
from left menu.

- Click once more to build it."
	};
	
	string[] tutorialStrings4 = new string[] {		
		@"UPGRADING A TOWER:

- Click on the tower to open up
the upgrade/sell menu.
- Click on the upgrade button.


SELLING A TOWER:

- Click on the tower to open up
the upgrade/sell menu.
- Click on the sell button."
	};
	
	string[] tutorialStrings5 = new string[] {		
		@"HEAVY-GUN TOWER:

- Has a fast firing rate.

- Can attack ground and
air units.

- Has short range."			
	};
		
	string[] tutorialStrings6 = new string[] {		
		@"OBSTACLES:

- A tower cannot fire
through TREES.
- HOUSES and other buildings
act as cover for enemy units.
- DESTROYED UNITS will act
as a shield for advancing enemies.",
		@"

CANNON TOWER:

- Can inflict high amount of damage.
- Attacks ground units only.
- Medium range tower"					
	};
	
	string[] tutorialStrings7 = new string[] {		
		@"AIR UNITS PATH:

- Air units will follow a
set path.

- They take off from the
AIR SUPPORT BOX and land
into the LANDING BOX.

- Air units cannot pass another
air units in front of them."			
	};
	
	string[] tutorialStrings8 = new string[] {		
		@"FLAK TOWER:

- Specialized against air units.

- Attacks air units only.

- Medium range tower.

- Projectiles have an area
of effect."			
	};
	
	string[] tutorialStrings9 = new string[] {		
		@"ARTILLERY TOWER:

- Long range tower.

- Projectiles deal splash
damage.

- Inflicts a good amount of
damage.

- Low precision.

- Attacks ground units only."			
	};
	
	string[] tutorialStrings10 = new string[] {		
		@"TESLA TOWER:

- Slows down ground units.

- Damages air units.

- Tower has short range."			
	};
	

	/// <summary>
	/// Step count of the tutorial being shown, copied from maxTutorialSteps in Init; it is -1 until
	/// the first Show.
	/// </summary>
	int maxTutorialStep = -1;
	
	public GameObject rightBar1;
	public GameObject rightBar2;
	
	public MovieTexture movieTexture2;
	public MovieTexture movieTexture3;
	public MovieTexture movieTexture4;
	public MovieTexture movieTexture5;
	public MovieTexture[] movieTexture6;
	public MovieTexture movieTexture7;
	public MovieTexture movieTexture8;
	public MovieTexture movieTexture9;
	public MovieTexture movieTexture10;
	
	// Use this for initialization
	void Start () 
	{
		UpdateBackGround();
	}
	
	
	void LateUpdate () 
	{
		// While the button is held, both labels are unselected and only the one under the pointer
		// is reselected, so the highlight follows the cursor.
		if(Input.GetMouseButton(0) && LevelGUI.guiStatus == LevelGUI.LevelGUIStatus.LEVEL_TUTORIAL) 
		{
			continueText.BroadcastMessage("Unselect");
			skipText.BroadcastMessage("Unselect");
			
			Ray r = guiCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			// Only colliders on layer 10 are hit, as seen through the GUI camera.
			bool isHit = Physics.Raycast(r,out hit,float.PositiveInfinity,1<<10);
			
			if(isHit) 
			{
				// The hit must be on the label GameObject itself, because a collider on a child
				// would not match its instance ID.
				if(hit.transform.gameObject.GetInstanceID() == continueText.GetInstanceID()) 
				{
					continueText.BroadcastMessage("Select");
				}
				
				if(hit.transform.gameObject.GetInstanceID() == skipText.GetInstanceID()) 
				{
					skipText.BroadcastMessage("Select");
				}
			}
		}
		
		if(Input.GetMouseButtonUp(0) && LevelGUI.guiStatus == LevelGUI.LevelGUIStatus.LEVEL_TUTORIAL) 
		{
			continueText.BroadcastMessage("Unselect");
			skipText.BroadcastMessage("Unselect");
			
			Ray r = guiCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			bool isHit = Physics.Raycast(r,out hit,float.PositiveInfinity,1<<10);
			
			if(isHit) 
			{
				if(hit.transform.gameObject.GetInstanceID() == continueText.GetInstanceID()) 
				{
					SoundManager.Instance.PlayMouseUpSound();
					
        			Debug.Log("tutorialStep: "+tutorialStep +" maxTutorialStep-1: "+(maxTutorialStep-1));
					// For tutorial 6, whose count is 2, Init shows step 0; the first Continue sees
					// 0 < 1 and shows step 1, and the second sees 1 >= 1 and closes.
					if(tutorialStep >= maxTutorialStep-1) 
					{
						
						Hide();
						SceneManager.Instance.ResetSpeedup();
						LevelGUI.guiStatus = LevelGUI.LevelGUIStatus.LEVEL_RUNNING;
					} 
					else 
					{
						ShowNextStep();
					}
				}
				
				// Skip closes at once, whatever step or chained tutorial is showing.
				if(hit.transform.gameObject.GetInstanceID() == skipText.GetInstanceID()) 
				{
					SoundManager.Instance.PlayMouseUpSound();
					Hide();
					SceneManager.Instance.ResetSpeedup();
					LevelGUI.guiStatus = LevelGUI.LevelGUIStatus.LEVEL_RUNNING;
				}
			}
		}
	}
	
	/// <summary>
	/// idx must be 1 to 10, since Init indexes maxTutorialSteps with idx-1.
	/// </summary>
	public void Show(int idx) 
	{
		SceneManager.Instance.SetUnitsAudioVolume(0f);
		LevelGUI.guiStatus = LevelGUI.LevelGUIStatus.LEVEL_TUTORIAL;
		
		Init(idx);
	}
	
	public void Hide() 
	{
		// Turning the tree off also stops LateUpdate from handling clicks until the next Show.
		gameObject.SetActiveRecursively(false);
		SceneManager.Instance.SetUnitsAudioVolume(1f);
		
	}
	
	void UpdateBackGround() 
	{
		// Stretches the background to the virtual screen size; this runs only once, from Start.
		backGround.transform.localScale = new Vector3(levelGUI.virtualScreenWidth,levelGUI.virtualScreenHeight,1f);
	}
	
	void Init(int idx) 
	{
		currentTutorial = idx;
		// Everything under this object is switched off, then the root alone is reactivated, so
		// anything a previous tutorial left on is cleared before the new groups are enabled.
		gameObject.SetActiveRecursively(false);
		gameObject.active = true;
		
		for(int i=0;i<common.Length;i++) 
		{
			common[i].SetActiveRecursively(true);
		}
		// The step starts at -1 so the ShowNextStep call at the end lands on step 0, and the text
		// is cleared because steps append to it.
		tutorialStep = -1;
		maxTutorialStep = maxTutorialSteps[idx-1];
		text.text = "";
		// Tutorial 1 has no video; every other tutorial loops its own movie on videoTut, and
		// tutorial 6 uses only the first movie in its array.
		if(idx == 1) 
		{
			for(int i=0;i<tutorial1.Length;i++) 
			{
				tutorial1[i].SetActiveRecursively(true);	
			}
		}
		
		if(idx == 2) 
		{
			for(int i=0;i<tutorial2.Length;i++) 
			{
				tutorial2[i].SetActiveRecursively(true);	
			}
			videoTut.renderer.material.mainTexture = movieTexture2;
			movieTexture2.loop = true;
			movieTexture2.Play();
		}	
		
		if(idx == 3) 
		{
			for(int i=0;i<tutorial3.Length;i++) 
			{
				tutorial3[i].SetActiveRecursively(true);	
			}
			videoTut.renderer.material.mainTexture = movieTexture3;
			movieTexture3.loop = true;
			movieTexture3.Play();
		}	
		
		if(idx == 4) 
		{
			for(int i=0;i<tutorial4.Length;i++) 
			{
				tutorial4[i].SetActiveRecursively(true);	
			}
			videoTut.renderer.material.mainTexture = movieTexture4;
			movieTexture4.loop = true;
			movieTexture4.Play();
		}	
		
		if(idx == 5) 
		{
			
			for(int i=0;i<tutorial5.Length;i++) 
			{
				tutorial5[i].SetActiveRecursively(true);	
			}
			videoTut.renderer.material.mainTexture = movieTexture5;
			movieTexture5.loop = true;
			movieTexture5.Play();
		}
		
		if(idx == 6) 
		{
			for(int i=0;i<tutorial6.Length;i++) 
			{
				tutorial6[i].SetActiveRecursively(true);	
			}
			videoTut.renderer.material.mainTexture = movieTexture6[0];
			movieTexture6[0].loop = true;
			movieTexture6[0].Play();
		}	
		
		if(idx == 7) 
		{
			for(int i=0;i<tutorial7.Length;i++) 
			{
				tutorial7[i].SetActiveRecursively(true);	
			}
			videoTut.renderer.material.mainTexture = movieTexture7;
			movieTexture7.loop = true;
			movieTexture7.Play();
		}	
		
		if(idx == 8) 
		{
			for(int i=0;i<tutorial8.Length;i++) 
			{
				tutorial8[i].SetActiveRecursively(true);	
			}
			videoTut.renderer.material.mainTexture = movieTexture8;
			movieTexture8.loop = true;
			movieTexture8.Play();
		}	
		
		if(idx == 9) 
		{
			for(int i=0;i<tutorial9.Length;i++) 
			{
				tutorial9[i].SetActiveRecursively(true);	
			}
			videoTut.renderer.material.mainTexture = movieTexture9;
			movieTexture9.loop = true;
			movieTexture9.Play();
		}	
		
		if(idx == 10) 
		{
			for(int i=0;i<tutorial10.Length;i++) 
			{
				tutorial10[i].SetActiveRecursively(true);	
			}
			videoTut.renderer.material.mainTexture = movieTexture10;
			movieTexture10.loop = true;
			movieTexture10.Play();
		}	
		
		ShowNextStep();
	}
	
	
	void ShowNextStep() 
	{
		// Checks run from 10 down to 1. When a step chains, Init raises currentTutorial, and
		// because the higher numbers have already been checked, the new tutorial is not advanced a
		// second time in this call.
		if(currentTutorial == 10) 
		{
			ShowTutorial10NextStep();
		}
		
		if(currentTutorial == 9) 
		{
			ShowTutorial9NextStep();
		}
		
		if(currentTutorial == 8) 
		{
			ShowTutorial8NextStep();
		}
		
		if(currentTutorial == 7) 
		{
			ShowTutorial7NextStep();
		}
		
		if(currentTutorial == 6) 
		{
			ShowTutorial6NextStep();
		}
		
		if(currentTutorial == 5) 
		{
			ShowTutorial5NextStep();
		}
		
		if(currentTutorial == 4) 
		{
			ShowTutorial4NextStep();
		}
		
		
		if(currentTutorial == 3) 
		{
			ShowTutorial3NextStep();
		}
		
		
		if(currentTutorial == 2) 
		{
			ShowTutorial2NextStep();
		}
		
		if(currentTutorial == 1) 
		{
			ShowTutorial1NextStep();
		}
		
	}
	
	void ShowTutorial1NextStep() 
	{
		tutorialStep++;
		// Step 7 is one past the seven strings, so instead of text it starts tutorial 2, which
		// resets the step and shows that tutorial's first page.
		if (tutorialStep == 7)
		{
			Init(2);
			return;
		}
		text.text += tutorialStrings1[tutorialStep];
		// tutorial1Positions needs at least seven entries, one arrow position per string.
		arrow.transform.localPosition = tutorial1Positions[tutorialStep];
		
		// From the wave-counter string onward, the second right-bar variant is shown in place of
		// the first.
		if(tutorialStep == 3) 
		{
			rightBar1.SetActiveRecursively(false);
			rightBar2.SetActiveRecursively(true);
		}
		
	}	
	
	void ShowTutorial2NextStep() 
	{
		tutorialStep++;
		// Step 1 is past the single string, so this Continue chains into tutorial 3; tutorials 3
		// and 4 chain to 4 and 5 the same way.
		if (tutorialStep == 1)
		{
			Init(3);
			return;
		}
		text.text += tutorialStrings2[tutorialStep];
		
	}
	
	void ShowTutorial3NextStep() 
	{
		tutorialStep++;
		if (tutorialStep == 1)
		{
			Init(4);
			return;
		}
		text.text += tutorialStrings3[tutorialStep];
		
	}	
	
	void ShowTutorial4NextStep() 
	{
		tutorialStep++;
		if (tutorialStep == 1)
		{
			Init(5);
			return;
		}
		text.text += tutorialStrings4[tutorialStep];
		
	}
	
	void ShowTutorial5NextStep() 
	{
		tutorialStep++;
		// Tutorial 5 ends the chain, and its count of 1 makes the next Continue close the
		// tutorial.
		text.text += tutorialStrings5[tutorialStep];
		
	}
	
	void ShowTutorial6NextStep() 
	{
		tutorialStep++;
		// Tutorials 6 to 10 only append text, and the close check in LateUpdate keeps the index
		// within their strings.
		text.text += tutorialStrings6[tutorialStep];
	}
	
	void ShowTutorial7NextStep() 
	{
		tutorialStep++;
		text.text += tutorialStrings7[tutorialStep];
	}
	
	void ShowTutorial8NextStep() 
	{
		tutorialStep++;
		text.text += tutorialStrings8[tutorialStep];
	}
	
	void ShowTutorial9NextStep() 
	{
		tutorialStep++;
		text.text += tutorialStrings9[tutorialStep];
	}	
	
	void ShowTutorial10NextStep() 
	{
		tutorialStep++;
		text.text += tutorialStrings10[tutorialStep];
	}    
}
