using UnityEngine;

/// <summary>
/// Bullet from a machine-gun enemy; each hit on a player-tagged object takes 2 health.
/// </summary>
public class MIniTanksBulletCollision : MonoBehaviour {

	void OnCollisionEnter(Collision other) 
	{
		print("minitank bullet is hitting:    "+other.gameObject.tag);
		if(other.gameObject.tag == "Player" ||other.gameObject.tag=="Capsule"|| other.gameObject.tag == "MainCamera")
		{
			isDrawBloodTexture = true;
			PlayerProperties.playerHealth=PlayerProperties.playerHealth-2f;
			// The shell stops hitting at once but goes only with falsify, which its destruction
			// would cancel.
			collider.enabled = false;
			Invoke("falsify",0.2f);	
			Destroy(this.gameObject, 0.2f);
		}
		else
		Destroy(this.gameObject);
	}

		[System.NonSerialized]
	public static bool isDrawBloodTexture;  
	public Texture aTexture;
	public PlayerProperties playerObject;
	private float alpha;
	
	
	public virtual void falsify(){
		isDrawBloodTexture = false;
	}
}
