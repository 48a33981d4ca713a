using UnityEngine;

/// <summary>
/// Moves the incoming helicopter toward the target, staying verticalDistance below it, and
/// schedules the drop-off events.
/// </summary>
public class HeliAI : MonoBehaviour {

	public float verticalDistance;
	public float maxMovementSpeed;
	public Transform target;
	public GameObject helitarget;
	public static bool heliArrival;
	public static bool heliEnemiesJumpOut;
	// Use this for initialization
	void Start () {
		heliArrival = true;
		// Ordered by delay: the helper call at 5 s, departure at 10 s, and the jump-out flag at 11
		// s, after departure.
		Invoke ("EnemiesJumpOut", 11f);
		Invoke ("heliReadyToFly", 10);
		Invoke ("ShouldInstantiateHeliEnemy", 5f);
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 moveAmount = target.position - transform.position;
		// The offset is lowered by verticalDistance so the helicopter settles that far below the
		// target.
		moveAmount.y = moveAmount.y - verticalDistance;	
		// The proportional step, no longer than the speed-capped step in any direction, for
		// example (10,0,0) with speed 2 and dt 0.1 gives min(1, 0.2) = 0.2.
		transform.position += Vector3.ClampMagnitude(moveAmount * Time.deltaTime,maxMovementSpeed * Time.deltaTime);
	}

	public virtual void heliReadyToFly(){
		heliArrival = false;	
		// Raises the static flag read by HeliAIReturn.
		HeliAIReturn.heliDepart = true;	
	}

	public virtual void EnemiesJumpOut(){
		heliEnemiesJumpOut = true;
	}

	public virtual void ShouldInstantiateHeliEnemy(){
	}
	
}
