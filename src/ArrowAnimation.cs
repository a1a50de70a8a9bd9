/*
 * Plays the ArrowAnimation clip on real time rather than game time, so the arrow keeps moving
 * while Time.timeScale is 0 or changed.
 */
using UnityEngine;

public class ArrowAnimation : MonoBehaviour
{
	private float _timeAtLastFrame = 0.0f;
	private float _timeAtCurrentFrame = 0.0f;
	private float deltaTime = 0.0f;
	
	AnimationState _currState;
	
	private float _accumTime = 0.0f;
	

    void Start()
    {
        _accumTime = 0.0f;
        _timeAtLastFrame = Time.realtimeSinceStartup;
        _currState = animation["ArrowAnimation"];
        _currState.normalizedTime = 0.0f;
    }
    void Update()
    {
        _timeAtCurrentFrame = Time.realtimeSinceStartup;
        deltaTime = _timeAtCurrentFrame - _timeAtLastFrame;
        _timeAtLastFrame = _timeAtCurrentFrame;

		AnimationUpdate();
 	}

	void AnimationUpdate()
	{
        _accumTime += deltaTime;
        // normalizedTime is elapsed real seconds divided by the clip length, so 0.5 s of a 2 s
        // clip gives 0.25.
        _currState.normalizedTime = _accumTime/_currState.length;
	}
}
