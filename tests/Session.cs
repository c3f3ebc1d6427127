using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The host's state is static, as the engine's is: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Types commands into the host in this process, from a fresh start of it.
/// </summary>
static class Session
{
	static StringWriter output;

	/// <summary>
	/// Starts the host as a new process would: the given PlayerPrefs and ad switches, and the
	/// statics that outlive a scene at their first values.
	/// </summary>
	internal static void Start(string adSwitches = null, params (string key, int value)[] prefs)
	{
		PlayerPrefs.values.Clear();
		foreach ((string key, int value) in prefs)
		{
			PlayerPrefs.SetInt(key, value);
		}
		(Time.timeScale, AudioListener.pause, Engine.quit) = (1, false, false);
		(GameManager.next, GameManager.lvlcomplete) = (false, false);
		Environment.SetEnvironmentVariable("AD_SWITCHES", adSwitches);
		Console.SetOut(output = new StringWriter());
		Host.Boot();
	}

	/// <summary>
	/// Runs the commands and returns what they printed.
	/// </summary>
	internal static string Type(params string[] lines)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string line in lines)
		{
			Host.Run(line);
		}
		return output.ToString().Substring(from);
	}

	/// <summary>
	/// From the start, through the menu, into level n: Play, SelectionNext, LevelN.
	/// </summary>
	internal static void Level(int n)
	{
		Type("wait 2.1", "click Play", "click SelectionNext", "click Level" + n, "wait 3.1");
	}

	/// <summary>
	/// Past the instructions that freeze level n (from level 2 on).
	/// </summary>
	internal static void Drive(int n)
	{
		Type("click Instruction" + n, "wait 1.6", "click CameraOk");
	}

	internal static bool Shown(string name) => GameObject.Find(name) != null;

	internal static GameObject Get(string name) => Engine.Objects(Engine.roots, false).First(g => g.name == name);

	internal static string Text(string name) => Get(name).GetComponent<Text>().text;

	internal static bool Interactable(string name) => Get(name).GetComponent<Selectable>().interactable;

	internal static Material Look(string name) => Get(name).GetComponent<Renderer>().material;

	internal static bool Frozen => Time.timeScale < 0.001f;
}
