// The scenes, built in code as the engine would load them: the objects, names, tags and fields that the
// scripts in src/ find, message and read. Art and sounds are blank named placeholders.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Both names build the same story scene; any other name prints a notice and leaves the scene
	/// empty.
	/// </summary>
	public static void Build(string scene)
	{
		if (scene == "Storyscene" || scene == "Main Menu HelicopterShooting")
			Story();
		else if (scene == "HelicopterShooting")
			Shooting();
		else
			Console.WriteLine("no scene " + scene);
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are offsets from the parent; active
	/// sets only this object's own flag, and a child of an inactive parent is still not live.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged", bool active = true)
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.parent = parent?.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// set runs straight after AddComponent, before the component can wake: Awake runs only once
	/// the whole scene is built, so every field is in place by then.
	/// </summary>
	static T Add<T>(GameObject go, Action<T> set = null) where T : Component
	{
		T c = go.AddComponent<T>();
		set?.Invoke(c);
		return c;
	}

	static Texture2D Art(string name) => new Texture2D { name = name };
	static AudioClip Clip(string name) => new AudioClip { name = name };

	/// <summary>A screen button: a GUITexture showing the image of its name, at a screen rectangle.</summary>
	static GameObject Button(string name, GameObject parent, float x, float y, bool active = true)
	{
		GameObject go = Make(name, parent, active: active);
		// The rectangle is 120 by 80 with its corner at x, y; for the Play button that is (580,
		// 500, 120, 80).
		Add<GUITexture>(go, g => { g.texture = Art(name); g.pixelInset = new Rect(x, y, 120, 80); });
		return go;
	}

	static GameObject Sound(string name, string clip, string tag = "Untagged")
	{
		GameObject go = Make(name, tag: tag);
		Add<AudioSource>(go).clip = Clip(clip);
		return go;
	}

	static void Story()
	{
		GameObject music = Sound("Music", "MenuMusic");
		Make("Ads");
		// MainMenu starts inactive, so its buttons do not wake, run or answer Find until something
		// activates it.
		GameObject menu = Make("MainMenu", active: false);
		var buttons = new[] { ("Play", BtnNames.PlayBtn), ("More", BtnNames.MoreBtn), ("Rate", BtnNames.RateBtn), ("MusicBtn", BtnNames.MusicBtn) };
		// The buttons go down the column 100 apart: Play at y 500, More at 400, Rate at 300 and
		// MusicBtn at 200.
		for (int i = 0; i < buttons.Length; i++)
		{
			(string name, BtnNames type) = buttons[i];
			Add<MainMenuBtns>(Button(name, menu, 580, 500 - 100 * i), b => { b.OnNorml = Art(name); b.OnClick = Art(name + "Pressed"); b.btnName = type; b.MusicObj = music; b.MainMenuBtn = menu; });
		}
		GameObject camera = Make("Camera", null, 0, 5, -20);
		Add<Camera>(camera);
		Add<ChangeCameraPositions>(camera, c =>
		{
			// The three arrays pair up by index, so each environment has the position and rotation
			// at the same index; they have three entries each.
			c.envoirnments = new[] { Make("Desert"), Make("Village"), Make("Hills") };
			c.cameraPositions = new[] { new Vector3(0, 5, -20), new Vector3(40, 10, 0), new Vector3(-30, 15, 40) };
			c.cameraRotations = new[] { new Vector3(10, 0, 0), new Vector3(15, 270, 0), new Vector3(20, 135, 0) };
			c.Controls = menu;
		});
		Add<FaderCamera>(camera).fadeTexture = Art("Fade");
		GameObject story = Make("Story");
		Add<GUIText>(story).text = "The valley has fallen. Take it back.";
		Add<AudioSource>(story);
		Add<AutoTypeText>(story).sound = Clip("Letter");
		// SkipBtn has no parent, so it is live from the start while MainMenu waits inactive.
		GameObject skip = Button("SkipBtn", null, 1140, 20);
		Add<SkipBtn>(skip, s => { s.OnNorml = Art("SkipBtn"); s.OnClick = Art("SkipBtnPressed"); s.skipBtnObj = skip; s.Story = story; s.MainMenuBtn = menu; s.music = music; });
	}

	static void Shooting()
	{
		Make("Ads");
		GameObject music = Sound("Music", "BattleMusic");
		GameObject ambience = Sound("Ambience", "Wind", "Sound");
		GameObject gun1Sound = Sound("Gun1Sound", "RifleShot");
		GameObject gun2Sound = Sound("Gun2Sound", "SniperShot");

		GameObject player = Make("Player", tag: "Player");
		Add<CharacterController>(player);
		Add<FPSWalker>(player);
		PlayerHealth health = Add<PlayerHealth>(player);
		// The eye sits one unit above the player and carries the WeaponManager, so the guns move
		// and turn with the view.
		GameObject eye = Make("MainCamera", player, 0, 1, 0);
		Camera camera = Add<Camera>(eye);
		GameObject weapons = Make("WeaponManager", eye, tag: "WeaponManager");
		// Only the first gun, Rifle, starts active, matching the index of 0 that WeaponManager
		// starts with.
		GameObject[] guns = new[] { "Rifle", "MachineGun", "Sniper" }.Select((name, i) => Make(name, weapons, active: i == 0)).ToArray();
		foreach (GameObject gun in guns)
			Add<WeaponScript>(gun).weaponCamera = camera;
		Add<WeaponManager>(weapons).guns = guns;

		GameObject controls = Make("Controls");
		GameObject playData = Make("PlayData");
		GameObject waveManager = Make("WaveManager");
		GameObject pauseMenu = Make("PauseMenu", active: false);
		GameObject gameOver = Make("GameOver", active: false);

		GameObject zoom = Button("ZoomBtn", controls, 1140, 240);
		Add<GamePlayZoomController>(zoom, z => { z.btn_type = "Zoom"; z.BtnGuiTexture = zoom.guiTexture; z.onNorml = Art("ZoomOn"); z.onClick = Art("ZoomOnPressed"); z.offNorml = Art("ZoomOff"); z.offClick = Art("ZoomOffPressed"); });
		// Fire, Change and Pause are stacked at y 40, 140 and 240; every one gets a Controller,
		// and all but Pause also get TouchButtons.
		var types = new[] { "Fire", "Change", "Pause" };
		for (int i = 0; i < types.Length; i++)
		{
			string type = types[i];
			GameObject b = Button(type + "Btn", controls, 1140, 40 + 100 * i);
			Add<Controller>(b, c =>
			{
				c.btn_type = type; c.BtnGuiTexture = b.guiTexture; c.normalBtnImage = Art(type + "Btn"); c.SelecterBtnImage = Art(type + "BtnPressed");
				c.ZoomGUIObj = zoom; c.ZoomBtnImage = Art("ZoomOn");
				c.pauseMenu = pauseMenu; c.Wavemanager = waveManager; c.PlayerObj = player; c.contorlsObj = controls; c.PlayDataObj = playData;
			});
			if (type != "Pause")
				Add<TouchButtons>(b, t => { t.btn_type = type; t.OnNorml = Art(type + "Btn"); t.OnClick = Art(type + "BtnPressed"); t.pauseMenu = pauseMenu; t.sound = ambience; t.music = music; t.gun1sound = gun1Sound; t.gun2sound = gun2Sound; });
		}

		GameObject healthBar = Button("HealthBar", playData, 20, 660);
		health.healthBar = healthBar;
		// healthBarList holds eleven textures, at indexes 0 to 10, named Health0 to Health10.
		health.healthBarList = Enumerable.Range(0, 11).Select(i => (Texture)Art("Health" + i)).ToArray();
		health.bloodSplash = Button("BloodSplash", playData, 0, 0, false);
		health.bloodScreen = Button("BloodScreen", playData, 0, 0, false);
		health.showBloodSplash = health.showBloodScreen = true;
		health.GameOverObj = gameOver;
		health.MainPlayObj = controls;
		health.WaveManagerObj = waveManager;
		GameObject gunDisplay = Button("GunDisplay", playData, 20, 580);
		Add<ShowSelectedGun>(playData, s => { s.GunDisplay = gunDisplay; s.Weapon0 = Art("Rifle"); s.Weapon1 = Art("MachineGun"); s.Weapon2 = Art("Sniper"); });
		Add<Radar>(playData, r => { r.centerObject = player.transform; r.blip = Art("Blip"); r.blipChasing = Art("BlipChasing"); r.radarBG = Art("RadarBG"); });

		// Prefabs is inactive, so Bullet and TankExplosion never run here; copies made by
		// Instantiate get no parent and keep the original's own active flag, which is true, so
		// they are live.
		GameObject prefabs = Make("Prefabs", active: false);
		GameObject bullet = Make("Bullet", prefabs);
		bullet.layer = 2;
		Add<Collider>(bullet, c => { c.radius = 0.3f; c.isTrigger = true; });
		Add<EnemyBullet>(bullet);
		GameObject explosion = Make("TankExplosion", prefabs);
		Add<SM_destroyThisTimed>(explosion).destroyTime = 3;

		// Wave0 stays empty, with no intro and no enemies, which agrees with the 0 at the head of
		// NumEenemyWave; all four waves start inactive.
		GameObject[] waves = Enumerable.Range(0, 4).Select(i => Make("Wave" + i, waveManager, active: false)).ToArray();
		for (int i = 1; i < waves.Length; i++)
		{
			// Waves 1 to 3 each get a WaveIntro and a dropship 20 up and 60 ahead of the wave's
			// origin.
			Add<WaveIntro>(waves[i]);
			// The troops aboard the intro's dropship are enemies too, so the wave is not over before Proceed.
			Add<Enemy>(Make("Paratrooper" + i, Make("Dropship" + i, waves[i], 0, 20, 60), tag: "Enemy")).doNothing = true;
		}
		Add<EnemyAI>(EnemyAt("Soldier1", waves[1], 0, 30, player, bullet));
		// Soldier2 starts at (10, 1, 40), the spot EnemyAt gives it, and is sent to (10, 1, 35),
		// five units nearer the player at the origin.
		EnemyAnimationController mover = EnemyAt("Soldier2", waves[1], 10, 40, player, bullet).GetComponent<EnemyAnimationController>();
		mover.isMoving = true; mover.moveTo = "MRG_Run"; mover.moveBack = "MRG_Run_back";
		mover.intialPosition = new Vector3(10, 1, 40); mover.targetPosition = new Vector3(10, 1, 35);
		EnemyAt("Soldier3", waves[1], -20, 30, player, bullet);
		// The Lookout stands far off at z 330 with a range of 50; the Tank gets 70 against the
		// default of 60.
		EnemyAt("Lookout", waves[1], 5, 330, player, bullet, 50);
		GameObject tank = EnemyAt("Tank", waves[1], -6, 50, player, bullet, 70);
		tank.GetComponent<Collider>().radius = 2;
		tank.GetComponent<Enemy>().bloodSplash = null;
		tank.GetComponent<Enemy>().tankExplsoion = explosion;
		// Soldier4 itself has no EnemyRaycaster, so GetComponentInChildren finds the one on its
		// RayPoint child and switches it off; MoveTowards takes Soldier4 toward (15, 1, 40) at
		// speed 6.
		GameObject brought = EnemyAt("Soldier4", waves[2], 30, 60, player, bullet);
		((Behaviour)brought.GetComponentInChildren(typeof(EnemyRaycaster))).enabled = false;
		Add<MoveTowards>(brought, m => { m.target = new Vector3(15, 1, 40); m.speed = 6; m.isOnEnemy = true; });
		EnemyAt("Soldier5", waves[2], -15, 35, player, bullet);
		EnemyAt("Soldier6", waves[3], 5, 45, player, bullet);
		// The counts agree with the enemies built by EnemyAt in each wave: five in Wave1 (Soldier1
		// to 3, Lookout, Tank), two in Wave2 and one in Wave3; the paratroopers are not counted.
		Add<WaveManager>(waveManager, m => { m.Waves = waves; m.NumEenemyWave = new[] { 0, 5, 2, 1 }; m.player = player; m.controls = controls; m.PlayerData = playData; });

		GameObject helicopter = Make("Helicopter", null, 0, 25, 90, "Helicopter");
		Make("Blades", helicopter, 0, 2, 0);
		Add<HelicopterFanMove>(helicopter);
		Add<LookTowards>(helicopter, l => { l.Target = player; l.RotationSpeed = 3; });
		Add<MoveTowards>(Make("Truck", null, 40, 0, 110), m => { m.target = new Vector3(40, 0, 60); m.speed = 10; m.TruckSoundController = true; m.willMoveBack = true; });
		Add<Collider>(Make("Wall", null, -10, 1, 15)).radius = 2;
		// The medkit is a trigger of radius 1 on layer 2, as the bullet is, and lies six units
		// behind the player's start.
		GameObject medkit = Make("Medkit", null, 0, 0, -6);
		medkit.layer = 2;
		Add<Collider>(medkit, c => { c.radius = 1; c.isTrigger = true; });
		Add<Medicine>(medkit);

		// The pause and game-over buttons each run down from y 450 in steps of 100.
		var pauseButtons = new[] { ("Resume", names.ResumeBtn), ("Retry", names.RetryBtn), ("Menu", names.MenuBtn) };
		for (int i = 0; i < pauseButtons.Length; i++)
		{
			(string name, names type) = pauseButtons[i];
			Add<PauseMenuBtn>(Button(name, pauseMenu, 580, 450 - 100 * i), p =>
			{
				p.norml = Art(name); p.click = Art(name + "Pressed"); p.btnName = type; p.curGameObj = pauseMenu;
				p.Wavemanager = waveManager; p.PlayerObj = player; p.contorlsObj = controls; p.PlayDataObj = playData;
			});
		}
		var overButtons = new[] { ("Replay", BtnName.ReplayBtn), ("Menu", BtnName.MenuBtn), ("Exit", BtnName.ExitBtn) };
		for (int i = 0; i < overButtons.Length; i++)
		{
			(string name, BtnName type) = overButtons[i];
			Add<GameOverBtns>(Button(name, gameOver, 580, 450 - 100 * i), g => { g.norml = Art(name); g.click = Art(name + "Pressed"); g.btnName = type; g.curGameObj = gameOver; });
		}
		GameObject waveEnd = Make("WaveEnd");
		// The end buttons sit in a row at x 20, 160 and 300; WaveEnd is live from the start, not
		// inactive like the menus.
		var endButtons = new[] { "Next", "Restart", "Home" }.Select((name, i) => Button(name, waveEnd, 20 + 140 * i, 20)).ToArray();
		foreach (GameObject b in endButtons)
			Add<WaveEndController>(b, w =>
			{
				// Each controller refers to all three buttons by index, so the names must stay in
				// the order Next, Restart, Home; btn_type becomes NextBtn, RestartBtn or HomeBtn.
				w.btn_type = b.name + "Btn"; w.BtnGuiTexture = b.guiTexture; w.normalBtnImage = Art(b.name); w.SelecterBtnImage = Art(b.name + "Pressed");
				w.bg = waveEnd; w.btn_next = endButtons[0]; w.btn_restart = endButtons[1]; w.btn_home = endButtons[2]; w.WaveManagerObj = waveManager;
			});
	}

	/// <summary>An enemy that turns to the player from its RayPoint and fires bullets when it sees it within range.</summary>
	static GameObject EnemyAt(string name, GameObject wave, float x, float z, GameObject player, GameObject bullet, int range = 60)
	{
		// Every enemy stands at height 1, tagged Enemy, under its wave, so it is live only once
		// that wave is activated.
		GameObject e = Make(name, wave, x, 1, z, "Enemy");
		Add<Collider>(e).radius = 1;
		Add<AudioSource>(e);
		Add<Animation>(e);
		Add<EnemyAnimationController>(e, a => { a.idle = "MRG_Idle"; a.firing = "MRG_Fire_standing"; a.dying = "MRG_Dying"; });
		GameObject muzzle = Make("Muzzle", e, 0, 0.5f, 1, active: false);
		GameObject blood = Make("Blood", e, active: false);
		Add<Enemy>(e, en => { en.bullet = bullet; en.fireSound = Clip("Shot"); en.Muzzle = muzzle; en.bloodSplash = blood; en.dieInTime = 2; });
		Add<EnemyRaycaster>(Make("RayPoint", e, 0, 0.5f, 0), r => { r.target = player; r.Range = range; r.layerMask = Physics.DefaultRaycastLayers; });
		return e;
	}
}
