/*
 * Runs the main menu with immediate-mode GUI. It toggles music and sound preferences, which are
 * stored in PlayerPrefs as the strings "True" or "False", starts scene 2, opens a store page on
 * Android and shows a quit confirmation. Start normalises both preferences and then loads the
 * button textures from Resources. Update flips the quit-dialog flag on Escape and applies the
 * music preference to MenuAudio every frame, so a toggle clicked in OnGUI takes effect on the next
 * Update. OnGUI reads the same keys to choose which toggle texture to draw.
 */
using UnityEngine;
using System.Collections;

public class Menu : MonoBehaviour {
	
	// Menuscreen Textures
	private Texture2D mainMenuBtnBG;
	private Texture  missionBtn;
	private Texture helpBtn;
	private Texture helpText;
	private Texture startBtn;
	private Texture instructionBG;
	private Texture backText;
	private Texture musicOnText;
	private Texture musicOffText;
	private Texture texShare;
	private Texture texApp;
	private Texture texSoundOn;
	private Texture texSoundOff;
	private Texture texTitle;
	private Texture texBG;
	private Texture texQuit;
	private Texture texTryMe;
	public Texture texMenu;
	
	public AudioClip buttonClick;
	private bool isQuit = false;
	
	public GUISkin mySkin;
		
	/// <summary>
	/// Cached in Awake. Positions are fractions of width and height, but button sizes use height
	/// only, so buttons keep their shape on any aspect ratio. At SH = 720 a toggle is 108 x 141.12
	/// px.
	/// </summary>
	private float SW;
	private float SH;
	private Rect rectTryMe;
	private bool istexTryMe;

	public GameObject MenuAudio;
	
	/// <summary>
	/// Layout values are taken from the screen size on Awake. The try-me rect is a square of
	/// 25.6% of the screen height, placed in the bottom-left corner.
	/// </summary>
	void Awake(){
		
		SW = Screen.width;
		SH = Screen.height;
		
		rectTryMe = new Rect(0,Screen.height - Screen.height*0.256f,Screen.height*0.256f,Screen.height*0.256f);
		istexTryMe = true;
		
	}
	
	// Use this for initialization
	void Start () {
		
		// GetString returns an empty string for a missing key, so on first run both preferences
		// are stored as "True". Only an explicit "False" survives.
		if(PlayerPrefs.GetString("MusicOn") == "False")
		{
			PlayerPrefs.SetString("MusicOn","False");
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetString("MusicOn","True");
			PlayerPrefs.Save();
		}
		if(PlayerPrefs.GetString("SoundOn") == "False")
		{
			PlayerPrefs.SetString("SoundOn","False");
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetString("SoundOn","True");
			PlayerPrefs.Save();
		}
		LoadMyResources();
}
	
	// Update is called once per frame
	void Update () {
		// The same key closes the dialog again, because it flips the flag rather than setting it.
		if(Input.GetKeyDown(KeyCode.Escape))
			isQuit = !isQuit;
		// The music preference turns the menu's music object on or off; sound effects keep to
		// their own setting.
		if(PlayerPrefs.GetString("MusicOn") == "True")
			MenuAudio.SetActive(true);
		if(PlayerPrefs.GetString("MusicOn") == "False")
			MenuAudio.SetActive(false);
	}
	
