using UnityEngine;

/// <summary>
/// Gives the enemies the game's pause state, which PlayerFire's pause button sets.
/// </summary>
public class PlayerRotation : MonoBehaviour {

	public bool isPause {
		get { return PlayerFire.isPause; }
	}
}
