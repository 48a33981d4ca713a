/*
 * Hides the helicopter and its enemies at start. Once the enemy camp has no CapsuleCollider and
 * the player is active, it shows the helicopter. Twelve seconds later Delayit releases the
 * helicopter enemies and swaps HeliAI for HeliAIReturn.
 */
using UnityEngine;

public class HeliControllerLevel2 : MonoBehaviour {

	public HeliAI heliai;
	public HeliAIReturn helreturn;
	public GameObject heli;
	public GameObject Player;
	public GameObject EnemiesHeli;
	public GameObject EnemiesCamp;


	// Use this for initialization
	void Start () {
		heli.SetActive(false);
		EnemiesHeli.SetActive(false);
	}
	
	public virtual void Delayit () {
		EnemiesHeli.SetActive(true);
		heliai.enabled = false;
		helreturn.enabled = true;
	}
	// Update is called once per frame
	void Update () {
		
		if(EnemiesCamp.GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0  && Player.activeInHierarchy){
			heli.SetActive(true);
			// A new Delayit is scheduled on each frame the condition holds. Delayit only sets
			// states, so repeated calls give the same result.
			Invoke("Delayit",12);
		}
	}
}
