/*
 * Moves the object toward a point verticalDistance above target, with the step capped per second.
 * Every enabled frame it clears HeliAI.heliEnemiesJumpOut.
 */
using UnityEngine;

public class HeliAIReturn : MonoBehaviour {
	
	public float verticalDistance;
	public float maxMovementSpeed;
	public Transform target;
	[System.NonSerialized]
	public static bool heliDepart;
	public GameObject heliChild;
	// Use this for initialization
	void Start () {
		// Start resets the shared flag, which HeliAI.heliReadyToFly later sets true.
		heliDepart = false;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 moveAmount = target.position - transform.position;
		moveAmount.y = moveAmount.y + verticalDistance;	
		transform.position += Vector3.ClampMagnitude(moveAmount * Time.deltaTime,maxMovementSpeed * Time.deltaTime);
		HeliAI.heliEnemiesJumpOut=false;		
	}
}
