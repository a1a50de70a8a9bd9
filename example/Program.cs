/*
 * The host example: plays the engine's part for the game's scripts. It registers the scenes,
 * starts the splash scene, then runs frames as standard input asks until the input ends or the
 * game quits: "wait S" runs S seconds of frames, "click X Y" presses and releases the left button
 * at that screen point (y from the bottom), "key NAME" releases that key.
 */
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Application.LoadLevel(Scenes.splash);
		Engine.RunFrame();
		string line;
		while (!Application.isQuitRequested && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 2 && words[0] == "wait")
			{
				Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			}
			else if (words.Length == 3 && words[0] == "click")
			{
				Engine.Click(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
			}
			else if (words.Length == 2 && words[0] == "key")
			{
				Input.ReleaseKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
				Engine.RunFrame();
			}
			else if (words.Length > 0)
			{
				Console.Error.WriteLine("unknown command: " + line);
			}
		}
	}
}
