/*
 * Runs Program.Main on Level11 with typed commands on a swapped console, restores the console, and
 * checks every printed line in order, including an error for a misspelt piece and the pieces an
 * added script brings.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The example host, fed a player's commands as a terminal would.</summary>
public class HostTests
{
	[Fact]
	public void Host_PassesCommandsToTheScriptsAndTellsWhatChanged()
	{
		var input = Console.In;
		var output = Console.Out;
		var printed = new StringWriter();
		// The last command is never read, since ExitApp's quit ends the loop first.
		Console.SetIn(new StringReader("drag Eggs[0] Basket\nManager addEgg 0\nEgs[1] addEgg 1\nManager Drag\n"
			+ "add ExitPanel Exit\nExit ExitApp\nManager Drag\n"));
		Console.SetOut(printed);
		try
		{
			Program.Main(new[] { "Level11" });
		}
		finally
		{
			Console.SetIn(input);
			Console.SetOut(output);
		}
		var egg = GameObject.Find("Eggs[0]").transform.position;
		var basket = GameObject.Find("Basket").transform.position;
		Assert.Equal(new[] { "scene Level11 loaded", "Eggs[0]: at " + basket, "Eggs[0]: at " + egg, "no piece named Egs[1]",
			"eggHit: sound playing", "Exit: added", "Panel: added", "the game quits" }, printed.ToString().Trim().Split(Environment.NewLine));
	}
}
