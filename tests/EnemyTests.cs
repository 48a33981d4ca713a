/*
 * Runs scene 2, and in one case scene 1, through scripted commands and checks the enemies by the
 * text the frames log and by the state of their objects afterward. Play.From takes a scene number
 * and commands, Host.Run carries the run on with more commands, both return the logged text, and
 * Play.Times counts how often a line appears in it.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 8 to 10: the turret, the machine-gun soldier and the sniper that patrols first.</summary>
public class EnemyTests {

	/// <summary>
	/// The run of spaces is part of the match, so the logged line must keep it exactly.
	/// </summary>
	const string TurretHit = "print minitank bullet is hitting:    MainCamera";

	[Fact]
	public void TurretFiresBurstsOfFifteenThatTakeTwoHealthEach() {
		string shown = Play.From(2, "wait 3.5");
		Assert.Equal(15, Play.Times(shown, "created Shell(Clone)"));
		Assert.Equal(15, Play.Times(shown, TurretHit));
		// Fifteen hits at two each take 30, so 970 holds only if health starts the scene at 1000.
		Assert.Equal(970, PlayerProperties.playerHealth);
		// Rect text is x,y then width x height, so the -18 is a negative height in the drawn rect.
		Assert.Contains("texture clockFG 151,71 188x-18", shown);
		// The 2.4 seconds after the burst must pass with no shot, then the next second brings 4 to
		// 6, a range that leaves room for frame timing at the next burst's start.
		Assert.Equal(0, Play.Times(Host.Run("wait 2.4"), "created Shell(Clone)"));
		Assert.False(MIniTanksBulletCollision.isDrawBloodTexture);
		Assert.InRange(Play.Times(Host.Run("wait 1"), "created Shell(Clone)"), 4, 6);
	}

	[Fact]
	public void TurretHoldsFireWhilePausedAndOnceThePlayerIsDead() {
		// Escape is pressed before any wait; health is sampled after one second and must not
		// change over ten more.
		Play.From(2, "press Escape", "wait 1");
		float health = PlayerProperties.playerHealth;
		string shown = Host.Run("wait 10");
		Assert.Equal(0, Play.Times(shown, "created Shell(Clone)"));
		Assert.Equal(health, PlayerProperties.playerHealth);
		// A fresh start of scene 2, where 400 seconds of fire must bring health to zero or below
		// before shots are checked to stop.
		Play.From(2, "wait 400");
		Assert.True(PlayerProperties.playerHealth <= 0);
		Assert.Equal(0, Play.Times(Host.Run("wait 5"), "created Shell(Clone)"));
	}

	[Fact]
	public void SoldierChasesThenStopsAtAttackDistanceToFireAndShout() {
		Play.From(2, "wait 3");
		GameObject soldier = GameObject.Find("Soldier3");
		Assert.InRange(soldier.transform.position.z, 25, 35);
		Assert.True(soldier.animation.IsPlaying("walk"));
		string shown = Host.Run("wait 6");
		// The soldier must end within 9.5 to 10.1 of the origin, the slack allowing for the frame
		// on which it stops.
		Assert.InRange(Vector3.Distance(soldier.transform.position, new Vector3()), 9.5f, 10.1f);
		Assert.True(soldier.animation.IsPlaying("attack"));
		Assert.True(Play.Times(shown, "sound zombieAttack1") + Play.Times(shown, "sound zombieAttack2") > 0);
		Assert.True(Play.Times(shown, "created Shell(Clone)") > 15);
		// Scene 1 this time: after 24 seconds and F held for 1.5, the two soldiers there must have
		// left their attack and no shells follow.
		Play.From(1, "wait 24", "hold F 1.5");
		Assert.False(GameObject.Find("Soldier1").animation.IsPlaying("attack"));
		Assert.False(GameObject.Find("Soldier2").animation.IsPlaying("attack"));
		Assert.Equal(0, Play.Times(Host.Run("wait 1"), "created Shell(Clone)"));
	}

	[Fact]
	public void SoldierFreezesWhilePausedAndIdlesOnceThePlayerIsDead() {
		Play.From(2, "wait 3", "press Escape");
		GameObject soldier = GameObject.Find("Soldier3");
		Vector3 at = soldier.transform.position;
		Host.Run("wait 2");
		// Exact equality of every field, so any movement at all while paused fails.
		Assert.Equal(at, soldier.transform.position);
		Assert.False(soldier.animation.isPlaying);
		Play.From(2, "wait 400");
		Assert.True(GameObject.Find("Soldier3").animation.IsPlaying("idle"));
	}

	[Fact]
	public void SniperPatrolsThenSnipesFourteenSecondsLater() {
		Play.From(2);
		GameObject sniper = GameObject.Find("Sniper");
		Assert.True(sniper.GetComponent<PatrolBehavior>().enabled);
		Assert.False(sniper.GetComponent<SniperEnemyAI>().enabled);
		// 13.9 and then 0.2 more straddle the fourteen-second switch from patrol to the sniper
		// script.
		Host.Run("wait 13.9");
		Assert.True(sniper.GetComponent<PatrolBehavior>().enabled);
		Host.Run("wait 0.2");
		Assert.False(sniper.GetComponent<PatrolBehavior>().enabled);
		Assert.True(sniper.GetComponent<SniperEnemyAI>().enabled);
	}
}
