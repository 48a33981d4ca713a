/*
 * Handles a projectile's collision according to the tag of the object it struck. Each recognised
 * tag hides the object held in ae. Most tags then spawn an explosion effect, which is destroyed
 * after 3 s, and some also spawn a fire effect, destroyed after 10 s. The struck object is hidden
 * or destroyed depending on its tag. When SoundOn is "True", the explosion sound plays through
 * PlayAudioClip. A tag not listed here triggers nothing.
 */
using UnityEngine;

public class bullet : MonoBehaviour {

	public Transform ae;
	public GameObject prefebTankExplosion;
	public GameObject prefabTankFire;
	public GameObject prefabWallExplosion;
	public GameObject prefabWallFire;
	public GameObject brokenWall1,brokenWall2,brokenWall3;
	public GameObject drums1,drums2,drums3;
	public AudioClip explosionSound;

	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision collision){



		// A container is hidden, not destroyed, and gets an explosion but no fire.
		if(collision.gameObject.tag == "Container"){
				collision.gameObject.SetActive(false);
				ae.gameObject.SetActive(false);
				GameObject wallExpl = Instantiate(prefabWallExplosion, transform.position, transform.rotation) as GameObject;
				Destroy(wallExpl,3);
				if(PlayerPrefs.GetString("SoundOn") == "True")
					PlayAudioClip(explosionSound, transform.position, 1);
		}
		// The drum tags hide the matching drumsN field rather than the collided object. Each tag
		// must therefore pair with the drum assigned to it.
		if(collision.gameObject.tag == "Drum1"){
			drums1.gameObject.SetActive(false);
			ae.gameObject.SetActive(false);
			GameObject wallExpl = Instantiate(prefabWallExplosion, transform.position, transform.rotation) as GameObject;
			GameObject wallFire = Instantiate(prefabWallFire, transform.position, transform.rotation) as GameObject;
			Destroy(wallExpl,3);
			Destroy(wallFire,10);
			if(PlayerPrefs.GetString("SoundOn") == "True")
				PlayAudioClip(explosionSound, transform.position, 1);
		}
		if(collision.gameObject.tag == "Drum2"){
			ae.gameObject.SetActive(false);
			drums2.gameObject.SetActive(false);
			GameObject wallExpl = Instantiate(prefabWallExplosion, transform.position, transform.rotation) as GameObject;
			GameObject wallFire = Instantiate(prefabWallFire, transform.position, transform.rotation) as GameObject;
			Destroy(wallExpl,3);
			Destroy(wallFire,10);
			if(PlayerPrefs.GetString("SoundOn") == "True")
				PlayAudioClip(explosionSound, transform.position, 1);
		}
		if(collision.gameObject.tag == "Drum3"){
			ae.gameObject.SetActive(false);
			drums3.gameObject.SetActive(false);
			GameObject wallExpl = Instantiate(prefabWallExplosion, transform.position, transform.rotation) as GameObject;
			GameObject wallFire = Instantiate(prefabWallFire, transform.position, transform.rotation) as GameObject;
			Destroy(wallExpl,3);
			Destroy(wallFire,10);
			if(PlayerPrefs.GetString("SoundOn") == "True")
				PlayAudioClip(explosionSound, transform.position, 1);
		}
		// A tank body stays in place and only gets tank explosion and fire effects.
		if(collision.gameObject.tag == "TankBody"){
				ae.gameObject.SetActive(false);
				GameObject tankExpl = Instantiate(prefebTankExplosion, transform.position, transform.rotation) as GameObject;
				GameObject tankFire = Instantiate(prefabTankFire ,transform.position, transform.rotation) as GameObject;
				Destroy(tankExpl,3);
				Destroy(tankFire,10);		
				if(PlayerPrefs.GetString("SoundOn") == "True")
					PlayAudioClip(explosionSound, transform.position, 1);
		}
		if(collision.gameObject.tag == "Building"){
				ae.gameObject.SetActive(false);
				GameObject tankExpl = Instantiate(prefebTankExplosion, transform.position, transform.rotation) as GameObject;
				// The fire is offset 0.5 units along negative world x from the impact point.
				GameObject tankFire = Instantiate(prefabTankFire ,transform.position - new Vector3(0.5f,0,0), transform.rotation) as GameObject;
				Destroy(tankExpl,3);
				Destroy(tankFire,10);		
				if(PlayerPrefs.GetString("SoundOn") == "True")
					PlayAudioClip(explosionSound, transform.position, 1);
		}
				
		// Enemy tags are the only case that destroys the struck object outright.
		if(collision.gameObject.tag == "StaticEnemyRifle" || collision.gameObject.tag == "StaticEnemyGun" ||collision.gameObject.tag == "PatrolEnemy" || collision.gameObject.tag == "SniperLyingEnemy"
		   ||collision.gameObject.tag == "SniperEnemy"){
				ae.gameObject.SetActive(false);
		        Destroy(collision.gameObject);
			    GameObject tankExpl = Instantiate(prefebTankExplosion, transform.position, transform.rotation) as GameObject;
				Destroy(tankExpl,3);
				if(PlayerPrefs.GetString("SoundOn") == "True")
					PlayAudioClip(explosionSound, transform.position, 1);
		}
		// Concrete and plane hits get an explosion without fire.
		if(collision.gameObject.tag == "Concrete" || collision.gameObject.tag == "Plane"){
			ae.gameObject.SetActive(false);
			GameObject tankExpl = Instantiate(prefebTankExplosion, transform.position, transform.rotation) as GameObject;
			Destroy(tankExpl,3);
			if(PlayerPrefs.GetString("SoundOn") == "True")
				PlayAudioClip(explosionSound, transform.position, 1);
		}
		// An untagged hit only hides ae, with no effect or sound.
		if(collision.gameObject.tag == "Untagged"){
				ae.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Creates a temporary object at the given position and plays the clip from it. A minDistance
	/// of 50 keeps it at full volume within 50 units. The object is destroyed after clip.length
	/// seconds. The clip also plays through this object's own AudioSource at volume scale 2, so it
	/// sounds twice.
	/// </summary>
	public AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume) {
		GameObject audioGameObject = new GameObject("One shot audio");
		audioGameObject.transform.position = position;
		AudioSource source = audioGameObject.AddComponent(typeof(AudioSource)) as AudioSource;
		source.clip = clip;
		source.volume = volume;
		source.minDistance = 50;
		source.Play();
		audio.PlayOneShot(clip, 2);
		Destroy(audioGameObject, clip.length);
		return source;
	}
}
