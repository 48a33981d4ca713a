/*
 * Shows the second level's complete panel and marks level2cleared. The condition needs no
 * CapsuleCollider under EnemyCollection, all four enemy references destroyed or unassigned, and
 * EnemyHeliParent still present. Layout uses the screen size captured in Awake. The buttons replay
 * the scene, load scene 0, or load scene 3 and request an ad. The buttons form an else-if chain,
 * so in a pass where one reports a click, the later ones are neither drawn nor checked.
 */
using UnityEngine;

public class GotoNextLevel1 : MonoBehaviour {

	public GameObject EnemyCollection;
	public GameObject EnemyHeliParent;
	public GameObject enemy1;
	public GameObject enemy2;
	public GameObject enemy3;
	public GameObject enemy4;
	float SW;
	float SH;
	public Texture NextLevelTexture;
	public GUISkin guiskins;
	public AudioClip buttonClick;
	private bool enemiesDied = false;


	/// <summary>
	/// Screen size is captured on Awake, so the panel layout does not follow later
	/// resolution changes.
	/// </summary>
	void Awake(){
		SW = Screen.width;
		SH = Screen.height;
	}
	
	// Use this for initialization
	void Start () {
		
	}

	public virtual void onModuleFailedEvent() {
		loadDisplayAd();
	}
		
	public virtual void loadDisplayAd()
	{
			AdController.initAdWithSectionId("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
			AdController.loadAd();
	}

	/// <summary>
	/// Only prints a message to the console.
	/// </summary>
	public virtual void delay(){
		print ("Hheeheheh");
	}

	// Update is called once per frame
	void Update () {
		
	}

  
     public virtual void OnGUI()
     {
            // Unlike the first level's check, the helicopter parent must still exist here for the
            // panel to appear.
            if (EnemyCollection.GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && !enemy1 && !enemy2 && !enemy3 && !enemy4 && EnemyHeliParent) {
                                PlayerPrefs.SetString("level2cleared","true");
                                PlayerPrefs.Save();
				GUI.DrawTexture(new Rect(SW*0.3f, SH*0.3f, SW*0.38f, SH*0.3f), NextLevelTexture);

					// Unity's bool test on the enemy fields treats destroyed objects as false. The
					// style indices 0 to 2 must exist in guiskins.
					if (GUI.Button(new Rect(SW*0.32f, SH*0.456f, SW*0.100f, SH*0.07f), "", guiskins.customStyles[0]))
				{  						
				   if(PlayerPrefs.GetString("SoundOn")=="True")
                    		GetComponent<AudioSource>().PlayOneShot(buttonClick,2);
					Application.LoadLevel(Application.loadedLevel);
				
				}
                    else if (GUI.Button(new Rect(SW*0.439f, SH*0.456f, SW*0.100f, SH*0.07f), "",guiskins.customStyles[1]))
				{  						
			   			if(PlayerPrefs.GetString("SoundOn")=="True")
                    		GetComponent<AudioSource>().PlayOneShot(buttonClick,2);
					Application.LoadLevel(0);
				}
				else if (GUI.Button(new Rect(SW*0.56f, SH*0.456f, SW*0.100f, SH*0.07f), "",guiskins.customStyles[2]))
				{  						
				    		if(PlayerPrefs.GetString("SoundOn")=="True")
                               GetComponent<AudioSource>().PlayOneShot(buttonClick,2);
					// Scene 3 is loaded, then an ad is requested in the same handler.
					Application.LoadLevel(3);
					loadDisplayAd();
				}
			
		}
	}
   
 }
