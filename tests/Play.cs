using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the host afresh, as `dotnet run --project host` does, and types lines into it.
/// </summary>
static class Play
{
	static StringWriter output;

	/// <summary>
	/// A fresh start at the menu, then the lines; returns all that the host printed.
	/// </summary>
	public static string Lines (params string[] lines)
	{
		output = new StringWriter ();
		Console.SetOut (output);
		Host.Start ();
		Then (lines);
		return output.ToString ();
	}

	/// <summary>
	/// More lines in the same run; returns what these printed.
	/// </summary>
	public static string Then (params string[] lines)
	{
		int start = output.GetStringBuilder ().Length;
		foreach (string line in lines)
			Host.Run (line);
		return output.ToString ().Substring (start);
	}

	/// <summary>
	/// A fresh start with the level saved as the newest unlocked one of its list (Normal or
	/// Expert), the level chosen from the list and its countdown waited out.
	/// </summary>
	public static void Level (string list, int level, int car = 1)
	{
		Lines ();
		PlayerPrefs.SetInt (list == "Normal" ? "complete_level" : "complete_Expert_level", level);
		PlayerPrefs.SetInt ("select_car", car);
		Then ("click Menu Play", "frames 1", "click Selection " + list, "frames 2", "click " + level + " SelectLevels", "frames 156");
	}

	public static T Get<T> (string name)
	{
		return (GameObject.Find (name) ?? GameObject.FindWithTag (name)).GetComponent<T> ();
	}

	public static string Text (string name)
	{
		return Get<UILabel> (name).text;
	}

	public static int Scene {
		get { return SceneManager.GetActiveScene ().buildIndex; }
	}
}
