/*
 * Tests of the unit health bar, the screen quads, the arrow on real time and the smoke's
 * pre-warm.
 */
using System;
using UnityEngine;
using Xunit;

public class VisualTests : EngineTest
{
	[Fact]
	public void HealthBarShrinksToItsLeftEdge()
	{
		UnitHealthGUI bar = new GameObject("HealthBar").AddComponent<UnitHealthGUI>();

		// For the arguments 14 and 7, the bar is scaled to 14 wide and moved to x −7.
		bar.UpdateLifeBar(14f, 7f);

		Assert.Equal(14f, bar.transform.localScale.x);
		Assert.Equal(-7f, bar.transform.localPosition.x);
	}

	[Fact]
	public void ScreenQuadsBuildTheirMeshes()
	{
		// Each mesh is read from the MeshFilter on the same object as its script.
		Mesh quad = new GameObject("Quad").AddComponent<ScreenQuad>().GetComponent<MeshFilter>().mesh;
		Mesh centred = new GameObject("Centred").AddComponent<ScreenQuadCentered>().GetComponent<MeshFilter>().mesh;

		// The corner quad runs top-left, top-right, bottom-right, bottom-left over the unit
		// square. The centred one keeps that order around the origin at ±0.5, with its own
		// triangles and uv.
		Assert.Equal(new Vector3[] { new Vector3(0f, 1f, 0f), new Vector3(1f, 1f, 0f), new Vector3(1f, 0f, 0f), Vector3.zero }, quad.vertices);
		Assert.Equal(new int[] { 0, 1, 2, 0, 2, 3 }, quad.triangles);
		Assert.Equal(new Vector2[] { Vector2.zero, new Vector2(1f, 0f), new Vector2(1f, 1f), new Vector2(0f, 1f) }, quad.uv);
		Assert.Equal(new Vector3[] { new Vector3(-0.5f, 0.5f, 0f), new Vector3(0.5f, 0.5f, 0f), new Vector3(0.5f, -0.5f, 0f), new Vector3(-0.5f, -0.5f, 0f) }, centred.vertices);
		Assert.Equal(new int[] { 0, 2, 3, 0, 1, 2 }, centred.triangles);
		Assert.Equal(new Vector2[] { new Vector2(0f, 1f), new Vector2(1f, 1f), new Vector2(1f, 0f), Vector2.zero }, centred.uv);
	}

	[Fact]
	public void ArrowFollowsRealTimeWhateverTheTimeScale()
	{
		GameObject arrow = new GameObject("Arrow");
		Animation animation = arrow.AddComponent<Animation>();
		animation.AddClip("ArrowAnimation", 2f);
		arrow.AddComponent<ArrowAnimation>();
		// A timeScale of 0 stops game time, so only real time can move the arrow.
		Time.timeScale = 0f;

		// The first frame starts the clock; 30 more make one real second.
		for (int i = 0; i < 31; i++)
		{
			Engine.RunFrame();
		}

		// One real second of a 2 s clip is 0.5, checked to three decimals.
		Assert.Equal(0.5f, animation["ArrowAnimation"].normalizedTime, 3);
	}

	[Fact]
	public void SmokeIsPrewarmedForItsOneRandomEnergy()
	{
		GameObject smoke = new GameObject("Smoke");
		ParticleEmitter emitter = smoke.AddComponent<ParticleEmitter>();
		smoke.AddComponent<SmokeParticlesScene>();

		Engine.RunFrame();

		// One random energy between 5 and 10 is used for both bounds. The pre-warm time is its
		// ceiling times 0.99: 7.3 gives 8 × 0.99 = 7.92.
		Assert.InRange(emitter.maxEnergy, 5f, 10f);
		Assert.Equal(emitter.maxEnergy, emitter.minEnergy);
		Assert.Equal(Math.Ceiling(emitter.maxEnergy) * 0.99, emitter.simulatedTime, 3);
	}
}
