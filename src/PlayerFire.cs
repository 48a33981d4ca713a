/*
 * Runs the player's shooting in a Unity first-person scene and draws its whole immediate-mode HUD:
 * aim, weapon buttons, ammo, health, score, and the pause and game-over dialogs. A shot flows from
 * OnGUI to DrawGamePlayGUI, which checks the timers, ammo and animation state. It then starts the
 * CameraJerk coroutine, which spends ammo, plays animation and sound, and starts checkHit.
 * checkHit raycasts from the screen centre and either spawns impact effects by tag or calls a Hit
 * handler. The handlers read the shared hit and enemyPower fields and add kills to score. Start
 * must run first, because it samples the screen size that every layout rect derives from.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
[RequireComponent(typeof(CharacterController))]
public class PlayerFire : MonoBehaviour {
    
    /// <summary>
    /// Counts Update calls before the muzzle flash is hidden. Firing sets it to 1, so the flash
    /// survives the next Update and is switched off on the one after, unless the fire button is
    /// still held and sets it again.
    /// </summary>
    public int timeFlash = 0;
    public int FlashSize = 150;
    
    public Texture[] bloodtexture;
    public Texture missionText;
    
    public GameObject Flash;
    
    public Transform bullet;
    
    /// <summary>
    /// Kill counts that Update compares against 14. In this class only HitLevelEnemy changes either
    /// of them, adding to counterDied2.
    /// </summary>
    [NonSerialized]
    public static int counterDied = 0;
    
    [NonSerialized]
    public static int counterDied2 = 0;
    
    [NonSerialized]
    public static bool isAllDied = false;
    
    [NonSerialized]
    public static bool isAllDied2 = false;
    
    public GameObject drumexplosion;
    
    public GameObject prefebFireEffect;
    
    public GameObject prefebMetal;
    
    public GameObject prefebWood;
    
    public GameObject prefebTerrain;
    
    public GameObject rlRocket;
    
    public GameObject prefebRLPartical;
    
    public GameObject gunFireFlamePos;
    
    public GameObject gunFireFlame;
    
    private GameObject prefebRL;
    
    public GameObject prefabExplosion;
    
    public GameObject enemyRegdollPrefab;
    
    public GameObject enemyFirePos;
    
    public GameObject zombie;
    
    public GameObject JoystickBG;
    
    public GameObject JoystickGameObj;
    
    public GameObject touchPad;
    
    public GameObject metalEffect;
    
    public GameObject concreteEffect;
    
    public GameObject dirtEffect;
    
    public GameObject bloodEffect;
    
    public GameObject brokenWall1;
    
    public GameObject brokenWall2;
    
    public GameObject brokenWall3;
    
    public GameObject wall1;
    
    public GameObject wall2;
    
    public GameObject wall3;
    
    public GameObject prefabBuildingFire;
    
    public GameObject prefabBuildingSmoke;
    
    public GameObject wall1Effect;
    
    public GameObject drums1;
    
    public GameObject wall2Effect;
    
    public GameObject drums2;
    
    public GameObject wall3Effect;
    
    public GameObject drums3;
    
    public GameObject rocket;
    
    public GameObject[] level;
    
    /// <summary>
    /// Every enemy hit handler hides this object, some on each hit and some only on a kill; nothing
    /// in this class shows it again.
    /// </summary>
    public GameObject damageGO = null;
    
    private Vector2 touchDeltaPosition;
    
    public object y;
    
    public object x;
    
    public float speed = 0.8f;
    
    /// <summary>
    /// Starts at 2. Before each pistol or machine-gun hit is handled, checkHit overwrites it from
    /// enemiesPower.
    /// </summary>
    public int enemyPower = 2;
    
    // The hits left on each enemy hit so far; enemyPower holds those of the one hit now.
    private Dictionary<Collider, int> enemiesPower = new Dictionary<Collider, int>();
    
    /// <summary>
    /// Rounds left in the machine gun's magazine. ReloadWeapon refills it to 30 and takes those
    /// rounds from the reserve in countReload.
    /// </summary>
    public int playerGunBurst = 30;
    
    /// <summary>
    /// Pistol magazine of 8 rounds. Reloading refills it without drawing on any reserve, which is
    /// why the HUD shows it against an infinity sign.
    /// </summary>
    public int DplayerGunBurst = 8;
    
    /// <summary>
    /// Shots per rocket load. It is 1, so every rocket runs checkHit and then reloads, and the
    /// reload sets it back to 1.
    /// </summary>
    public int rlGunBurst = 1;
    
    /// <summary>
    /// The whole second until which a machine-gun reload blocks firing it, toggling the scope, and
    /// showing either gun in changeWeapon. It is truncated to int, so a reload started at 10.6 s
    /// stores 14 and lasts 3.4 s.
    /// </summary>
    public int timeReload = 0;
    
    /// <summary>
    /// Each pistol shot sets this to the truncated time half a second ahead.
    /// </summary>
    public int DtimeReload = 0;
    
    /// <summary>
    /// Rocket cooldown: the whole second after which the next rocket or empty click may happen.
    /// (int)(Time.time + 1) truncates, so a shot at 3.7 s allows the next one just after 4 s, and
    /// the gap is at most one second.
    /// </summary>
    public int DFireTime = 0;
    
    /// <summary>
    /// Reserve rounds for the machine gun. Each reload takes 30, and CameraJerk reloads only while
    /// this is above 0. Starting from 90, the player gets the first 30 plus three refills, 120
    /// rounds in all, after which the magazine stays at 0.
    /// </summary>
    public int countReload = 90;
    
    /// <summary>
    /// Rockets left. Start sets this to 8, matching the "/ 8" on the HUD, and each rocket shot
    /// takes one.
    /// </summary>
    public int counterRL = 0;
    
    /// <summary>
    /// Each kill adds ten points. The score lasts only for this scene; only its best value is
    /// stored, as bestScore in PlayerPrefs.
    /// </summary>
    private int score = 0;
    
    private int bestScore;
    
    public int tankHealth = 0;
    
    public int levelActive = 0;
    
    [NonSerialized]
    public static int mapActive = 1;
    
    [NonSerialized]
    public static int stage = 0;
    
    /// <summary>
    /// The latest raycast hit, written by checkHit and read by the Hit handlers and BuildingFire.
    /// Each new shot replaces it.
    /// </summary>
    public RaycastHit hit;
    
    public bool isLog = false;
    
    [NonSerialized]
    public static bool isSnipper = false;
    
    [NonSerialized]
    public static bool isPause = false;
    
    public bool isRL = false;
    
    public bool isReloadSec = false;
    
    public bool isReloadDef = false;
    
    public bool isReloadRL = false;
    
    [NonSerialized]
    public static bool isRocketFire = false;
    
    /// <summary>
    /// Cleared when the game is paused and set again by each pause-dialog button.
    /// </summary>
    public bool isAdsPause = true;
    
    public bool collectionActivation = false;
    
    /// <summary>
    /// Lets the game-over branch of OnGUI request its ad only once, because OnGUI runs many times
    /// while the player is dead.
    /// </summary>
    public bool isDeathAds = true;
    
    public bool isPlayLevelExplosion = true;
    
    [NonSerialized]
    public static float rotationSpeed = 130f;
    
    [NonSerialized]
    public static bool correctWallHit = false;
    
    [NonSerialized]
    public static bool istexFire = true;
    
    private bool pauseAds = false;
    
    public Texture snipper;
    
    public GUIText uiText;
    
    public PlayerProperties SPlayerProperties;
    
    public AudioClip ReloadSound = null;
    
    public AudioClip FireSound = null;
    
    public AudioClip TTFireSound = null;
    
    public AudioClip EmptyBurstSound = null;
    
    public AudioClip RLFireSound = null;
    
    public AudioClip woodSound = null;
    
    public AudioClip metalSound = null;
    
    public AudioClip concreteSound = null;
    
    public AudioClip[] enemyDie1;
    
    public AudioClip enemyDie2 = null;
    
    public AudioClip buttonClick;
    
    public AudioClip birdsAudio = null;
    
    public AudioClip crowAudio = null;
    
    public AudioClip windCrossing = null;
    
    public AudioClip explosionSound = null;
    
    public AudioClip playerBreathe = null;
    
    public AnimationClip aniFire = null;
    
    public AnimationClip aniReload = null;
    
    public AnimationClip aniGetHit = null;
    
    public AnimationClip hit1 = null;
    
    public AnimationClip hit2 = null;
    
    /// <summary>
    /// Screen size is sampled once in Start. Every layout Rect below is computed from these,
    /// so a resolution or orientation change after load is not followed, except where OnGUI reads
    /// Screen.width directly.
    /// </summary>
    private float SW;
    
    private float SH;
    
    public Texture gameOver;
    
    public Texture cleared;
    
    public GUISkin guiSkin;
    
    public Texture texPause;
    
    public Texture texFire;
    
    public Texture texSnipper;
    
    public Texture texRL;
    
    public Texture texSecGun;
    
    public Texture texDifGun;
    
    public Texture targetPointer;
    
    public Texture clockBG;
    
    public Texture clockFG;
    
    public Texture GamePauseBack;
    
    /// <summary>
    /// Start sets this to the width of the foreground health texture.
    /// </summary>
    public float clockFGMaxWidth = 0f;
    
    /// <summary>
    /// Start sets this to 100. OnGUI copies playerHealth into it whenever health is not exactly
    /// 1000.
    /// </summary>
    public float currentHealth = 0f;
    
    private object startTime;
    
    /// <summary>
    /// The health bar's frame in pixels. Start sets all four as fractions of screen height, so the
    /// bar keeps its shape on any aspect ratio.
    /// </summary>
    private int btnHealthX = 0;
    
    private int btnHealthY = 0;
    
    private int btnHealthWidth = 0;
    
    private int btnHealthHeight = 0;
    
    public GameObject cameraPos;
    
    public Vector3 cameraVec;
    
    /// <summary>
    /// Weapon ids compared with SelWeapon. The GUI buttons set SelWeapon to one of them, and
    /// changeWeapon then shows the matching model.
    /// </summary>
    public int WEAPON_TT = 1;
    
    public int WEAPON_GUN = 2;
    
    public int WEAPON_RL = 3;
    
    public int SelWeapon = 2;
    
    /// <summary>
    /// The fire button's hit area. It is tested against Input.mousePosition, whose y runs up from
    /// the bottom of the screen, unlike GUI rects, which measure from the top.
    /// </summary>
    private Rect rectFire;
    
    public int zombieactive1 = 0;
    
    public int zombieactive2 = 0;
    
    public int zombieactive3 = 0;
    
    public int zombieactive4 = 0;
    
    public CharacterController character;
    
    public FirstPersonControl fpcScript;
    
    public RadarSystem radarScript;
    
    [NonSerialized]
    public static AndroidJavaClass pluginClassP;
    
    [NonSerialized]
    public static AndroidJavaObject jObjectP;
    
    private bool zombieActive = false;
    
    /// <summary>
    /// The For* methods set these three flags on timers, and nothing in this class clears them.
    /// </summary>
    public bool isPlayBirdsAudio = false;
    
    public bool isPlayCrowAudio = false;
    
    public bool isPlayWindCrossingAudio = false;
    
    public bool isbreathe = false;
    
    /// <summary>
    /// Responds to a failure by requesting the display ad again through loadDisplayAd.
    /// </summary>
    public virtual void onModuleFailedEvent()
    {
        loadDisplayAd();
    }
    
    /// <summary>
    /// Called here from onModuleFailedEvent, from the game-over branch, and from the first pause in
    /// OnGUI. It prepares the ad and then loads it.
    /// </summary>
    public virtual void loadDisplayAd()
    {
        AdController.initAdWithSectionId("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
        AdController.loadAd();
    }
    
    public virtual void Start()
    {
        SW = Screen.width;
        SH = Screen.height;
        // Static fields keep their values across scene loads, so the ones reset here start fresh
        // on each load. The kill counters, the isAllDied flags and isPause are not reset here.
        stage = 1;
        isSnipper = false;
        counterRL = 8;
        mapActive = 1;
        correctWallHit = false;
        // The ambient timers first fire after 1, 20 and 9 seconds. The For* methods then
        // reschedule themselves every 15, 20 and 9 seconds.
        Invoke("ForBirdsAudio", 1);
        Invoke("ForCrowAudio", 20);
        Invoke("ForWindCrossingAudio", 9);
        SelWeapon = WEAPON_GUN;
        // The fire area sits at the right edge. On a 1280 x 720 screen it starts at x = 1280 -
        // 170.6 = 1109.4 and y = 72 from the bottom, and is 155.5 pixels square. Since mouse y
        // counts from the bottom, it covers 492.5 to 648 from the top, close to where the fire
        // texture is drawn starting 504 from the top.
        rectFire = new Rect(SW - (SH * 0.237f),(SH - (SH * 0.9f)),(SH * 0.216f),(SH * 0.216f));
        SPlayerProperties.loadPlayerProperties();
        loadResources();
        tankHealth = 0;
        startTime = 10f;
        clockFGMaxWidth = clockFG.width;
        currentHealth = 100;
        // At a screen height of 720 the health frame is 239 x 30 pixels, placed at (122, 46).
        btnHealthWidth = (int)(SH * 0.332f);
        btnHealthHeight = (int)(SH * 0.043f);
        btnHealthX = (int)(SH * 0.17f);
        btnHealthY = (int)(SH * 0.065f);
        // OnGUI sets style 2 again from Screen.width / 40, so this value only lasts until the
        // first GUI pass.
        guiSkin.customStyles[0].fontSize = (int)(SH * 0.035f);
        guiSkin.customStyles[1].fontSize = (int)(SH * 0.055f);
        guiSkin.customStyles[2].fontSize = (int)(SW * 0.05f);
        // Any stored value other than "False", including none at all on a first run, turns sound
        // on and writes "True" back. The other checks in this class test for "True" exactly.
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            AudioListener.volume = 0;
        }
        else
        {
            PlayerPrefs.SetString("SoundOn","True");
            AudioListener.volume = 1f;
        }
    }
    
    public virtual void loadResources()
    {
    }
    
    //Unity Update
    public virtual void Update()
    {
        // Flash is optional; without it, the countdown is skipped entirely.
        if (Flash)
        {
            if ((timeFlash > 0))
            {
                timeFlash--;
            }
            else
            {
                Flash.renderer.enabled = false;
                if (Flash.light)
                {
                    Flash.light.enabled = false;
                }
            }
        }
        // Testing for equality is enough because the counts grow one at a time. Once set, the
        // flags stay true, since nothing here clears them.
        if ((counterDied == 14))
        {
            isAllDied = true;
        }
        if ((counterDied2 == 14))
        {
            isAllDied2 = true;
        }
        // isbreathe turns on once health drops below 500, and nothing here turns it off.
        if (!(PlayerProperties.playerHealth >= 500))
        {
            isbreathe = true;
        }
        // Runs only while the machine gun is selected and its animation is idle. It reads the
        // character's height and assigns it back to its position.
        if (!SPlayerProperties.GunMachine.animation.isPlaying && SelWeapon == WEAPON_GUN)
        {
            float y = character.transform.position.y;
            Vector3 position = character.transform.position;
            position.y = y;
            character.transform.position = position;
        }
    }
    
    public virtual void OnGUI()
    {
        // OnGUI runs several times per frame, once for layout and once per input event, so
        // everything here is redone on every pass.
        GUI.skin = guiSkin;
        // These four font sizes follow the live Screen.width, unlike the layout, which uses SW and
        // SH from Start.
        guiSkin.customStyles[2].fontSize = (Screen.width / 40);
        guiSkin.customStyles[3].fontSize = (Screen.width / 10);
        guiSkin.customStyles[4].fontSize = (Screen.width / 50);
        guiSkin.customStyles[5].fontSize = (Screen.width / 40);
        // The crosshair is drawn at half its texture size, and only while the player is alive,
        // unscoped and not paused.
        if (((PlayerProperties.playerHealth > 0) && !isSnipper) && !isPause)
        {
            GUI.DrawTexture(new Rect((SW / 2) - (targetPointer.width / 3.7f),(SH / 2) - (targetPointer.height / 3.4f),(targetPointer.width / 2),(targetPointer.height / 2)),  targetPointer);
        }
        GUI.Label(new Rect((SH * 0.03f),(SH * 0.16f),(SH * 0.2f),(SH * 0.2f)), "Score : " + score, guiSkin.customStyles[5] );
        GUI.Label(new Rect((SH * 0.03f),(SH * 0.21f),(SH * 0.2f),(SH * 0.2f)), "Best   : " + PlayerPrefs.GetInt("bestScore"), guiSkin.customStyles[5] );
        // Runs on every GUI pass while health is 0 or below, so the controls are disabled again
        // and the dialog redrawn each time. DrawGamePlayGUI, which would re-enable the controls,
        // is skipped while dead.
        if (PlayerProperties.playerHealth <= 0)
        {
            fpcScript.enabled = false;
            radarScript.enabled = false;
            JoystickBG.SetActive(false);
            JoystickGameObj.SetActive(false);
            touchPad.SetActive(false);
            if (isDeathAds)
            {
                loadDisplayAd();
                isDeathAds = false;
            }
            // The best score is saved only when the current score beats the saved best.
            if((score > PlayerPrefs.GetInt("bestScore")))
            {
                bestScore = score;
                PlayerPrefs.SetInt("bestScore",bestScore);
                PlayerPrefs.Save();
            }
            GUI.DrawTexture(new Rect((SW * 0.3f),(SH * 0.3f),(SW * 0.38f),(SH * 0.3f)), gameOver );
            // Restart. Load starts the activity indicator before LoadLevel reloads the current
            // scene. isPause is cleared because it is static and would otherwise carry into the
            // reloaded scene.
            if (GUI.Button(new Rect((SW * 0.36f),(SH * 0.456f),(SW * 0.1f),(SH * 0.07f)), string.Empty,  guiSkin.customStyles[1] ))
            {
                if (PlayerPrefs.GetString("SoundOn") == "True")
                {
                    audio.PlayOneShot(buttonClick,2);
                }
                StartCoroutine(Load());
                isPause = false;
                Application.LoadLevel(Application.loadedLevel);
            }
            // Returns to the scene at build index 0.
            if (GUI.Button(new Rect((SW * 0.5f),(SH * 0.456f),(SW * 0.1f),(SH * 0.07f)), string.Empty,  guiSkin.customStyles[2] ))
            {
                if (PlayerPrefs.GetString("SoundOn") == "True")
                {
                    audio.PlayOneShot(buttonClick,2);
                }
                StartCoroutine(Load());
                Application.LoadLevel(0);
            }
        }
        float healthWidth;
        // At exactly 1000 health the bar measures currentHealth out of 100, and the 100 set in
        // Start gives full width. Otherwise it measures live health out of 1000. With a 239-pixel
        // frame the full bar is 239 / 1.23 = 194.3 pixels, so 500 health gives 97.2.
        if (PlayerProperties.playerHealth == 1000)
        {
            healthWidth = ((currentHealth / 100) * (btnHealthWidth / 1.23f));
        }
        else
        {
            currentHealth = PlayerProperties.playerHealth;
            healthWidth = ((currentHealth / 1000) * (btnHealthWidth / 1.23f));
        }
        // The bar sits at 1.55 times btnHealthY, 71.3 at a 720-pixel screen. Its height works out
        // to -0.6 times the frame height, -18 for a 30-pixel frame. The frame texture is drawn
        // after the bar, so it paints over it.
        GUI.DrawTexture(new Rect((SH * 0.21f),(btnHealthY + (btnHealthY * 0.55f)),healthWidth,(btnHealthHeight - (btnHealthHeight * 1.6f))), clockFG );
        GUI.DrawTexture(new Rect(btnHealthX,btnHealthY,btnHealthWidth,btnHealthHeight), clockBG );
        // DrawGamePlayGUI is skipped while enemiesStop is set, so nothing shows the joystick again
        // until it clears.
        if (SniperEnemyAI.enemiesStop)
        {
            JoystickBG.SetActive(false);
            JoystickGameObj.SetActive(false);
        }
        // Besides drawing the controls, this call turns movement, radar and the joysticks back on
        // after a pause.
        if (!isPause && !(PlayerProperties.playerHealth <= 0) && !SniperEnemyAI.enemiesStop)
        {
            DrawGamePlayGUI();
        }
        // The pause ad loads once per scene, because pauseAds is never reset here.
        if (isPause && !(PlayerProperties.playerHealth <= 0))
        {
            DrawPauseDialog();
            if (!pauseAds)
            {
                loadDisplayAd();
                pauseAds = true;
            }
        }
    }
    
    public virtual void DrawPauseDialog()
    {
        // Disables movement, radar and touch controls on every pass. Resuming relies on
        // DrawGamePlayGUI turning them back on in the next pass after isPause clears.
        fpcScript.enabled = false;
        radarScript.enabled = false;
        JoystickBG.SetActive(false);
        JoystickGameObj.SetActive(false);
        touchPad.SetActive(false);
        // The skin's sliders are sized to match the health frame's width and height.
        guiSkin.horizontalSlider.fixedWidth = (btnHealthWidth);
        guiSkin.horizontalSlider.fixedHeight = btnHealthHeight;
        guiSkin.horizontalSliderThumb.fixedWidth = (btnHealthWidth * 0.1f);
        guiSkin.horizontalSliderThumb.fixedHeight = btnHealthHeight;
        GUI.DrawTexture(new Rect((SW * 0.3f),(SH * 0.3f),(SW * 0.38f),(SH * 0.3f)), GamePauseBack );
        guiSkin.customStyles[0].fontSize = (Screen.width / 10);
        if (GUI.Button(new Rect((SW * 0.32f),(SH * 0.456f),(SW * 0.1f),(SH * 0.07f)), string.Empty,  guiSkin.customStyles[0] ))
        {
            // Pausing muted the listener, so resume restores full volume while sound is on.
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                AudioListener.volume = 1f;
                audio.PlayOneShot(buttonClick,2);
            }
            isPause = false;
            isAdsPause = true;
        }
        // Restarts the current scene, as the game-over dialog does.
        if (GUI.Button(new Rect((SW * 0.439f),(SH * 0.456f),(SW * 0.1f),(SH * 0.07f)), string.Empty,  guiSkin.customStyles[1] ))
        {
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                AudioListener.volume = 1f;
                audio.PlayOneShot(buttonClick,2);
            }
            StartCoroutine(Load());
            isPause = false;
            Application.LoadLevel(Application.loadedLevel);
            isAdsPause = true;
        }
        // Returns to the scene at build index 0.
        if (GUI.Button(new Rect((SW * 0.56f),(SH * 0.456f),(SW * 0.1f),(SH * 0.07f)), string.Empty,  guiSkin.customStyles[2] ))
        {
            audio.PlayOneShot(buttonClick,2);
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                AudioListener.volume = 1f;
            }
            StartCoroutine(Load());
            isPause = false;
            Application.LoadLevel(0);
            isAdsPause = true;
        }
    }
    
    public virtual void DelayBlood()
    {
    }
    
    public virtual void DrawGamePlayGUI()
    {
        GUI.DrawTexture(new Rect((SW * 0.43f),(SH * 0),(SW * 0.1f),(SH * 0.06f)), missionText );
        // With the machine gun, the scope narrows the field of view to 10 and stretches the scope
        // overlay over the whole screen. With other weapons it only draws the crosshair and leaves
        // the field of view as it was.
        if (isSnipper)
        {
            if (SelWeapon == WEAPON_GUN)
            {
                camera.fieldOfView = 10;
                GUI.DrawTexture(new Rect((SW * 0),(SH * 0),(SW * 1),(SH * 1)), snipper ,  ScaleMode.StretchToFill);
            }
            else
            {
                GUI.DrawTexture(new Rect((SW / 2) - (targetPointer.width / 3.7f),(SH / 2) - (targetPointer.height / 3.4f),(targetPointer.width / 2),(targetPointer.height / 2)),  targetPointer);
            }
        }
        else
        {
            camera.fieldOfView = 40;
        }
        if (GUI.Button(new Rect((SW - (SH * 0.146f)),(SH * 0.401f),(SH * 0.128f),(SH * 0.128f)), texSnipper,  guiSkin.customStyles[5] ))
        {
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                audio.PlayOneShot(buttonClick,2);
            }
            // The scope toggle is ignored while a machine-gun reload is running, that is, until
            // Time.time passes timeReload.
            if (!(Time.time <= timeReload))
            {
                isSnipper = !isSnipper;
            }
        }
        // Enabling these on every pass undoes the disabling done by the pause and game-over code
        // as soon as normal play is drawn again.
        fpcScript.enabled = true;
        radarScript.enabled = true;
        JoystickBG.SetActive(true);
        JoystickGameObj.SetActive(true);
        touchPad.SetActive(true);
        if (GUI.Button(new Rect((SH * 0.03f),(SH * 0.27f),(SH * 0.23f),(SH * 0.116f)), texDifGun,  guiSkin.customStyles[5] ))
        {
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                audio.PlayOneShot(buttonClick,2);
            }
            SelWeapon = WEAPON_TT;
            // Switching to the pistol drops the scope, because only the machine gun uses the scope
            // overlay.
            isSnipper = false;
            changeWeapon();
        }
        if (GUI.Button(new Rect((SH * 0.03f),(SH * 0.575f),(SH * 0.23f),(SH * 0.116f)), texSecGun,  guiSkin.customStyles[5] ))
        {
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                audio.PlayOneShot(buttonClick,2);
            }
            SelWeapon = WEAPON_GUN;
            changeWeapon();
        }
        if (GUI.Button(new Rect((SH * 0.03f),(SH * 0.42f),(SH * 0.23f),(SH * 0.116f)), texRL,  guiSkin.customStyles[5] ))
        {
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                audio.PlayOneShot(buttonClick,2);
            }
            SelWeapon = WEAPON_RL;
            changeWeapon();
            // Switching to the rocket launcher also clears the scope, after changeWeapon has
            // swapped the models.
            isSnipper = false;
        }
        // Ammo counts: pistol rounds, rockets left out of 8, and the machine-gun magazine over its
        // reserve.
        GUI.Label(new Rect((SH * 0.15f),(SH * 0.34f),(SH * 0.25f),(SH * 0.25f)), DplayerGunBurst + " / ∞", guiSkin.customStyles[4] );
        GUI.Label(new Rect((SH * 0.15f),(SH * 0.48f),(SH * 0.25f),(SH * 0.25f)), counterRL + " / 8", guiSkin.customStyles[4] );
        GUI.Label(new Rect((SH * 0.13f),(SH * 0.645f),(SH * 0.25f),(SH * 0.25f)), playerGunBurst + " / " + countReload, guiSkin.customStyles[4] );
        // Fires while the pointer is held inside rectFire or while F is held. Holding repeats the
        // shot on every GUI pass, so the rate is limited by the animations and timers below.
        if ((rectFire.Contains(Input.mousePosition) && Input.GetMouseButton(0)) || Input.GetKey(KeyCode.F))
        {
            // The muzzle flash shows at a random roll each pass, except while the machine gun's
            // Reload animation plays.
            if (!SPlayerProperties.GunMachine.animation.IsPlaying("Reload"))
            {
                timeFlash = 1;
                if (Flash)
                {
                    Flash.renderer.enabled = true;
                    if (Flash.light)
                    {
                        Flash.light.enabled = true;
                    }
                    Flash.transform.Rotate(Vector3.forward,UnityEngine.Random.Range(0f, 360f));
                }
            }
            // Marks this pass as firing, for the button drawing below.
            istexFire = false;
            // The pistol fires only with rounds left and its animation idle, so the length of the
            // TTFire animation sets its rate.
            if ((SelWeapon == WEAPON_TT) && (DtimeReload >= 0) && (DplayerGunBurst > 0))
            {
                if (!SPlayerProperties.GunTT.animation.isPlaying)
                {
                    // Only the last assignment takes effect, putting this object on Ignore
                    // Raycast. StartCoroutine runs checkHit's raycast at once, up to its first
                    // yield, so the default layer mask skips this object's collider.
                    gameObject.layer = 1;
                    gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
                    StartCoroutine(CameraJerk());
                }
            }
            // The machine gun needs the reload time passed, a reserve that is not negative, rounds
            // in the magazine, and its animation idle, so the Fire animation sets its rate.
            if ((SelWeapon == WEAPON_GUN) && !(Time.time <= timeReload) && (countReload >= 0) && (playerGunBurst > 0))
            {
                if (!SPlayerProperties.GunMachine.animation.isPlaying)
                {
                    gameObject.layer = 1;
                    gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
                    StartCoroutine(CameraJerk());
                }
            }
            // DFireTime spaces both real rocket shots and the empty-click sound to at most one per
            // whole-second boundary.
            if ((SelWeapon == WEAPON_RL))
            {
                if ((counterRL <= 0) && !(Time.time <= DFireTime))
                {
                    DFireTime = (int)(Time.time + 1);
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                    {
                        AudioSource.PlayClipAtPoint(EmptyBurstSound,transform.position);
                    }
                }
                else if (!(Time.time <= DFireTime))
                {
                    DFireTime = (int)(Time.time + 1);
                    StartCoroutine(CameraJerk());
                }
            }
            // istexFire was just cleared, so this branch always runs. It draws the larger pressed
            // button, shifted 5 pixels up and left, and sets the flag back, so the block below
            // draws the normal-size button as well.
            if (!istexFire)
            {
                istexFire = true;
                GUI.DrawTexture(new Rect(((SW - (SH * 0.237f)) - 5),((SH * 0.7f) - 5),(SH * 0.236f),(SH * 0.236f)), texFire );
            }
            else
            {
                GUI.DrawTexture(new Rect((SW - (SH * 0.237f)),(SH * 0.7f),(SH * 0.216f),(SH * 0.216f)), texFire );
            }
        }
        else
        {
            istexFire = true;
        }
        if ((istexFire == false))
        {
            istexFire = true;
            GUI.DrawTexture(new Rect(((SW - (SH * 0.237f)) - 5),((SH * 0.7f) - 5),(SH * 0.236f),(SH * 0.236f)), texFire );
        }
        else
        {
            GUI.DrawTexture(new Rect((SW - (SH * 0.237f)),(SH * 0.7f),(SH * 0.216f),(SH * 0.216f)), texFire );
        }
        if (!(PlayerProperties.playerHealth <= 0))
        {
            // Pausing by button or Escape mutes all sound through the global AudioListener.volume.
            if ((GUI.Button(new Rect((SW * 0.02f),(SH * 0.04f),(SH * 0.108f),(SH * 0.108f)), texPause,  guiSkin.customStyles[5] ) || Input.GetKeyDown(KeyCode.Escape)))
            {
                if (PlayerPrefs.GetString("SoundOn") == "True")
                {
                    audio.PlayOneShot(buttonClick,2);
                }
                isPause = true;
                AudioListener.volume = 0;
                if ((isAdsPause == true))
                {
                    isAdsPause = false;
                }
            }
        }
    }
    
    /// <summary>
    /// Performs the shot for the selected weapon once DrawGamePlayGUI's checks pass. For the pistol
    /// and machine gun it spends one round, starts checkHit, and reloads when the magazine empties.
    /// </summary>
    public virtual IEnumerator CameraJerk()
    {
        if ((SelWeapon == WEAPON_GUN))
        {
            SPlayerProperties.GunMachine.animation.Play("Fire");
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                AudioSource.PlayClipAtPoint(FireSound,transform.position);
            }
            if ((playerGunBurst > 0))
            {
                playerGunBurst--;
                StartCoroutine(checkHit());
            }
            // Reloads only when the magazine is empty, no reload is running and reserve remains.
            // With countReload at 0, the gun stays empty.
            if (!(Time.time <= timeReload) && (playerGunBurst <= 0) && (countReload > 0))
            {
                ReloadWeapon();
            }
        }
        if ((SelWeapon == WEAPON_TT))
        {
            // The pistol's half-second delay goes into its own timer, not the rocket's DFireTime.
            DtimeReload = (int)(Time.time + .5f);
            // Running out triggers an immediate refill to 8. The TTReload animation then blocks
            // the next shot through DrawGamePlayGUI's animation-idle check.
            if ((DplayerGunBurst > 0))
            {
                SPlayerProperties.GunTT.animation.Play("TTFire");
                AudioSource.PlayClipAtPoint(TTFireSound,transform.position);
                StartCoroutine(checkHit());
                DplayerGunBurst--;
                if ((DplayerGunBurst <= 0))
                {
                    ReloadWeapon();
                }
            }
            // Only the final assignment counts: after the pistol's raycast has run, this object
            // returns to the Default layer.
            gameObject.layer = 2;
            gameObject.layer = LayerMask.NameToLayer("Default");
        }
        if ((SelWeapon == WEAPON_RL))
        {
            // A rocket is taken from counterRL, and a copy of rlRocket is spawned where the
            // launcher's rocket model sits. It is pushed along this object's local forward axis
            // (5000) with small left (-75) and up (75) components, converted to world space by
            // TransformDirection.
            rocket.rigidbody.isKinematic = false;
            counterRL--;
            prefebRLPartical.gameObject.SetActive(true);
            prefebRL = (GameObject)Instantiate(rlRocket, rlRocket.transform.position,rlRocket.transform.rotation);
            prefebRL.rigidbody.AddForce(transform.TransformDirection(new Vector3(-75,75,5000)));
            // Each rocket shot lifts the character 0.035 units.
            float y = (transform.position.y + .035f);
            Vector3 v = character.transform.position;
            v.y = y;
            character.transform.position = v;
            // rlGunBurst is 1 before each shot, so checkHit runs for every rocket and the block
            // below always reloads.
            if ((rlGunBurst > 0))
            {
                StartCoroutine(checkHit());
                print("true");
                rlGunBurst--;
            }
            if ((rlGunBurst <= 0))
            {
                // Hides the launcher's rocket model for one second and then shows it again. The
                // check after the wait hides it once counterRL reaches 0, so after the eighth shot
                // it stays hidden.
                rlRocket.gameObject.SetActive(false);
                ReloadWeapon();
                rocket.rigidbody.isKinematic = true;
                yield return new WaitForSeconds(1);
                rlRocket.gameObject.SetActive(true);
            }
            if ((counterRL == 0))
            {
                rlRocket.gameObject.SetActive(false);
            }
        }
    }
    
    /// <summary>
    /// Hides all three weapon models, then shows only the selected one. The pistol and machine gun
    /// appear only after any machine-gun reload has ended, so switching during a reload leaves no
    /// gun visible until changeWeapon runs again.
    /// </summary>
    public virtual void changeWeapon()
    {
        SPlayerProperties.GunTT.SetActive(false);
        SPlayerProperties.GunMachine.SetActive(false);
        SPlayerProperties.RL.SetActive(false);
        isRL = false;
        if ((SelWeapon == WEAPON_RL))
        {
            isRL = true;
            SPlayerProperties.RL.SetActive(true);
        }
        if ((SelWeapon == WEAPON_TT) && (Time.time > timeReload))
        {
            // Only the pistol choice is saved, as SelectedGun = 1.
            PlayerPrefs.SetInt("SelectedGun",1);
            PlayerPrefs.Save();
            SPlayerProperties.GunTT.SetActive(true);
        }
        if ((SelWeapon == WEAPON_GUN) && (Time.time > timeReload))
        {
            SPlayerProperties.GunMachine.SetActive(true);
        }
    }
    
    /// <summary>
    /// Refills the selected weapon. The machine gun's refill also plays the Reload animation, which
    /// blocks the flash and firing, takes 30 from the reserve, and sets timeReload four seconds
    /// ahead, truncated.
    /// </summary>
    public virtual void ReloadWeapon()
    {
        if ((SelWeapon == WEAPON_GUN))
        {
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                AudioSource.PlayClipAtPoint(ReloadSound,transform.position);
            }
            SPlayerProperties.GunMachine.animation.Play("Reload");
            timeReload = (int)(Time.time + 4);
            isReloadSec = true;
            countReload -= 30;
            playerGunBurst = 30;
        }
        if ((SelWeapon == WEAPON_TT))
        {
            SPlayerProperties.GunTT.animation.Play("TTReload");
            DplayerGunBurst = 8;
        }
        if ((SelWeapon == WEAPON_RL))
        {
            // A rocket reload only switches off the launcher's particle effect and rearms
            // rlGunBurst.
            prefebRLPartical.gameObject.SetActive(false);
            rlGunBurst = 1;
        }
    }
    
    /// <summary>
    /// This casts a ray through the centre of the main camera's viewport and reacts to the tag of
    /// the first collider hit. Nothing happens if the ray hits nothing. This shot's hit is kept in
    /// its own local, so a later shot cannot change it while a delayed branch below is waiting;
    /// the Hit* handlers read the shared field, which is set from it.
    /// </summary>
    public virtual IEnumerator checkHit()
    {
        // Stays null for every tag that does not assign an effect.
        GameObject effect = default(GameObject);
        RaycastHit hit;
    
        // The ray passes through the centre of the main camera's view rather than this object's
        // transform, so hits line up with the crosshair.
        Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
        if (!Physics.Raycast(ray, out hit))
        {
            yield break; 
        }
        this.hit = hit;
        if ((SelWeapon == WEAPON_TT || SelWeapon == WEAPON_GUN))
        {
            Debug.DrawLine(transform.position,hit.point,Color.red);
            print(hit.collider.tag);
            string hitTag = hit.collider.tag;
            // Each enemy's hits left are loaded here, or 2 for a collider not seen before. The
            // handlers decrement the value, and it is written back after the switch.
            if (!enemiesPower.TryGetValue(hit.collider, out enemyPower))
            {
                enemyPower = 2;
            }
            switch (hitTag)
            {
                case "StaticEnemyRifle":
                {
                    HitStaticEnemyRifle();
                    break;
                }
                case "StaticEnemyGun":
                {
                    HitStaticEnemyGun();
                    break;
                }
                // Patrol enemies share the rifle handler.
                case "PatrolEnemy":
                {
                    HitStaticEnemyRifle();
                    break;
                }
                case "SniperLyingEnemy":
                {
                    HitSniperLyingEnemy();
                    break;
                }
                case "SniperEnemy":
                {
                    HitSniperEnemy();
                    break;
                }
                // Only this tag adds to counterDied2, once a kill.
                case "levelenemy":
                {
                    HitLevelEnemy();
                    break;
                }
                // Metal, Container and TankBody all get the same metal spark and sound, removed
                // after 1 s. The concrete effects below last 0.7 s.
                case "Metal":
                {
                    effect = (GameObject)Instantiate(metalEffect, hit.point, transform.rotation);
                    Destroy(effect, 1);
                    AudioSource.PlayClipAtPoint(metalSound,transform.position);
                    break;
                }
                case "Container":
                {
                    GameObject effect1 = (GameObject)Instantiate(metalEffect, hit.point, transform.rotation);
                    Destroy(effect1, 1);
                    AudioSource.PlayClipAtPoint(metalSound,transform.position);
                    break;
                }
                case "TankBody":
                {
                    effect = (GameObject)Instantiate(metalEffect, hit.point, transform.rotation);
                    Destroy(effect, 1);
                    AudioSource.PlayClipAtPoint(metalSound,transform.position);
                    break;
                }
                case "Concrete":
                {
                    effect = (GameObject)Instantiate(concreteEffect, hit.point, transform.rotation);
                    Destroy(effect, 0.7f);
                    AudioSource.PlayClipAtPoint(concreteSound,transform.position);
                    break;
                }
                case "Building":
                {
                    effect = (GameObject)Instantiate(concreteEffect, hit.point, transform.rotation);
                    Destroy(effect, 0.7f);
                    AudioSource.PlayClipAtPoint(concreteSound,transform.position);
                    break;
                }
                case "Plane":
                {
                    effect = (GameObject)Instantiate(dirtEffect, hit.point, transform.rotation);
                    Destroy(effect, 1);
                    break;
                }
                case "water":
                {
                    break;
                }
                // A drum hit by the pistol or machine gun explodes. The drum goes 2.3 s later,
                // after its 2 s effect, and any further hits before then spawn more explosions.
                case "drum":
                {
                    effect = (GameObject)Instantiate(drumexplosion, hit.point, transform.rotation);
                    PlayAudioClip(explosionSound,drumexplosion.transform.position,1f,50f);
                    Destroy(effect, 2);
                    Destroy(hit.collider.gameObject, 2.3f);
                    break;
                }
            }
            // Written back for every collider hit, enemy or not. After a kill the handlers have
            // reset enemyPower to 2, so a dead enemy's entry reads 2.
            enemiesPower[hit.collider] = enemyPower;
        }
        // Rockets use the same instant raycast as bullets, so the spawned rocket's flight plays no
        // part in where the effects appear. The drum, Metal, SniperEnemy, thunder and water
        // branches hide bullet; Metal, SniperEnemy and thunder also wait one second first.
        if ((SelWeapon == WEAPON_RL))
        {
            Debug.DrawLine(transform.position,hit.point,Color.red);
            string rocketHitTag = hit.collider.tag;
            switch (rocketHitTag)
            {
                case "drum":
                {
                    // Three effects are spawned for a bigger blast, each with its own timed Destroy.
                    Destroy(Instantiate(drumexplosion, hit.point, transform.rotation), 2);
                    Destroy(Instantiate(drumexplosion, hit.point, transform.rotation), 2);
                    effect = (GameObject)Instantiate(drumexplosion, hit.point, transform.rotation);
                    PlayAudioClip(explosionSound,drumexplosion.transform.position,1f,50f);
                    bullet.gameObject.SetActive(false);
                    Destroy(effect, 2);
                    Destroy(hit.collider.gameObject, 2.3f);
                    break;
                }
                case "Metal":
                {
                    yield return new WaitForSeconds(1);
                    bullet.gameObject.SetActive(false);
                    Destroy(Instantiate(drumexplosion, hit.point, transform.rotation), 10);
                    Destroy(Instantiate(drumexplosion, hit.point, transform.rotation), 10);
                    effect = (GameObject)Instantiate(drumexplosion, hit.point, transform.rotation);
                    PlayAudioClip(explosionSound,drumexplosion.transform.position,1f,50f);
                    Destroy(effect, 10);
                    break;
                }
                case "SniperEnemy":
                {
                    yield return new WaitForSeconds(1);
                    Destroy(Instantiate(drumexplosion, hit.point, transform.rotation), 10);
                    Destroy(Instantiate(drumexplosion, hit.point, transform.rotation), 10);
                    effect = (GameObject)Instantiate(drumexplosion, hit.point, transform.rotation);
                    PlayAudioClip(explosionSound,drumexplosion.transform.position,1f,50f);
                    bullet.gameObject.SetActive(false);
                    Destroy(effect, 10);
                    break;
                }
                // Explosions come at 1, 1.5 and 2 s after the shot and four smoke clouds at 2.5 s.
                // The object hit is destroyed 12.3 s after that, about 14.8 s after firing.
                case "thunder":
                {
                    bullet.gameObject.SetActive(false);
                    yield return new WaitForSeconds(1);
                    Destroy(Instantiate(drumexplosion, hit.point, transform.rotation), 10);
                    yield return new WaitForSeconds(0.5f);
                    Destroy(Instantiate(drumexplosion, hit.point, transform.rotation), 10);
                    yield return new WaitForSeconds(0.5f);
                    Destroy(Instantiate(drumexplosion, hit.point, transform.rotation), 10);
                    yield return new WaitForSeconds(0.5f);
                    Destroy(Instantiate(prefabBuildingSmoke, hit.point, transform.rotation), 10);
                    Destroy(Instantiate(prefabBuildingSmoke, hit.point, transform.rotation), 10);
                    Destroy(Instantiate(prefabBuildingSmoke, hit.point, transform.rotation), 10);
                    effect = (GameObject)Instantiate(prefabBuildingSmoke, hit.point, transform.rotation);
                    PlayAudioClip(explosionSound,drumexplosion.transform.position,1f,50f);
                    Destroy(effect, 10);
                    Destroy(hit.collider.gameObject, 12.3f);
                    break;
                }
                case "water":
                {
                    bullet.gameObject.SetActive(false);
                    yield return new WaitForSeconds(1);
                    Destroy(effect, 10);
                    break;
                }
                // Walls and buildings do not react to rockets here.
                case "wall1":
                {
                    break;
                }
                case "wall2":
                {
                    break;
                }
                case "wall3":
                {
                    break;
                }
                // Smoke appears at the tank's own position rather than the hit point, and the tank
                // is removed after 5 s. HitTank is empty in this class and can be overridden.
                case "TankBody":
                {
                    Instantiate(prefabBuildingSmoke, hit.collider.transform.position, hit.collider.transform.rotation);
                    Destroy(hit.collider.gameObject, 5f);
                    HitTank();
                    break;
                }
                case "Building":
                {
                    break;
                }
            }
        }
    }
    
    public virtual void CheckpointClear()
    {
    }
    
    /// <summary>
    /// This hit handler is shared by rifle and patrol enemies. enemyPower holds the hits left on
    /// the enemy hit now, each enemy keeping its own, and is reset to 2 after each kill, so two hits
    /// on the same enemy kill it.
    /// </summary>
    public virtual void HitStaticEnemyRifle()
    {
        // This handler hides damageGO on every hit, not only on a kill.
        damageGO.SetActive(false);
        GameObject effect = (GameObject)Instantiate(bloodEffect, hit.point, transform.rotation);
        Destroy(effect, 0.5f);
        enemyPower--;
        if ((enemyPower == 0))
        {
            // The kill happens when enemyPower reaches exactly 0. The collider is disabled first;
            // then a cry plays, 10 points are scored, and one of two deaths is chosen.
            hit.collider.enabled = false;
            // If this object's AudioSource is busy, the death cry is left out; the kill goes on.
            if (!audio.isPlaying)
            {
                audio.clip = enemyDie1[UnityEngine.Random.Range(0, enemyDie1.Length)];
                AudioSource.PlayClipAtPoint(audio.clip,Camera.main.transform.position);
            }
            score += 10;
            // Integer Random.Range excludes its upper bound, so i is 0 or 1, each about half the
            // time. 1 plays the fall on the back; 0 plays the fall on the belly with the enemyDie2
            // clip.
            int i = UnityEngine.Random.Range(0, 2);
            if ((i == 1))
            {
                // PlayClipAtPoint plays on a separate temporary source, so audio.isPlaying has not
                // changed since the first check, and a second cry can sound on this branch.
                if (!audio.isPlaying)
                {
                    audio.clip = enemyDie1[UnityEngine.Random.Range(0, enemyDie1.Length)];
                    AudioSource.PlayClipAtPoint(audio.clip,Camera.main.transform.position);
                }
                // The death clip goes on a higher animation layer so it overrides the enemy's
                // other clips, and plays at half speed. Freezing the rigidbody holds the body in
                // place until it is destroyed 2.3 s later.
                hit.collider.gameObject.animation["Daying_on_back"].layer = 3;
                hit.collider.animation["Daying_on_back"].speed = 0.5f;
                hit.collider.gameObject.animation.Play("Daying_on_back");
                hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                Destroy(hit.collider.gameObject, 2.3f);
            }
            else
            {
                PlayAudioClip(enemyDie2,hit.point,1f,25f);
                hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
                hit.collider.animation["Daying_on_belt"].speed = 0.4f;
                hit.collider.gameObject.animation.Play("Daying_on_belt");
                hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                Destroy(hit.collider.gameObject, 3.55f);
            }
            enemyPower = 2;
        }
    }
    
    /// <summary>
    /// Uses the same two-hit scheme as the rifle handler, with machine-gunner death clips. No
    /// enemyDie1 cry plays, and damageGO is hidden only on the kill.
    /// </summary>
    public virtual void HitStaticEnemyGun()
    {
        GameObject effect = (GameObject)Instantiate(bloodEffect, hit.point, transform.rotation);
        Destroy(effect, 0.5f);
        enemyPower--;
        if ((enemyPower == 0))
        {
            // As in the rifle handler, later rays pass through the dying body.
            hit.collider.enabled = false;
            score += 10;
            int i = UnityEngine.Random.Range(0, 2);
            if ((i == 1))
            {
                hit.collider.gameObject.animation["MG_Die_on_back"].layer = 3;
                hit.collider.animation["MG_Die_on_back"].speed = 0.5f;
                hit.collider.gameObject.animation.Play("MG_Die_on_back");
                hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                Destroy(hit.collider.gameObject, 2.3f);
            }
            else
            {
                PlayAudioClip(enemyDie2,hit.point,1f,25f);
                hit.collider.gameObject.animation["MG_Die_on_belt"].layer = 4;
                hit.collider.animation["MG_Die_on_belt"].speed = 0.8f;
                hit.collider.gameObject.animation.Play("MG_Die_on_belt");
                hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                Destroy(hit.collider.gameObject, 3.55f);
            }
            damageGO.SetActive(false);
            enemyPower = 2;
        }
    }
    
    /// <summary>
    /// Lying snipers have a single death clip, played at a fifth of normal speed, and are destroyed
    /// after 2 s. damageGO is hidden on each hit.
    /// </summary>
    public virtual void HitSniperLyingEnemy()
    {
        damageGO.SetActive(false);
        GameObject effect = (GameObject)Instantiate(bloodEffect, hit.point, transform.rotation);
        Destroy(effect, 0.5f);
        enemyPower--;
        if ((enemyPower == 0))
        {
            hit.collider.enabled = false;
            score += 10;
            hit.collider.gameObject.animation["Daying_lying"].layer = 3;
            hit.collider.animation["Daying_lying"].speed = 0.2f;
            hit.collider.gameObject.animation.Play("Daying_lying");
            hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
            Destroy(hit.collider.gameObject, 2f);
            enemyPower = 2;
        }
    }
    
    /// <summary>
    /// On a kill, the sniper is replaced by enemyRegdollPrefab at the hit point, and the ragdoll is
    /// removed after 5 s.
    /// </summary>
    public virtual void HitSniperEnemy()
    {
        GameObject effect = (GameObject)Instantiate(bloodEffect, hit.point, transform.rotation);
        Destroy(effect, 2);
        enemyPower--;
        if ((enemyPower == 0))
        {
            // As in the rifle handler, busy audio leaves out only the death cry.
            if (!audio.isPlaying)
            {
                int i = UnityEngine.Random.Range(0, enemyDie1.Length);
                audio.PlayOneShot(enemyDie1[i]);
            }
            score += 10;
            PlayAudioClip(enemyDie2,hit.point,1f,15f);
            // Destroy takes effect at the end of the frame, so the enemy's transform can still be
            // read for the ragdoll's rotation on the next line.
            Destroy(hit.collider.gameObject);
            GameObject effect1 = (GameObject)Instantiate(enemyRegdollPrefab, hit.point, hit.collider.gameObject.transform.rotation);
            Destroy(effect1, 5);
            damageGO.SetActive(false);
            enemyPower = 2;
        }
    }
    
    /// <summary>
    /// Works like the sniper handler, but the ragdoll is left in the scene. Each kill adds one to
    /// counterDied2, which Update turns into isAllDied2 at 14.
    /// </summary>
    public virtual void HitLevelEnemy()
    {
        GameObject effect = (GameObject)Instantiate(bloodEffect, hit.point, transform.rotation);
        Destroy(effect, 2);
        enemyPower--;
        if ((enemyPower == 0))
        {
            score += 10;
            counterDied2++;
            PlayAudioClip(enemyDie2,hit.point,1f,15f);
            Destroy(hit.collider.gameObject);
            Instantiate(enemyRegdollPrefab, hit.point, hit.collider.gameObject.transform.rotation);
            damageGO.SetActive(false);
            enemyPower = 2;
        }
    }
    
    public virtual void HitTank()
    {
    }
    
    /// <summary>
    /// Spawns smoke and fire at the centre of the object from the last shared hit, not at the hit
    /// point.
    /// </summary>
    public virtual void BuildingFire()
    {
        Instantiate(prefabBuildingSmoke, hit.collider.transform.position, hit.collider.transform.rotation);
        Instantiate(prefabBuildingFire, hit.collider.transform.position, hit.collider.transform.rotation);
    }
    
    public virtual void ActivateNextZombiesCollection()
    {
        collectionActivation = true;
        zombieActive = false;
    }
    
    /// <summary>
    /// Each For* method raises its flag and schedules itself again, so the flags are set on a fixed
    /// period for the life of this object; nothing here lowers them.
    /// </summary>
    public virtual void ForBirdsAudio()
    {
        isPlayBirdsAudio = true;
        Invoke("ForBirdsAudio", 15);
    }
    
    public virtual void ForCrowAudio()
    {
        isPlayCrowAudio = true;
        Invoke("ForCrowAudio", 20);
    }
    
    public virtual void ForWindCrossingAudio()
    {
        isPlayWindCrossingAudio = true;
        Invoke("ForWindCrossingAudio", 9);
    }
    
    /// <summary>
    /// Zero health makes the next OnGUI pass show the game-over dialog and save the best score.
    /// </summary>
    public virtual void GameEndWrongly()
    {
        PlayerProperties.playerHealth = 0;
    }
    
    public virtual void LevelExplosionTrue()
    {
        isPlayLevelExplosion = true;
    }
    
    /// <summary>
    /// Plays clip from a temporary object at position, with minDistance set to distance. It also
    /// plays the clip once through this object's own source at volume 2, so it is heard twice. The
    /// temporary object is destroyed after clip.length seconds, so clip must not be null, and the
    /// returned source goes with it.
    /// </summary>
    public virtual AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume, float distance)
    {
        GameObject go = new GameObject("One shot audio");
        go.transform.position = position;
        AudioSource source = (AudioSource)go.AddComponent(typeof(AudioSource));
        source.clip = clip;
        source.volume = volume;
        source.minDistance = distance;
        source.Play();
        audio.PlayOneShot(clip,2);
        Destroy(go, clip.length); 
        return source;
    }
    
    /// <summary>
    /// Shows the large activity indicator. Callers start this right before Application.LoadLevel,
    /// and StartCoroutine runs up to the first yield at once, so the indicator starts before the
    /// load call.
    /// </summary>
    public virtual IEnumerator Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0);
    }
    
    public virtual void Main()
    {
    }
}
