using System;
using System.IO;
using UnityEngine;

// Loads the start's scene afresh, with the given stored settings, and runs typed commands in it.
static class StartScene
{
	public static Scene Load(params (string key, int value)[] stored)
	{
		Host.Reset();
		PlayerPrefs.DeleteAll();
		foreach (var pref in stored)
		{
			PlayerPrefs.SetInt(pref.key, pref.value);
		}
		return new Scene();
	}

	// Returns what the commands print.
	public static string Run(Scene scene, params string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			foreach (string command in commands)
			{
				scene.Command(command);
			}
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
