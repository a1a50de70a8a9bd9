/*
 * Base of the tests: each starts on an empty world with the engine's settings, the scripts' shared
 * state and the saved preferences as at start-up, and keeps what the game prints.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest
{
	protected readonly StringWriter output = new StringWriter();

	protected EngineTest()
	{
		Engine.Reset();
		Globals.Instance.soundManager = null;
		LevelGUI.guiStatus = LevelGUI.LevelGUIStatus.LEVEL_RUNNING;
		Scenes.Register();
		Console.SetOut(output);
	}

	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.RunFrame();
	}
}
