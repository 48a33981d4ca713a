using UnityEngine;

/// <summary>
/// Starts in patrol mode and switches to SniperEnemyAI once the delayed call runs.
/// </summary>
public class FindTarget : MonoBehaviour {
	
	public SniperEnemyAI ai;
	public PatrolBehavior patrollig;
	
	// Use this for initialization
	void Start () {
		patrollig.enabled = true;
		ai.enabled = false;
	}
	
	void delay(){
	patrollig.enabled = false;
	ai.enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
	
		// Invoke is scheduled again on every frame, so each call lands 14 seconds after the frame
		// that queued it.
		Invoke("delay" , 14);
	}
}
