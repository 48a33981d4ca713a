using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example as its start command does: a scene, then typed commands.</summary>
static class Play {

	/// <summary>Starts at the scene (settings kept in memory only) and returns what the commands printed.</summary>
	internal static string From(int scene, params string[] commands) {
		PlayerFire.isPause = false;
		return Host.Start(scene, null) + Then(commands);
	}

	internal static string Then(params string[] commands) { return string.Concat(commands.Select(Host.Run)); }

	/// <summary>How many times the printed events say that event happened.</summary>
	internal static int Times(string shown, string happened) {
		return Regex.Matches(shown, @"\* " + Regex.Escape(happened) + @"(?: \(x(\d+)\))?\n")
			.Sum(m => m.Groups[1].Success ? int.Parse(m.Groups[1].Value) : 1);
	}

	/// <summary>Single shots with the fire key, each after the last one's animation.</summary>
	internal static string[] Shots(int count) {
		return Enumerable.Repeat(new[] { "press F", "wait 0.2" }, count).SelectMany(c => c).ToArray();
	}

	/// <summary>Level 1: both soldiers, the drum and, with a rocket, the enemies' helicopter.</summary>
	internal static readonly string[] ClearLevel1 = new[] { "wait 22", "hold F 1.5", "wait 4", "press F", "wait 3", "click 100 340", "press F", "wait 18" };

	/// <summary>Level 2's camp: its two soldiers, as they come within range.</summary>
	internal static readonly string[] ClearCamp = new[] { "wait 8" }.Concat(Shots(4)).Concat(new[] { "wait 6.5" }).ToArray();

	/// <summary>Level 2's camp, then until the extraction helicopter has left the line.</summary>
	internal static readonly string[] ClearCampAndWaitForHelicopter = ClearCamp.Concat(new[] { "wait 11" }).ToArray();

	/// <summary>Level 2: the camp, the container (with a rocket) and the four enemies behind it.</summary>
	internal static readonly string[] ClearLevel2 = ClearCampAndWaitForHelicopter.Concat(new[] { "click 100 340", "press F", "wait 1", "click 100 450", "wait 0.2" })
		.Concat(Shots(4)).Concat(new[] { "wait 2.5" }).Concat(Shots(4)).Concat(new[] { "wait 4" }).ToArray();
}
