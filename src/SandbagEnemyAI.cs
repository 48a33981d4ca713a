/*
 * Drives an enemy that chases and shoots the player while both distance markers are within
 * enemyActivationDistance. Each frame Update freezes the body while the game is paused. While the
 * player lives and is in range, it walks toward the player by rigidbody moves beyond attackDist,
 * and calls Attack inside it. When player health reaches zero, it switches to idle. Attack plays
 * the attack clip, fires bursts through BulletFire, and schedules attack sounds. BulletFire paces
 * shots through the shared nextFire, countBullets and stopFiringUntil fields. Death clips, matched
 * by name, freeze the body and stop movement.
 */
using UnityEngine;

public class SandbagEnemyAI : MonoBehaviour {

	public AnimationClip walkAnim;
	public AnimationClip runAnim;
	public AnimationClip pointingGunAnim;
	public AnimationClip fireStandingAnim;
	public AnimationClip fireWalkingAnim;
	public AnimationClip fireRunningAnim;
	public AnimationClip fireSittingAnim;
	public AnimationClip fromStandToSquatAnim;
	public AnimationClip fromSquatToStandAnim;
	public AnimationClip dyingonBackAnim;
	public AnimationClip dyingOnBeltAnim;
	public AnimationClip idleAnim;
	public AnimationClip attackAnim;

	public GameObject damageGO;
	
	public Transform bullet;
	public Transform bulletPosition;
	public AudioClip enemyAudio;
	/// <summary>
	/// Earliest time the next shot may leave. With fireRate 0.2, at most five shots a second.
	/// </summary>
	private float nextFire = 0.0F;
	private float fireRate=0.2f;
	private float bulletSpeed = 10f;
	int stopFiringUntil;
	int countBullets;
	private bool isMachineFire;
	public PlayerRotation SPlayerRotation;

	public AudioClip zombieFootStep;
	public AudioClip zombieAttack1;
	public AudioClip zombieAttack2;
	public AudioClip playerHit1;
	public AudioClip playerHit2;
	

	public Transform player;
	
	
	private Transform _me;
	public Transform model;
	public Transform enemyForDist;
	public Transform playerForDist;
	[System.NonSerialized] 
	public static int enemyActivationDistance = 50;
	public Transform checkHitByEnemy;
	public Transform flamePos;

	private float tempspeed;
	public float localSpeed = 5f;
	public float attackDist = 5;
	
	private float time;
	private float alpha;
	private bool isZombieHit;
	private bool isZombieRun;
	[System.NonSerialized] 
	public static bool isZombieHitPlayer;
	
	public bool isDrawBloodTexture;
	public Texture bloodTexture;
	
	
	public GameObject flame;
	
	
	public PlayerProperties PlayerPropertiesVar;

	private float damage=0.5f;
	
	// Use this for initialization

	void Start () {
		// GameObject.Find returns null when no object is named "Player", and reading transform
		// then throws.
		player = GameObject.Find ("Player").transform;
		tempspeed = localSpeed;
		if (!_me)
			_me = transform;
			
		// Walk and attack loop, while idle plays once and stops.
		model.animation[walkAnim.name].wrapMode = WrapMode.Loop;
		model.animation[attackAnim.name].wrapMode = WrapMode.Loop;
		model.animation[idleAnim.name].wrapMode =WrapMode.Once;

		// Loaded from a Resources folder; the field is null if no such asset exists.
		bloodTexture = (Texture)Resources.Load("damage",typeof(Texture));
	}
	
