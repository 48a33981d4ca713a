/*
 * Draws the main menu with immediate-mode GUI and stores the music and sound switches in
 * PlayerPrefs as the strings "True" and "False". Start normalizes both keys. Update maps MusicOn
 * to the global listener volume each frame, and OnGUI reads both keys to choose toggle textures
 * and to decide whether clicks play a sound. OnGUI checks isQuit first (Escape flips it), then
 * isSetting, and otherwise shows the main buttons. Display ads are requested through AdController
 * from the play and quit buttons and from the failure callback.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class PlayButton : MonoBehaviour {

    private Texture missionBtn;
    public Texture background, musicOnText, musicOffText;
    
    private Texture texShare, texApp;
    public Texture texSoundOn, texSoundOff, texQuit;
    private Texture texTryMe;
    public Texture texDialogue,texCancel;
    public Texture GameMenuBack;
    
    private Texture texHelp;
    public GUISkin mySkin;
    
    /// <summary>
    /// Cached in Awake and used by most button rects; on a 1920x1080 screen the play button sits at
    /// x = 1920*0.17 = 326.4, y = 1080*0.47 = 507.6.
    /// </summary>
    private float SW, SH;
    private bool isQuit;
    private bool istexTryMe;
    public bool isSetting;
    public bool isHelp;
    public AudioClip buttonClick;
    /// <summary>
    /// Square whose side is 25.6% of the screen height, anchored at the bottom-left; a height of
    /// 1000 gives Rect(0, 744, 256, 256).
    /// </summary>
    private Rect rectTryMe;   
    /// <summary>
    /// Responds to the failure event by starting a fresh display ad request.
    /// </summary>
    public virtual void onModuleFailedEvent()
    	{
    		loadDisplayAd();
    		}
    	public virtual void loadDisplayAd(){
    		
    	 AdController.initAdWithSectionId ("YOUR_AD_SECTION_ID",AdController.TYPE_DISPLAY); 
         AdController.loadAd ();
        }
        
        /// <summary>
        /// Captures screen size once on Awake, as the engine allows no Screen call in a constructor;
        /// SW and SH do not follow later resolution or orientation changes, while rects using
        /// Screen.width/height directly do.
        /// </summary>
        public virtual void Awake () {      
         SW = Screen.width;
        SH = Screen.height;       
      	istexTryMe = true;
        rectTryMe = new Rect(0,(Screen.height-Screen.height*0.256f),Screen.height*0.256f,Screen.height*0.256f);
        }
    // Use this for initialization
    public virtual void Start () {
       // GetString returns an empty string for a missing key, so on first launch both keys are
       // written as "True"; only a stored "False" survives.
       if(PlayerPrefs.GetString("MusicOn") == "False"){
			       
				PlayerPrefs.SetString("MusicOn","False");
						           PlayerPrefs.Save();  
						           }
						           else {PlayerPrefs.SetString("MusicOn","True");
						           PlayerPrefs.Save();  }
						           
					if(PlayerPrefs.GetString("SoundOn") == "False") 
					{PlayerPrefs.SetString("SoundOn","False");
						           PlayerPrefs.Save();  }
						           else {
						           		PlayerPrefs.SetString("SoundOn","True");
						           PlayerPrefs.Save();  
						           }
        LoadMyResources();
    }
    
    // Update is called once per frame
    public virtual void Update () {
    // A second Escape press closes the quit dialog again.
    if (Input.GetKeyDown(KeyCode.Escape))
       isQuit = !isQuit;
        	// The checks are separate rather than if/else, so any other stored value leaves the
        	// volume unchanged; after Start has run, only "True" or "False" is written.
        	if (PlayerPrefs.GetString("MusicOn") == "True")
        			AudioListener.volume = 1.0f;
        			if (PlayerPrefs.GetString("MusicOn") == "False")
        			AudioListener.volume = 0.0f;
        }
        
    
    public virtual void OnGUI() {       
         GUI.skin = mySkin;
        // Drawn first each frame so later controls render over it; it sizes from the live Screen
        // values rather than SW and SH.
        GUI.DrawTexture (new Rect (0,0, Screen.width, Screen.height), background); 
            if (!isQuit) {


                // When isHelp is set without isSetting, neither branch draws anything, so only the
                // background shows.
                if (!isSetting && !isHelp) {

                    GUI.DrawTexture(new Rect(Screen.width * 0.68f, Screen.height * 0.05f, Screen.width * 0.3f, Screen.height * 0.9f), GameMenuBack);
                    // The click sound plays only while SoundOn is "True", at a volume scale of 2.
                    if (GUI.Button(new Rect(SW * 0.17f, SH * 0.47f, SW * 0.25f, SH * 0.1f), string.Empty, mySkin.customStyles[0])) {
                        if (PlayerPrefs.GetString("SoundOn") == "True") GetComponent<AudioSource>().PlayOneShot(buttonClick, 2f);
                        StartCoroutine(Load());
					     // Loads the scene at build index 4.
					     Application.LoadLevel(4);
					 	 loadDisplayAd();
                    }
                    if (GUI.Button(new Rect(SW * 0.17f, SH * 0.6f, SW * 0.25f, SH * 0.1f), string.Empty, mySkin.customStyles[3])) {
                        if (PlayerPrefs.GetString("SoundOn") == "True") GetComponent<AudioSource>().PlayOneShot(buttonClick, 2f);
                        isSetting = true;
                       
                    }
                    if (GUI.Button(new Rect(SW * 0.17f, SH * 0.73f, SW * 0.25f, SH * 0.1f), string.Empty, mySkin.customStyles[7])) {
                        if (PlayerPrefs.GetString("SoundOn") == "True") GetComponent<AudioSource>().PlayOneShot(buttonClick, 2f);
                       
                        Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
                    }
                } else {
                    // Each toggle shows the texture for the current state. A click writes the
                    // opposite value and saves it immediately, and the next OnGUI pass then draws
                    // the other texture.
                    if (isSetting) {
                        GUI.DrawTexture(new Rect(SW * 0.1f, SH * 0.46f, SW * 0.4f, SH * 0.3f), texDialogue);
                        if (GUI.Button(new Rect(SW * 0.48f, SH * 0.48f, SW * 0.05f, SH * 0.1f), texCancel, mySkin.customStyles[2])) {
                            isSetting = false;
                        }
                        if (PlayerPrefs.GetString("MusicOn") == "True") {
                            if (GUI.Button(new Rect(SW * 0.16f, SH * 0.63f, SW * 0.13f, SH * 0.12f), musicOnText, mySkin.customStyles[2])) {
							       PlayerPrefs.SetString("MusicOn","False");
						           PlayerPrefs.Save();
						          
                            }

                        } else if (GUI.Button(new Rect(SW * 0.16f, SH * 0.63f, SW * 0.13f, SH * 0.12f), musicOffText, mySkin.customStyles[2])) {
						// Plays a click when switching back on, while sound is on.
						if (PlayerPrefs.GetString("SoundOn") == "True") GetComponent<AudioSource>().PlayOneShot(buttonClick, 2f);
                            PlayerPrefs.SetString("MusicOn","True");
						           PlayerPrefs.Save();
                        }
                        if (PlayerPrefs.GetString("SoundOn") == "True") {
                            if (GUI.Button(new Rect(SW * 0.3f, SH * 0.63f, SW * 0.13f, SH * 0.12f), texSoundOn, mySkin.customStyles[2])) {
                             PlayerPrefs.SetString("SoundOn","False");
						           PlayerPrefs.Save();
                            }
                        } else if (GUI.Button(new Rect(SW * 0.3f, SH * 0.63f, SW * 0.13f, SH * 0.12f), texSoundOff, mySkin.customStyles[2])) {
                        				GetComponent<AudioSource>().PlayOneShot(buttonClick, 2f);
                        				PlayerPrefs.SetString("SoundOn","True");
						           		PlayerPrefs.Save();
                        }
                    }                 
                }
            } else {
                // In the quit dialog, the left button exits the application. The right button
                // clears isQuit, which returns to whichever screen the other flags select.
                GUI.DrawTexture(new Rect(SW * 0.1f, SH * 0.46f, SW * 0.4f, SH * 0.3f), texQuit);
                if (GUI.Button(new Rect(SW * 0.16f, SH * 0.62f, SW * 0.13f, SH * 0.08f), string.Empty, mySkin.customStyles[9])) {

                    Application.Quit();
                    loadDisplayAd();
                }
                if (GUI.Button(new Rect(SW * 0.3f, SH * 0.62f, SW * 0.13f, SH * 0.08f), string.Empty, mySkin.customStyles[8])) {
              
               
                    isQuit = false;
                }
            }
        }
    
    /// <summary>
    /// Looks textures up by name in Resources folders; a name that is not found yields null, and
    /// the cast keeps it null.
    /// </summary>
    public virtual void LoadMyResources() {
        missionBtn = (Texture)Resources.Load("Play", typeof(Texture));
         texShare  = (Texture)Resources.Load("Share_Btn", typeof(Texture));
        texApp = (Texture)Resources.Load("more_apps_btn", typeof(Texture));
        texTryMe = (Texture)Resources.Load("texTryMe", typeof(Texture));
        texHelp = (Texture)Resources.Load("texHelp", typeof(Texture));

    }
    /// <summary>
    /// Shows the large handheld activity indicator and then yields a single zero-second wait; the
    /// indicator is not stopped here.
    /// </summary>
    public virtual IEnumerator Load()
	{
    	Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
		
	}   public virtual void Main () {}
}
