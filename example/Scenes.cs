// The scenes by build index, built in code from the game's scripts with their fields joined as the
// scripts expect. Art and sound are blank named placeholders. In the levels the player looks along
// +Z from the origin and cannot turn, so the targets stand on that line, nearest first.
using System.Linq;
using UnityEngine;

/// <summary>
/// Each level method builds the whole scene from nothing when its index is loaded. Objects link to
/// each other only through the fields set here, because nothing is found by searching.
/// </summary>
static class Scenes {

	/// <summary>
	/// Engine.LoadScene calls this with its building flag set, so the objects created here report
	/// no events. Index 3, and any index below 0 or above 5, matches no branch and gives an empty
	/// scene.
	/// </summary>
	internal static void Build(int index) {
		if (index == 0) MainMenu();
		if (index == 1) Level1();
		if (index == 2) Level2();
		if (index == 4) LevelSelection();
		if (index == 5) OtherMainMenu();
	}

	/// <summary>
	/// The parent is set before the position, and Transform.position converts through the parent.
	/// So x, y and z are always world coordinates, whatever the parent.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged") {
		var o = new GameObject(name) { tag = tag };
		o.transform.parent = parent;
		o.transform.position = new Vector3(x, y, z);
		return o;
	}
	static T Add<T>(GameObject o) where T : Component { return o.AddComponent<T>(); }
	/// <summary>
	/// A plain Collider serves for round bodies and a CapsuleCollider for upright ones; both take
	/// the same radius field.
	/// </summary>
	static Collider Solid(GameObject o, float radius, bool capsule = false) {
		Collider c = capsule ? Add<CapsuleCollider>(o) : Add<Collider>(o);
		c.radius = radius;
		return c;
	}
	/// <summary>An object kept out of the scene, for Instantiate.</summary>
	static GameObject Prefab(GameObject o) {
		// Taking the whole tree out of Engine.objects keeps Frame from running its behaviours and
		// Find and Where from seeing it. It stays undestroyed, so Instantiate can still copy it.
		// GetComponentsInChildren skips inactive objects, so only an active tree is fully taken
		// out.
		foreach (Transform t in o.GetComponentsInChildren(typeof(Transform))) Engine.objects.Remove(t.gameObject);
		return o;
	}
	/// <summary>
	/// Tex makes a blank named texture, while Art goes through Resources.Load, so those fields get
	/// whatever that returns for the name.
	/// </summary>
	static Texture Tex(string name, int size = 64) { return new Texture2D(size, size) { name = name }; }
	static Texture Art(string name) { return (Texture)Resources.Load(name, typeof(Texture)); }
	static AudioClip Sound(string name) { return new AudioClip(name, 1); }
	/// <summary>
	/// Each name's position becomes its index in customStyles, so empty names hold places. In
	/// MainMenu, Settings lands at index 3 and Quit at index 9.
	/// </summary>
	static GUISkin Skin(params string[] styles) { return new GUISkin { customStyles = styles.Select(s => new GUIStyle(s)).ToArray() }; }
	/// <summary>
	/// Each pair adds one clip of that length in seconds, reachable by name through the Animation's
	/// indexer.
	/// </summary>
	static Animation Clips(GameObject o, params (string name, float length)[] clips) {
		var a = Add<Animation>(o);
		foreach (var c in clips) a.AddClip(new AnimationClip(c.name, c.length));
		return a;
	}

	/// <summary>
	/// Build index 0. The AudioSource sits on the same object as PlayButton, beside the clip in
	/// buttonClick.
	/// </summary>
	static void MainMenu() {
		GameObject o = Obj("MainMenu");
		Add<AudioSource>(o);
		PlayButton menu = Add<PlayButton>(o);
		menu.background = Tex("background");
		menu.GameMenuBack = Tex("GameMenuBack");
		menu.musicOnText = Art("Music_On_Btn");
		menu.musicOffText = Art("Music_Off_Btn");
		menu.texSoundOn = Art("Sound_On_Btn");
		menu.texSoundOff = Art("Sound_Off_Btn");
		menu.texQuit = Art("texQuit");
		menu.texDialogue = Tex("texDialogue");
		menu.texCancel = Tex("texCancel");
		menu.buttonClick = Sound("buttonClick");
		menu.mySkin = Skin("Play", "", "", "Settings", "", "", "", "More apps", "Cancel", "Quit");
	}

	/// <summary>
	/// Build index 5. The music plays from a separate MenuMusic object whose AudioSource already
	/// holds the clip.
	/// </summary>
	static void OtherMainMenu() {
		GameObject o = Obj("Menu");
		Add<AudioSource>(o);
		Menu menu = Add<Menu>(o);
		menu.texMenu = Tex("texMenu");
		menu.buttonClick = Sound("buttonClick");
		menu.mySkin = Skin("button");
		menu.MenuAudio = Obj("MenuMusic");
		Add<AudioSource>(menu.MenuAudio).clip = Sound("menuMusic");
	}

	/// <summary>
	/// Build index 4. The skin's styles are level at index 0 and Back at index 1.
	/// </summary>
	static void LevelSelection() {
		levelselection select = Add<levelselection>(Obj("LevelSelection"));
		select.background = Tex("background");
		select.level1 = Tex("level1");
		select.level2 = Tex("level2");
		select.level2lock = Tex("level2lock");
		select.mySkin = Skin("level", "Back");
	}

	/// <summary>
	/// These are shared by Props and the level builders. Props must run first in each level,
	/// because Player and Soldier read them. Being static, they keep the previous level's objects
	/// until Props replaces them.
	/// </summary>
	static GameObject shell, effect, damage;

	static void Props() {
		// The shell is a prefab with a collider, rigidbody and MIniTanksBulletCollision. The
		// soldiers and the turret are handed its transform, from which Instantiate copies the
		// whole object.
		shell = Prefab(Obj("Shell"));
		shell.layer = LayerMask.NameToLayer("Ignore Raycast");
		Solid(shell, 0.1f);
		Add<Rigidbody>(shell);
		Add<MIniTanksBulletCollision>(shell);
		// One Effect prefab serves every explosion, fire, smoke and ragdoll field, so every such
		// spawn prints as "created Effect(Clone)".
		effect = Prefab(Obj("Effect"));
		// The damage overlay stays in the scene but starts hidden. Player and every soldier get
		// this same object.
		damage = Obj("DamageOverlay");
		damage.SetActive(false);
	}

	/// <summary>The player with its three weapons, HUD and controls; its rocket's bullet script hides the given drums.</summary>
	static GameObject Player(Transform parent, GameObject drums) {
		// Camera.main is looked up by the MainCamera tag, so this object is the eye that Host
		// casts its centre-of-view ray from.
		GameObject p = Obj("Player", parent, tag: "MainCamera");
		Add<Camera>(p);
		Add<AudioSource>(p);
		PlayerProperties properties = Add<PlayerProperties>(p);
		properties.GunMachine = Obj("GunMachine", p.transform);
		Clips(properties.GunMachine, ("Fire", 0.1f), ("Reload", 2));
		properties.GunTT = Obj("GunTT", p.transform);
		Clips(properties.GunTT, ("TTFire", 0.3f), ("TTReload", 1.5f));
		// Only GunMachine is left active, so the machine gun is the weapon shown at the start.
		properties.GunTT.SetActive(false);
		properties.RL = Obj("RL", p.transform);
		properties.RL.SetActive(false);
		// The rocket sits at world (0.3, 0, 0.5) under the hidden RL, on the Ignore Raycast layer.
		// It has a kinematic rigidbody and the bullet script.
		GameObject rocket = Obj("Rocket", properties.RL.transform, 0.3f, 0, 0.5f);
		rocket.layer = LayerMask.NameToLayer("Ignore Raycast");
		Solid(rocket, 0.2f);
		Add<Rigidbody>(rocket).isKinematic = true;
		Add<AudioSource>(rocket);
		bullet shot = Add<bullet>(rocket);
		shot.ae = rocket.transform;
		shot.prefebTankExplosion = shot.prefabTankFire = shot.prefabWallExplosion = shot.prefabWallFire = effect;
		// All three drum fields point at the level's one drum.
		shot.drums1 = shot.drums2 = shot.drums3 = drums;
		shot.explosionSound = Sound("explosionSound");
		Add<PlayerRotation>(p);
		Add<SniperCameraActive>(p);
		PlayerFire fire = Add<PlayerFire>(p);
		// The CharacterController is added here and handed to PlayerFire in the same statement.
		fire.character = Add<CharacterController>(p);
		fire.character.radius = 1;
		fire.SPlayerProperties = properties;
		fire.fpcScript = Add<FirstPersonControl>(p);
		fire.radarScript = Add<RadarSystem>(p);
		// Both rocket fields reference the same object, and it is also the one carrying the bullet
		// script.
		fire.rlRocket = fire.rocket = rocket;
		fire.prefebRLPartical = Obj("RocketFlame", properties.RL.transform);
		fire.prefebRLPartical.SetActive(false);
		fire.Flash = Obj("Flash", p.transform);
		Add<Renderer>(fire.Flash).enabled = false;
		Add<Light>(fire.Flash).enabled = false;
		fire.bullet = Obj("Tracer", p.transform).transform;
		fire.JoystickBG = Obj("JoystickBG");
		fire.JoystickGameObj = Obj("Joystick");
		fire.touchPad = Obj("TouchPad");
		fire.damageGO = damage;
		fire.drumexplosion = fire.metalEffect = fire.concreteEffect = fire.dirtEffect = fire.bloodEffect = effect;
		fire.enemyRegdollPrefab = fire.prefabBuildingSmoke = fire.prefabBuildingFire = effect;
		// The order sets the indexes: Resume 0, Restart 1, Menu 2, HUD 5.
		fire.guiSkin = Skin("Resume", "Restart", "Menu", "", "", "HUD");
		// Each name must be a public field of PlayerFire. GetField returns null for any other
		// name, and SetValue on that null throws during the build.
		foreach (string t in new[] { "missionText", "targetPointer", "clockFG", "clockBG", "snipper", "texSnipper", "texDifGun", "texSecGun", "texRL", "texFire", "texPause", "gameOver", "GamePauseBack" })
			typeof(PlayerFire).GetField(t).SetValue(fire, Tex(t));
		// Every public AudioClip field gets a clip named after itself. enemyDie1 is an array, so
		// the filter skips it and it is set on the next line.
		foreach (var f in typeof(PlayerFire).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			f.SetValue(fire, Sound(f.Name));
		fire.enemyDie1 = new[] { Sound("enemyDie1a"), Sound("enemyDie1b") };
		return p;
	}

	/// <summary>
	/// An enemy body that the player's hits and rockets can kill; each death clip, at the speed
	/// PlayerFire gives it, lasts until the body is removed.
	/// </summary>
	static GameObject Enemy(string name, Transform parent, float z, string tag) {
		GameObject e = Obj(name, parent, z: z, tag: tag);
		// A yaw of 180° turns the body from +Z to -Z, back toward the player at the origin.
		e.transform.rotation = Quaternion.Euler(0, 180, 0);
		Solid(e, 0.6f, true);
		Add<Rigidbody>(e);
		Add<AudioSource>(e);
		Clips(e, ("walk", 1), ("attack", 1), ("idle", 1), ("Daying_on_back", 1.2f), ("Daying_on_belt", 1.5f),
			("MG_Die_on_back", 1.2f), ("MG_Die_on_belt", 2.9f), ("Daying_lying", 0.5f));
		return e;
	}

	/// <summary>A machine-gun soldier that chases the player and stops at attackDist to fire.</summary>
	static GameObject Soldier(string name, Transform parent, float z, string tag, float attackDist, GameObject player) {
		GameObject e = Enemy(name, parent, z, tag);
		Animation a = e.animation;
		SandbagEnemyAI ai = Add<SandbagEnemyAI>(e);
		ai.walkAnim = a.clip = a["walk"].clip;
		ai.attackAnim = a["attack"].clip;
		ai.idleAnim = a["idle"].clip;
		ai.model = ai.enemyForDist = e.transform;
		ai.playerForDist = player.transform;
		ai.bullet = shell.transform;
		// The muzzle's world z is 0.8 nearer the player than the body. For Soldier1 at 45 it is
		// 44.2, and the flame appears at the same spot.
		ai.bulletPosition = Obj(name + "Muzzle", e.transform, 0, 0, z - 0.8f).transform;
		ai.damageGO = damage;
		ai.flame = effect;
		ai.flamePos = ai.bulletPosition;
		ai.zombieAttack1 = Sound("zombieAttack1");
		ai.zombieAttack2 = Sound("zombieAttack2");
		ai.playerHit1 = Sound("playerHit1");
		ai.attackDist = attackDist;
		// Both are taken from the player built earlier, so Player must run before any Soldier.
		ai.SPlayerRotation = player.GetComponent<PlayerRotation>();
		ai.PlayerPropertiesVar = player.GetComponent<PlayerProperties>();
		return e;
	}

	/// <summary>
	/// Only an AudioSource is added; callers add a collider where the helicopter must be hit.
	/// </summary>
	static GameObject Heli(string name, float x, float y, float z) {
		GameObject h = Obj(name, null, x, y, z);
		Add<AudioSource>(h);
		return h;
	}

	/// <summary>
	/// Level 1: the helicopter intro (HeliInvoke), then the player and the soldiers; on the line of
	/// view: soldiers, a drum, the enemies' helicopter ("thunder") and a hill.
	/// </summary>
	static void Level1() {
		Props();
		// The drum stands at z 30 with the tag "drum". It is passed to Player so that the rocket's
		// bullet gets it.
		GameObject drum = Obj("Drum", null, z: 30, tag: "drum");
		Solid(drum, 1);
		// The player is parented under PlayerVehicles, and activeInHierarchy follows parents.
		// Hiding that group through HeliInvoke's playerVehcals hides the player too.
		GameObject playerVehicles = Obj("PlayerVehicles");
		GameObject player = Player(playerVehicles.transform, drum);
		Obj("Jeep", playerVehicles.transform, 3);
		GameObject enemyVehicles = Obj("EnemyVehicles");
		GameObject collection = Obj("EnemyCollection", enemyVehicles.transform);
		// The soldiers stand at z 45 and 48. With attack distances 12 and 16, Soldier1 must walk
		// 33 units, to z 12, before it stops to fire.
		Soldier("Soldier1", collection.transform, 45, "StaticEnemyRifle", 12, player);
		Soldier("Soldier2", collection.transform, 48, "StaticEnemyGun", 16, player);
		// The enemy helicopter stands at z 60 with a radius of 2. It lies between the soldiers and
		// the hill at z 80, the last thing on the line.
		GameObject enemyHeli = Obj("EnemyHeli", null, z: 60, tag: "thunder");
		Solid(enemyHeli, 2);
		Solid(Obj("Hill", null, z: 80, tag: "Plane"), 3);
		GameObject camp = Obj("EnemiesCamp");
		Obj("Tent", camp.transform, -10, 0, 70);

		// The intro helicopter starts at (-40, 30, -20), behind and left of the player. Its
		// enabled HeliAI flies toward (0, 25, 30).
		GameObject heli = Heli("Heli", -40, 30, -20);
		HeliAI ai = Add<HeliAI>(heli);
		ai.target = Obj("HeliTarget1", null, 0, 25, 30).transform;
		ai.verticalDistance = 5;
		ai.maxMovementSpeed = 8;
		HeliAI1 ai1 = Add<HeliAI1>(heli);
		ai1.target = Obj("HeliTarget2", null, -20, 25, 60).transform;
		ai1.verticalDistance = 5;
		ai1.maxMovementSpeed = 8;
		// HeliAI1 starts disabled, and Frame runs no Start or Update on it until it is enabled.
		// Its target is (-20, 25, 60).
		ai1.enabled = false;

		HeliInvoke intro = Add<HeliInvoke>(Obj("Intro"));
		intro.enemiesCamp = camp;
		intro.enemiesVehcals = enemyVehicles;
		intro.playerVehcals = playerVehicles;
		intro.heliAi = ai;
		intro.heliAi1 = ai1;
		intro.camera1 = Obj("camera1");
		intro.camera2 = Obj("camera2");
		intro.Heli = heli;
		// The same camera2 object serves both as the intro's second camera and as the sniper
		// camera.
		player.GetComponent<SniperCameraActive>().sniperCamera = intro.camera2;

		// GotoNextLevel is given the soldier group and the enemy helicopter. Its skin indexes are
		// Replay 0, Menu 1, Next 2.
		GameObject panel = Obj("LevelCleared");
		Add<AudioSource>(panel);
		GotoNextLevel next = Add<GotoNextLevel>(panel);
		next.EnemyCollection = collection;
		next.Heli = enemyHeli;
		next.NextLevelTexture = Tex("NextLevelTexture");
		next.buttonClick = Sound("buttonClick");
		next.guiskins = Skin("Replay", "Menu", "Next");
	}

	/// <summary>
	/// Level 2: the camp's soldiers, a turret beside the line of view, four enemies, the extraction
	/// helicopter (HeliControllerLevel2), which hovers on the line until it leaves; on the line:
	/// soldiers, a container, the sniper, the lying sniper, the patrol, the guard, a drum, a tank and
	/// a concrete wall.
	/// </summary>
	static void Level2() {
		Props();
		GameObject drum = Obj("Drum", null, z: 50, tag: "Drum1");
		Solid(drum, 1);
		// The player has no parent here, so it stays at the world origin.
		GameObject player = Player(null, drum);
		GameObject camp = Obj("EnemyCamp");
		Soldier("Soldier3", camp.transform, 45, "StaticEnemyRifle", 10, player);
		Soldier("Soldier4", camp.transform, 48, "StaticEnemyGun", 14, player);
		// The container at z 20 is the nearest thing on the line.
		Solid(Obj("Container", null, z: 20, tag: "Container"), 1);

		GameObject sniper = Enemy("Sniper", null, 24, "SniperEnemy");
		FindTarget find = Add<FindTarget>(sniper);
		find.ai = Add<SniperEnemyAI>(sniper);
		find.patrollig = Add<PatrolBehavior>(sniper);
		// The lying sniper, the patrol and the guard, at z 28, 32 and 36, are bodies with no AI
		// script.
		GameObject lying = Enemy("LyingSniper", null, 28, "SniperLyingEnemy");
		GameObject patrol = Enemy("Patrol", null, 32, "PatrolEnemy");
		GameObject guard = Enemy("Guard", null, 36, "levelenemy");
		// The tank sits at z 55, past the drum at 50; the concrete wall at 70 closes the line.
		Solid(Obj("Tank", null, z: 55, tag: "TankBody"), 1.5f);
		Solid(Obj("ConcreteWall", null, z: 70, tag: "Concrete"), 3);

		GameObject turret = Obj("Turret", null, 8, 0, 30);
		// The yaw follows the direction from the player to the turret, (8, 0, 30), which is about
		// 14.9°. The pitch is 270°.
		turret.transform.rotation = Quaternion.Euler(270, Quaternion.LookRotation(turret.transform.position - player.transform.position).eulerAngles.y, 0);
		Solid(turret, 1);
		MiniTankAI tank = Add<MiniTankAI>(turret);
		tank.bullet = shell.transform;
		// The muzzle's world position is 0.4 and 1.4 units nearer the origin than the turret.
		tank.bulletPosition = Obj("TurretMuzzle", turret.transform, 7.6f, 0, 28.6f).transform;
		// The turret is √(8²+30²) ≈ 31 units from the player, which is less than 60.
		tank.attackDist = 60;
		tank.playerForDist = player.transform;
		tank.SPlayerRotation = player.GetComponent<PlayerRotation>();
		tank.enemyAudio = Sound("enemyAudio");

		GameObject controller = Obj("HeliController");
		// The Metal-tagged extraction helicopter starts at (-12, 12, 40). Its HeliAI heads for (0,
		// 5, 16), which is on the line of view ahead of the container.
		GameObject heli = Heli("Heli", -12, 12, 40);
		heli.tag = "Metal";
		Solid(heli, 2);
		// The enemy helicopter parent has no collider, so it cannot be hit.
		GameObject enemyHeli = Heli("EnemyHeliParent", 10, 20, 60);
		HeliControllerLevel2 extraction = Add<HeliControllerLevel2>(controller);
		extraction.heli = heli;
		extraction.Player = player;
		extraction.EnemiesHeli = enemyHeli;
		extraction.EnemiesCamp = camp;
		extraction.heliai = Add<HeliAI>(heli);
		extraction.heliai.target = Obj("HeliTarget", null, 0, 5, 16).transform;
		extraction.heliai.verticalDistance = 5;
		extraction.heliai.maxMovementSpeed = 10;
		// HeliAIReturn starts disabled, with a target at (-60, 0, 150) and a vertical distance of
		// 40.
		extraction.helreturn = Add<HeliAIReturn>(heli);
		extraction.helreturn.target = Obj("ReturnTarget", null, -60, 0, 150).transform;
		extraction.helreturn.verticalDistance = 40;
		extraction.helreturn.maxMovementSpeed = 10;
		extraction.helreturn.enabled = false;

		GameObject panel = Obj("LevelCleared");
		Add<AudioSource>(panel);
		GotoNextLevel1 next = Add<GotoNextLevel1>(panel);
		// GotoNextLevel1 watches the camp group, the enemy helicopter parent and the four single
		// enemies.
		next.EnemyCollection = camp;
		next.EnemyHeliParent = enemyHeli;
		next.enemy1 = sniper;
		next.enemy2 = lying;
		next.enemy3 = patrol;
		next.enemy4 = guard;
		next.NextLevelTexture = Tex("NextLevelTexture");
		next.buttonClick = Sound("buttonClick");
		next.guiskins = Skin("Replay", "Menu", "Next");
	}
}
