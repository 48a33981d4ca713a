using UnityEngine;

/// <summary>
/// Sniper behaviour that FindTarget turns on after the patrol; enemiesStop hides the player's
/// joystick.
/// </summary>
public class SniperEnemyAI : MonoBehaviour {

	public static bool enemiesStop;
}
