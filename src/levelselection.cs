/*
 * Draws a level-select screen with immediate-mode GUI. The back button loads scene 0 and the level
 * 1 button loads scene 1. The level 2 button loads scene 2 and appears only when the PlayerPrefs
 * key "level1cleared" is "true"; otherwise a lock texture fills its slot. Every button requests
 * the scene and then asks AdController for a display ad.
 */
using UnityEngine;

public class levelselection : MonoBehaviour {
	
	public GUISkin mySkin;
	public Texture background;
	public Texture level1;
	public Texture level2;
	public Texture level2lock;
	private float SW;
	private float SH;
	
	/// <summary>
	/// The screen size is captured once, on Awake. The layout uses fractions of it, so a
	/// 1280-wide screen puts the second column at 0.37*1280 = 473.6 px.
	/// </summary>
	void Awake(){
		SW = Screen.width;
		SH = Screen.height;	
	}
	
	/// <summary>
	/// When a module fails, a new display ad request is made.
	/// </summary>
	public virtual void onModuleFailedEvent()
	{this.loadDisplayAd();}
	public virtual void loadDisplayAd()
	{
		AdController.initAdWithSectionId("YOUR_AD_SECTION_ID",AdController.TYPE_DISPLAY);
		AdController.loadAd();
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI(){		 
		
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), background);
		// The back button uses customStyles[1] and the level buttons use [0], so the skin needs at
		// least two custom styles.
		if(GUI.Button(new Rect(SW*0.03f,SH*0.05f,
						       SW*0.05f,SH*0.1f),"",mySkin.customStyles[1])){
				Application.LoadLevel(0);
			this.loadDisplayAd();
		}
		if(GUI.Button(new Rect(SW*0.20f,SH*0.2f,SW*0.13f,SH*0.25f),level1,mySkin.customStyles[0]))
		{
			Application.LoadLevel(1);
			this.loadDisplayAd();
		}
		// This check is case-sensitive and expects lowercase "true", unlike the "True" strings
		// used for the music and sound keys.
		if(PlayerPrefs.GetString("level1cleared") == "true")
		{
			if(GUI.Button(new Rect(SW*0.37f,SH*0.2f,SW*0.15f,SH*0.25f),level2,mySkin.customStyles[0]))
			{
				Application.LoadLevel(2);
				this.loadDisplayAd();
			}
		}
		else
			GUI.DrawTexture(new Rect(SW*0.37f,SH*0.2f,SW*0.15f,SH*0.25f),level2lock);
		// The remaining six slots are always drawn locked, on a grid with columns at 0.20, 0.37,
		// 0.54 and 0.71 of the width and rows at 0.2 and 0.6 of the height.
		GUI.DrawTexture(new Rect(SW*0.54f,SH*0.2f,SW*0.15f,SH*0.25f),level2lock);
		GUI.DrawTexture(new Rect(SW*0.71f,SH*0.2f,SW*0.15f,SH*0.25f),level2lock);	
		GUI.DrawTexture(new Rect(SW*0.20f,SH*0.6f,SW*0.15f,SH*0.25f),level2lock);
		GUI.DrawTexture(new Rect(SW*0.37f,SH*0.6f,SW*0.15f,SH*0.25f),level2lock);
		GUI.DrawTexture(new Rect(SW*0.54f,SH*0.6f,SW*0.15f,SH*0.25f),level2lock);
		GUI.DrawTexture(new Rect(SW*0.71f,SH*0.6f,SW*0.15f,SH*0.25f),level2lock);
	}
}
