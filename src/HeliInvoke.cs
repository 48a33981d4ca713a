/*
 * Runs an intro sequence. At start it hides the camp, enemy vehicles and player vehicles, and
 * flies with HeliAI under camera1. At 9 seconds FalseScript switches to HeliAI1 and camera2. At 16
 * seconds ActivatePlayer shows the vehicles and hides the helicopter.
 */
using UnityEngine;

public class HeliInvoke : MonoBehaviour {

	public GameObject enemiesCamp;
	public GameObject enemiesVehcals;
	public HeliAI1 heliAi1;
	public HeliAI heliAi;
	public GameObject camera1;
	public GameObject camera2;
	public GameObject playerVehcals;
	public GameObject Heli;
	// Use this for initialization
	void Start () {
		enemiesCamp.SetActive(false);
		enemiesVehcals.SetActive(false);
			playerVehcals.SetActive(false);
		heliAi.enabled = true;
		camera1.SetActive(true);
		camera2.SetActive(false);
		heliAi1.enabled = false;
		Invoke("FalseScript",9);
		Invoke("ActivatePlayer",16);
	}
	
	public virtual void FalseScript () {
		heliAi.enabled = false;
		heliAi1.enabled = true;
		camera1.SetActive(false);
		camera2.SetActive(true);
	}
	
	public virtual void ActivatePlayer () {
		playerVehcals.SetActive(true);
		enemiesVehcals.SetActive(true);
		Heli.SetActive(false);
		// Runs once, so the object turns a single time by 8 degrees times that frame's deltaTime,
		// about 0.13 degrees at 60 fps.
		transform.Rotate(0, 8 * Time.deltaTime, 0, Space.World);
	}
	// Update is called once per frame
	void Update () {
		
	}
}
