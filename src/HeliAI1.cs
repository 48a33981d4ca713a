/*
 * Flies the object toward a point verticalDistance below target, with the step capped at
 * maxMovementSpeed per second. Start drives timed phases through static flags. After 10 seconds,
 * heliArrival is cleared and HeliAIReturn.heliDepart is set. After 11 seconds, heliEnemiesJumpOut
 * is set.
 */
using UnityEngine;

public class HeliAI1 : MonoBehaviour {

	public float verticalDistance;
	public float maxMovementSpeed;
	public Transform target;
	public GameObject helitarget;
	[System.NonSerialized]
	public static bool heliArrival;
	[System.NonSerialized]
	public static bool heliEnemiesJumpOut;
	// Use this for initialization
	void Start () {
		heliArrival = true;
		// The Invoke calls name their methods as strings, so renaming a method silently stops its
		// call.
		Invoke ("EnemiesJumpOut", 11f);
		Invoke ("heliReadyToFly", 10);
		Invoke ("ShouldInstantiateHeliEnemy", 5f);
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 moveAmount = target.position - transform.position;
		moveAmount.y = moveAmount.y - verticalDistance;	
		// Capped step, whatever the direction.
		transform.position += Vector3.ClampMagnitude(moveAmount * Time.deltaTime,maxMovementSpeed * Time.deltaTime);
	}

	public virtual void heliReadyToFly(){
		heliArrival = false;	
		HeliAIReturn.heliDepart = true;	
	}

	public virtual void EnemiesJumpOut(){
		heliEnemiesJumpOut = true;
	}

	public virtual void ShouldInstantiateHeliEnemy(){
	}
	
}
