/*
 * Aims a tank at the player and fires in bursts. Update does nothing while paused, when the player
 * is at least attackDist away, or once player health is zero. Otherwise it turns the tank toward
 * the player and calls BulletFire unless a cooldown is running. BulletFire allows one shot per 0.2
 * s and, after 15 shots, stops firing for up to three seconds.
 */
using UnityEngine;

public class MiniTankAI : MonoBehaviour {
	
	public Transform bullet;
	public Transform bulletPosition;
	float nextFire = 0.0f;
	private float fireRate = 0.2f;
	private float bulletSpeed = 70.0f;

	public AudioClip enemyAudio;
	public float attackDist ;
	public Transform playerForDist;
	private int stopFiringUntil = 0;
	private int countBullets = 0;
	private bool isMachineFire = false;

	public PlayerRotation SPlayerRotation;
	// Update is called once per frame
	void Update () {
		
		if(SPlayerRotation.isPause)
			return;
		
		if(Vector3.Distance(playerForDist.position,transform.position) >=attackDist)
      		return;
		if(PlayerProperties.playerHealth <= 0)
			return;
		Vector3 heading = GameObject.Find("Player").transform.position;
		// The look rotation points from the player toward the tank. Only its yaw is kept, because
		// pitch is pinned to 270 and roll to 0.
		Vector3 euler = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (transform.position - heading), 2 * Time.deltaTime).eulerAngles;
      	euler.x = 270;
      	euler.z = 0;
      	transform.rotation = Quaternion.Euler (euler);

		if((Time.time <= stopFiringUntil )){
			return;
		}
		Invoke ("BulletFire" , 0);
	}
	
	public void BulletFire () {

		if(Time.time <= nextFire)
			return;
		
		isMachineFire = true;
		Transform bullets = Instantiate(this.bullet, bulletPosition.position, bulletPosition.rotation) as Transform;
  		// Bullets travel at 170 units per second along the tank's local y axis.
  		bullets.rigidbody.velocity = transform.TransformDirection(new Vector3(0, bulletSpeed + 100, 0));
		
		Physics.IgnoreCollision(bullets.collider, collider);
		
		Destroy(bullets.gameObject, 2.5f);
		
		nextFire = Time.time +fireRate;
		
		countBullets = countBullets+1;
		// On the 15th shot the counter resets. Truncating to int shortens the pause: at Time.time
		// 10.7 firing resumes after 13, so 2.3 s later.
		if(countBullets > 14){
			countBullets = 0;
			stopFiringUntil = (int)(3 + Time.time);
			isMachineFire = false;
		}
	}
}
