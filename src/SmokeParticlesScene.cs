/*
 * Gives every particle one random lifetime of 5 to 10 seconds, then pre-runs the emitter for about
 * that long; for example, 7.3 gives eight steps of 0.99 seconds.
 */
using System;
using UnityEngine;

public class SmokeParticlesScene : MonoBehaviour 
{
	void Start() 
	{
		float energy = UnityEngine.Random.Range(5f,10f);
		particleEmitter.minEnergy = energy;
		particleEmitter.maxEnergy = energy;
		
		for(int i = 0; i < particleEmitter.maxEnergy;i++)
		{
			particleEmitter.Simulate(0.99f);
		}
	}
	
}
