/*
 * Shows a level-complete panel once no CapsuleCollider is left under EnemyCollection and the Heli
 * reference is destroyed or unassigned. While the panel shows, it marks level1cleared in
 * PlayerPrefs. The panel and its three buttons are laid out as fractions of the screen size
 * captured in Awake. The buttons replay the current scene, load scene 0, or load scene 2 and then
 * request a display ad. Each click plays buttonClick only when the SoundOn preference is the exact
 * string "True".
 */
using UnityEngine;

public class GotoNextLevel : MonoBehaviour {

	public GameObject EnemyCollection;
	public GameObject Heli;
	public Texture NextLevelTexture;
	public AudioClip buttonClick;
	float SW;
	float SH;
	public GUISkin guiskins;
	private bool enemiesDied = false;

	/// <summary>
	/// Screen size is read once when the component awakes, so a later resolution change
	/// does not move the panel.
	/// </summary>
	void Awake(){
		SW = Screen.width;
		SH = Screen.height;
	}
	
	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// Handles the event only by requesting a display ad through loadDisplayAd.
	/// </summary>
	public virtual void onModuleFailedEvent() {
		loadDisplayAd();
	}
		
	/// <summary>
	/// The AdController is set up with a section id and display type before loadAd is called.
	/// </summary>
	public virtual void loadDisplayAd()
	{
			AdController.initAdWithSectionId("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
			AdController.loadAd();
	}

	// Update is called once per frame
	void Update () {
		
	}

  
    public virtual void OnGUI()
    {
			// The condition is checked on every OnGUI call, so the PlayerPrefs write and save
			// repeat each GUI event while it holds. Unity's bool test on a GameObject makes !Heli
			// true for a destroyed object too.
			if( EnemyCollection.GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0  && !Heli){
                                PlayerPrefs.SetString("level1cleared","true");
                                PlayerPrefs.Save();
                                // At 1920x1080 the panel sits at (576, 324) and is 729.6 by 324
                                // pixels.
                                GUI.DrawTexture(new Rect(SW*0.3f, SH*0.3f, SW*0.38f, SH*0.3f), NextLevelTexture);
			
				
				// Each button is 10% of the width and 7% of the height, at 45.6% down. The skin
				// needs custom styles 0 to 2.
				if (GUI.Button(new Rect(SW*0.32f, SH*0.456f, SW*0.100f, SH*0.07f), "", guiskins.customStyles[0]))
				{                                   
   							if(PlayerPrefs.GetString("SoundOn")=="True")
                               GetComponent<AudioSource>().PlayOneShot(buttonClick,2);
					Application.LoadLevel(Application.loadedLevel);
                    
				}
                    
                if (GUI.Button(new Rect(SW*0.439f, SH*0.456f, SW*0.100f, SH*0.07f), "",guiskins.customStyles[1]))
				{                                   
   							if(PlayerPrefs.GetString("SoundOn")=="True")
                               GetComponent<AudioSource>().PlayOneShot(buttonClick,2);
					Application.LoadLevel(0);
				}
				if (GUI.Button(new Rect(SW*0.56f, SH*0.456f, SW*0.100f, SH*0.07f), "",guiskins.customStyles[2]))
				{                                   
   							if(PlayerPrefs.GetString("SoundOn")=="True")
                               GetComponent<AudioSource>().PlayOneShot(buttonClick,2);
					// The ad request follows the scene load in the same click handler.
					Application.LoadLevel(2);
					loadDisplayAd();
				}
			
		}
	}
   
 }
