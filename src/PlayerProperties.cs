using UnityEngine;

/// <summary>
/// The player's health and the three weapon models that PlayerFire switches between.
/// </summary>
public class PlayerProperties : MonoBehaviour {

	public static float playerHealth;
	public GameObject GunMachine;
	public GameObject GunTT;
	public GameObject RL;

	// Full health, which PlayerFire's health bar draws as a full bar.
	public virtual void loadPlayerProperties(){
		playerHealth = 1000;
	}
}