	// Update is called once per frame
	void Update () {
		if(PlayerFire.isPause)
		{
			model.animation.Stop();	
			rigidbody.constraints = RigidbodyConstraints.FreezePosition|RigidbodyConstraints.FreezeRotation;
		}
		else if(PlayerFire.isPause)
		{
			model.animation.Stop();			
			rigidbody.constraints = RigidbodyConstraints.FreezePosition|RigidbodyConstraints.FreezeRotation;
		}
		else
		{
			if(PlayerProperties.playerHealth > 0)
			{
				if(Vector3.Distance(playerForDist.position, enemyForDist.position) <= enemyActivationDistance) 
				{
					if((!model.animation.IsPlaying("Daying_on_belt"))||(!model.animation.IsPlaying("Daying_on_back"))||(!model.animation.IsPlaying("MG_Die_on_back"))||(!model.animation.IsPlaying("MG_Die_on_back")))
						rigidbody.constraints = RigidbodyConstraints.FreezeRotationX|RigidbodyConstraints.FreezeRotationZ; 
					
					// This runs after the line above, so while a death clip plays, the full freeze
					// wins.
					if(model.animation.IsPlaying("Daying_on_belt")||model.animation.IsPlaying("Daying_on_back")||model.animation.IsPlaying("MG_Die_on_back")||model.animation.IsPlaying("MG_Die_on_belt"))
						rigidbody.constraints = RigidbodyConstraints.FreezePosition|RigidbodyConstraints.FreezeRotation;
					
					// Reset each in-range frame. Attack turns it back on, so it stays active only
					// in frames where the attack goes through.
					damageGO.SetActive(false);
					
					if(Vector3.Distance(_me.position, player.position) > attackDist){
						
						if(!model.animation.IsPlaying("Daying_on_belt")&&!model.animation.IsPlaying("Daying_on_back")&&!model.animation.IsPlaying("MG_Die_on_back")&&!model.animation.IsPlaying("MG_Die_on_belt")){
							
							model.animation.Stop(attackAnim.name);
							
							// Local height is forced to 0 before each step, keeping the enemy on
							// its ground plane.
							Vector3 pos = rigidbody.transform.localPosition;
							pos.y = 0;
							rigidbody.transform.localPosition = pos;
							
							localSpeed=tempspeed;
							isZombieHitPlayer = false;
							
							// Slerp by 9 times deltaTime covers about 15% of the turn per frame at
							// 60 fps. Zeroing x and z leaves only yaw.
							model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position),Time.deltaTime*9);				
							model.eulerAngles = new Vector3(0,model.eulerAngles.y,0);
							// With localSpeed 5 and a deltaTime of 0.02, the body moves 0.1 units
							// along its facing.
							Vector3 forward = model.TransformDirection(0,0,localSpeed);
							rigidbody.MovePosition(rigidbody.position + forward * Time.deltaTime );
							// The flag lets ZombieRun be scheduled once until Attack clears it.
							if(!isZombieRun) {
								isZombieRun = true;
								Invoke("ZombieRun",0.5f);
							}
						}
						
						damageGO.SetActive(false);
						
					}else if(Vector3.Distance(_me.position, player.position) <= attackDist) {
						// With speed 0, Attack's MovePosition only turns the enemy in place.
						// tempspeed restores the speed once the player leaves attackDist.
						localSpeed = 0;
						if(model.animation.IsPlaying("Daying_on_belt")||model.animation.IsPlaying("Daying_on_back")||model.animation.IsPlaying("MG_Die_on_back")||model.animation.IsPlaying("MG_Die_on_belt"))
							model.animation.Stop(attackAnim.name);
						
						Attack();
						
						rigidbody.constraints = RigidbodyConstraints.FreezePosition|RigidbodyConstraints.FreezeRotation;  
						
					} else
					{	      
						damageGO.SetActive(false);
						model.animation[attackAnim.name].layer=-1;
						localSpeed=tempspeed;
						
					}							
					
					
				}
				else
				{
					rigidbody.constraints = RigidbodyConstraints.FreezePosition|RigidbodyConstraints.FreezeRotation;
					
				}
				
			}
			else
			{
				model.animation.Stop(attackAnim.name);	
				model.animation.Play(idleAnim.name);
				
		}
     }
	}

	public virtual void Attack(){

		// A dying or hit enemy neither fires nor attacks.
		if(model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("MG_Die_on_back") || model.animation.IsPlaying("MG_Die_on_belt") || model.animation.IsPlaying("hit1"))
			return;
			// Burst cooldown; stopFiringUntil is an int, so the pause is truncated to whole
			// seconds.
			if( Time.time > stopFiringUntil)
				Invoke("BulletFire",0);			
			// Layer 1 lets the attack clip override clips on the default layer.
			model.animation.Play(attackAnim.name);
			model.animation[attackAnim.name].layer = 1;
		
				model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position),Time.deltaTime*9);				
				model.eulerAngles = new Vector3(0,model.eulerAngles.y,0);
				Vector3 forward = model.TransformDirection(0,0,localSpeed);
				rigidbody.MovePosition(rigidbody.position + forward * Time.deltaTime );
				isZombieRun = false;
				// One attack sound per second at most; ZombieHitPlayer clears the flag when it
				// plays.
				if(!isZombieHit) {
					isZombieHit = true;
					Invoke("ZombieHitPlayer",1f);
				}
		
		damageGO.SetActive(true);
	}

	public virtual void ZombieHitPlayer(){
		// The integer Random.Range excludes its upper bound, so i is 0 or 1 with even odds.
		int i = Random.Range(0,2);
		if(i == 0)
			this.audio.PlayOneShot(zombieAttack1,2);
		else
			this.audio.PlayOneShot(zombieAttack2,2);
		isZombieHit = false;
	}

	public virtual void ZombieRun(){
	}

	public virtual void PlayerHit(){
		this.audio.PlayOneShot(playerHit1,2);
	}

	public virtual void ForDrawingBloodTexture(){
		isDrawBloodTexture = false;
	}
	public virtual void Spark(){
		GameObject clone = (GameObject)Instantiate(flame, flamePos.transform.position, flamePos.transform.rotation);
		Destroy(clone,0.00000007f);
		print("Spark");	
		// Once started, Spark reschedules itself every 25 seconds. Each flame clone is destroyed
		// after a near-zero delay, so it lasts about a frame.
		Invoke("Spark",25);	
	}
	
	/// <summary>
	/// Shots are spaced by fireRate. The 15th shot of a burst pushes countBullets past 14, and
	/// firing then pauses until int(3 + Time.time). For example, at time 12.7 shooting resumes
	/// after 15, a 2.3 second pause.
	/// </summary>
	public virtual void BulletFire(){
		if( Time.time > nextFire){
			isMachineFire = true;
			
					Transform bull = Instantiate(this.bullet,bulletPosition.position,bulletPosition.rotation) as Transform;
					
					// The velocity is taken in the enemy's local space as (-4, 0, 110): mostly
					// forward, with a slight sideways drift.
					bull.rigidbody.velocity = transform.TransformDirection(new Vector3(-4,0,bulletSpeed+100));
					// The bullet ignores the firer's own collider, so it cannot hit the enemy that
					// shot it.
					Physics.IgnoreCollision(bull.collider,collider);
					Destroy(bull.gameObject, 2.5f);
					nextFire = Time.time + fireRate;
					countBullets++;
					if(countBullets  > 14) {
						countBullets = 0;		
						stopFiringUntil =(int)(3+Time.time);
						isMachineFire = false;
					}			
				
		}
	}
}
