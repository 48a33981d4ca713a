using UnityEngine;

/// <summary>
/// Only holds a reference to the sniper camera; it has no behaviour of its own.
/// </summary>
public class SniperCameraActive : MonoBehaviour {

	public GameObject sniperCamera;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
