/*
 * Plays the helicopter scenes of levels 1 and 2 and checks, by logged show and hide lines and by
 * which scripts are enabled, when each helicopter stage hands over to the next. It also measures
 * how the helicopter moves and reads the static arrival, departure and jump-out flags.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 11 and 12: the helicopter intro of level 1 and the extraction of level 2.</summary>
public class HelicopterTests {

	[Fact]
	public void IntroSwitchesHelicopterAndCameraAt9AndShowsVehiclesAt16() {
		string shown = Play.From(1);
		foreach (string hidden in new[] { "EnemiesCamp", "EnemyVehicles", "PlayerVehicles", "camera2" })
			Assert.Contains("hidden " + hidden, shown);
		GameObject heli = GameObject.Find("Heli");
		Assert.True(heli.GetComponent<HeliAI>().enabled);
		Assert.False(heli.GetComponent<HeliAI1>().enabled);
		shown = Host.Run("wait 9");
		Assert.Contains("hidden camera1", shown);
		Assert.Contains("shown camera2", shown);
		Assert.False(heli.GetComponent<HeliAI>().enabled);
		Assert.True(heli.GetComponent<HeliAI1>().enabled);
		shown = Host.Run("wait 7");
		Assert.Contains("shown PlayerVehicles", shown);
		Assert.Contains("shown EnemyVehicles", shown);
		Assert.Contains("hidden Heli", shown);
		Assert.NotNull(GameObject.Find("Player"));
	}

	[Fact]
	public void HelicopterFliesBelowTargetAtCappedSpeedThenDepartsAt10AndJumpsOutAt11() {
		// The flags are static, so they keep whatever an earlier test in the same process left
		// unless reset before the run.
		HeliAIReturn.heliDepart = false;
		HeliAI.heliEnemiesJumpOut = HeliAI1.heliEnemiesJumpOut = false;
		Play.From(1);
		Transform heli = GameObject.Find("Heli").transform;
		Vector3 start = heli.position;
		Assert.True(HeliAI.heliArrival);
		Host.Run("wait 1");
		// About 4.75 across, 6.05 forward and 1.2 down give a step near 7.8 units in the first
		// second, the same speed range checked after departure.
		Assert.InRange(heli.position.x - start.x, 4.5f, 5f);
		Assert.InRange(heli.position.z - start.z, 5.8f, 6.3f);
		Assert.InRange(start.y - heli.position.y, 1.1f, 1.3f);
		Host.Run("wait 7.9");
		Assert.InRange(Vector3.Distance(heli.position, new Vector3(0, 20, 30)), 0, 1.5f);
		// 8.9 plus 1.1 puts the departure at 10 seconds; one more second, at 11, is when the
		// jump-out flag must turn on.
		Host.Run("wait 1.1");
		Assert.False(HeliAI.heliArrival);
		Assert.True(HeliAIReturn.heliDepart);
		Assert.False(HeliAI.heliEnemiesJumpOut);
		Vector3 at = heli.position;
		Host.Run("wait 1");
		Assert.InRange(Vector3.Distance(at, heli.position), 7.5f, 8.1f);
		Assert.True(HeliAI.heliEnemiesJumpOut);
		Assert.True(HeliAI1.heliArrival);
		Assert.False(HeliAI1.heliEnemiesJumpOut);
	}

	[Fact]
	public void ExtractionHelicopterComesWhenCampIsGoneThenEnemiesHelicopterAndReturn() {
		string shown = Play.From(2);
		Assert.Contains("hidden Heli", shown);
		Assert.Contains("hidden EnemyHeliParent", shown);
		Assert.Contains("shown Heli", Play.Then(Play.ClearCamp));
		GameObject heli = GameObject.Find("Heli");
		Assert.True(heli.GetComponent<HeliAI>().enabled);
		Assert.False(heli.GetComponent<HeliAIReturn>().enabled);
		// Measured from (0, 0, 16) before and after one second, the distance must shrink as the
		// helicopter closes in.
		float before = Vector3.Distance(heli.transform.position, new Vector3(0, 0, 16));
		Host.Run("wait 1");
		Assert.True(Vector3.Distance(heli.transform.position, new Vector3(0, 0, 16)) < before);
		Assert.Contains("shown EnemyHeliParent", Host.Run("wait 11.5"));
		Assert.False(heli.GetComponent<HeliAI>().enabled);
		Assert.True(heli.GetComponent<HeliAIReturn>().enabled);
		// The course is (-60, 40, 150) minus (0, 0, 16), so the helicopter must leave along the
		// straight line to the point it reaches after 30 more seconds.
		Vector3 away = heli.transform.position - new Vector3(0, 0, 16), course = new Vector3(-60, 40, 134);
		// Comparing unit vectors checks direction only; a gap of 0.05 between them allows about
		// three degrees.
		Assert.InRange(Vector3.Distance(away.normalized, course.normalized), 0, 0.05f);
		Host.Run("wait 30");
		Assert.InRange(Vector3.Distance(heli.transform.position, new Vector3(-60, 40, 150)), 0, 1.5f);
	}
}
