using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

/// <summary>A new host for each test, driven by typed commands as a player would.</summary>
public abstract class Player
{
	protected Host host;
	protected readonly string start;

	/// <summary>
	/// Engine is static and each Host resets it, so tests run one at a time (parallelization is off
	/// above). The output of construction is kept in start.
	/// </summary>
	protected Player () { start = Capture (() => host = new Host ()); }

	static string Capture (Action action)
	{
		var console = Console.Out;
		var output = new StringWriter ();
		Console.SetOut (output);
		try {
			action ();
		} finally {
			// Restored in finally, so a throwing command does not leave the console redirected.
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	protected string Do (params string[] lines) => Capture (() => Array.ForEach (lines, host.Run));

	/// <summary>
	/// Find throws when no object has the name, while Active just gives false.
	/// </summary>
	protected static GameObject Find (string name) => Engine.scene.First (g => g.name == name);
	protected static bool Active (string name) => Engine.scene.Any (g => g.name == name && g.activeInHierarchy);
	protected static string TextOf (string name) => Find (name).GetComponent<Text> ().text;
	protected static int Scene => Application.loadedLevel;

	/// <summary>The commands open the loading screen, which loads that scene after its 5 seconds.</summary>
	protected void ThroughLoading (int scene, params string[] commands)
	{
		Do (commands);
		Xunit.Assert.Equal (18, Scene);
		Do ("wait 5");
		Xunit.Assert.Equal (scene, Scene);
	}

	/// <summary>From the menu through bike and level selection into a level, then the ride with touch buttons.</summary>
	protected void Ride (string bike = "selectBike01", string level = "Level01")
	{
		// The 5-second wait passes the loading screen before the control choice.
		Do ("click Play", "click " + bike, "click " + level, "wait 5", "click ButtonsController", "click ClickOK");
	}
}