	// GUI for Menu Screen
	void OnGUI(){
		
		GUI.skin = mySkin;
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), texMenu);
		
		// While isQuit is false the normal buttons are drawn; otherwise only the quit dialog is
		// drawn.
		if(!isQuit){
		
		// Each toggle draws the texture for the current state, and a click saves the opposite
		// value. The next OnGUI pass then draws the other texture.
		if(PlayerPrefs.GetString ("MusicOn") == "True"){
			if(GUI.Button(new Rect(SW*0.18f,SH*0.2f,
			                       SH*0.15f,SH*0.196f),musicOnText,mySkin.customStyles[0])){
				PlayerPrefs.SetString ("MusicOn","False");
				PlayerPrefs.Save();
				
			}
		}else {
			if(GUI.Button(new Rect(SW*0.18f,SH*0.2f,
			                       SH*0.15f,SH*0.196f),musicOffText,mySkin.customStyles[0])){
				PlayerPrefs.SetString ("MusicOn", "True");
				PlayerPrefs.Save();
				
			}
		}
		 
		if(PlayerPrefs.GetString ("SoundOn") == "True"){
			if(GUI.Button(new Rect(SW*0.04f,SH*0.2f,
			                       SH*0.15f,SH*0.196f),texSoundOn,mySkin.customStyles[0])){
				PlayerPrefs.SetString ("SoundOn","False");
				PlayerPrefs.Save();
				
			}
		}else {
			if(GUI.Button(new Rect(SW*0.04f,SH*0.2f,
			                       SH*0.15f,SH*0.196f),texSoundOff,mySkin.customStyles[0])){
				PlayerPrefs.SetString ("SoundOn", "True");
				PlayerPrefs.Save();
				
			}
		}
		
			// The play button is 1.2 times the toggle size. At SH = 720 that is 129.6 x 169.344
			// px, and it sits slightly higher to match.
			if(GUI.Button(new Rect(SW*0.43f, SH*0.175f,
		             SH*0.15f*1.2f,SH*0.196f*1.2f),missionBtn,mySkin.customStyles[0])){
			        if(PlayerPrefs.GetString ("SoundOn") == "True")
				       audio.PlayOneShot(buttonClick, 2);
				    // The large activity indicator is started before scene 2 is requested.
				    StartCoroutine(Load());
				    Application.LoadLevel(2);
		
		   }
			
		if(GUI.Button(new Rect(SW*0.18f,SH*0.73f,
		             SH*0.15f,SH*0.196f),texApp,mySkin.customStyles[0])){
			if(PlayerPrefs.GetString ("SoundOn") == "True")
				audio.PlayOneShot(buttonClick, 2);
			// On any other platform this button only plays the click.
			if(Application.platform == RuntimePlatform.Android)
			{
				Application.OpenURL("https://play.google.com/store/search?q=drasadex&c=apps");	
			}
		}
		// The share button has no action beyond the click sound.
		if(GUI.Button(new Rect(SW*0.04f,SH*0.73f,
		             SH*0.15f,SH*0.196f),texShare,mySkin.customStyles[0]))
			if(PlayerPrefs.GetString ("SoundOn") == "True")
				audio.PlayOneShot(buttonClick, 2);
		}
		else{
			
			// The dialog covers the screen with texBG and draws the quit panel at half the screen
			// width.
			GUI.DrawTexture(new Rect(0,0,SW,SH),texBG);
			GUI.DrawTexture(new Rect(SW*0.25f,SH*0.3f,SW*0.5f,SH*0.421f),texQuit);
			// The buttons have no label and rely on the panel texture for their text. The left
			// button quits, and the right one, at 0.595 of the width, closes the dialog.
			if(GUI.Button(new Rect(SW*0.26f,SH*0.3f+SH*0.28f,SH*0.25f,SH*0.13f),"",mySkin.customStyles[0]))
			{
					Application.Quit();
			}
			if(GUI.Button(new Rect(SW*0.26f + SW*0.335f,SH*0.3f+SH*0.28f,SH*0.25f,SH*0.13f),"",mySkin.customStyles[0]))
				isQuit = !isQuit;
		}
	}		
	
	/// <summary>
	/// Paths are relative to a Resources folder, and a path that is not found leaves its field
	/// null.
	/// </summary>
	void LoadMyResources() {
		mainMenuBtnBG = (Texture2D)Resources.Load("buttonsBg", typeof(Texture2D));
		missionBtn = (Texture)Resources.Load("Play_Btn", typeof(Texture));
		helpBtn = (Texture)Resources.Load("helpBtn", typeof(Texture));
		helpText = (Texture)Resources.Load("HelpScreen", typeof(Texture));
		instructionBG = (Texture)Resources.Load("instructionBG", typeof(Texture));
		musicOnText = (Texture)Resources.Load("Music_On_Btn", typeof(Texture));
		musicOffText = (Texture)Resources.Load("Music_Off_Btn", typeof(Texture));
		texShare = (Texture)Resources.Load("Share_Btn", typeof(Texture));
		texApp = (Texture)Resources.Load("more_apps_btn", typeof(Texture));
		texSoundOn = (Texture)Resources.Load("Sound_On_Btn", typeof(Texture));
		texSoundOff = (Texture)Resources.Load("Sound_Off_Btn", typeof(Texture));
		texTitle = (Texture)Resources.Load("texTitle", typeof(Texture));
		texBG = (Texture)Resources.Load("texBG", typeof(Texture));
		texQuit = (Texture)Resources.Load("texQuit", typeof(Texture));
		texTryMe = (Texture)Resources.Load("texTryMe", typeof(Texture));
	}
	
	public static AndroidJavaClass pluginClass;
	public static AndroidJavaObject jObject;
	/// <summary>
	/// Sets the indicator style before starting it, then waits one frame.
	/// </summary>
	IEnumerator Load () {
		    Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        	Handheld.StartActivityIndicator();
		    yield return new WaitForSeconds(0);
    }
}
