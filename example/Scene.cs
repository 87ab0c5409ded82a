/*
 * Assembles the game's objects in code. Each root GameObject is created inactive and given the
 * game's components, and those components' public references are then set to one another by hand.
 * Two reflection passes fill the rest: every public GameObject field of GameModels gets a prefab
 * built from its field name, and every still-null public Texture2D or AudioClip field on the
 * Scene's components gets a named asset. The registered roots are activated only after all this
 * wiring. ScreenLines and WorldLines turn the live state into the text that Program prints.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;
using SmartLocalization.Editor;

public class Scene
{
	/// <summary>
	/// Holds every object that Prefab makes. It is built with new GameObject rather than Root, so
	/// it is never registered in roots and stays inactive, which keeps the prefabs inactive in the
	/// hierarchy.
	/// </summary>
	public GameObject assets;
	public GameObject cameraMain;
	public GameObject mainLight;
	public GameObject carHeadlights;
	public GameObject storm;
	public GameObject tornado;
	public GameObject gameOverCollision;
	public GameObject player;
	public GameObject obstacles;
	public GameObject gameMap;
	public GameObject vehicleLineup;
	public GameObject music;
	public GameObject sounds;
	public GameObject gameAudioSource;
	public GameObject balloonParticle;
	public GameObject flyOver;
	public GameObject slot;
	public GameObject slotMachine;
	public GameObject localizedLabel;

	public SmartLanguages smartLanguages;
	public LocalizedText localizedText;
	public GameModels gameModels;
	public GameLogic gameLogic;
	public MusicScript musicScript;
	public SoundScript soundScript;
	public LoginScript loginScript;
	public FacebookScript facebookScript;
	public KiiCloudScript kiiCloudScript;
	public ChartboostGameScript chartboostGameScript;
	public AgeGateScript ageGateScript;
	public GiftScript giftScript;
	public SWP_SlotMachine sWP_SlotMachine;
	public InAppScript inAppScript;
	public GameCenterScript gameCenterScript;
	public SocialScript socialScript;
	public UniRate uniRate;
	public CFX_SpawnSystem cFX_SpawnSystem;

	/// <summary>
	/// Holds the roots to switch on at the end of Make. Objects made with active false are left out
	/// and stay off, and ScreenLines looks for Text labels only on these roots.
	/// </summary>
	private readonly List<GameObject> roots = new List<GameObject>();
	/// <summary>
	/// Shared by Asset and Prefab and keyed by bare name, so a repeated name returns the first
	/// object. Names must not repeat across textures, clips and prefabs, because Prefab casts
	/// whatever it finds to GameObject.
	/// </summary>
	private readonly Dictionary<string, UnityEngine.Object> placeholders = new Dictionary<string, UnityEngine.Object>();

	public static Scene Build()
	{
		Scene scene = new Scene();
		scene.Make();
		return scene;
	}

	private void Make()
	{
		assets = new GameObject("Assets");
		assets.SetActive(false);

		cameraMain = Root("MainCamera");
		cameraMain.tag = "MainCamera";
		cameraMain.AddComponent<Camera>();
		cameraMain.AddComponent<GrayscaleEffect>();
		cameraMain.AddComponent<ScreenOverlay>();
		cameraMain.AddComponent<SmoothFollow>();

		mainLight = Root("Main Light");
		mainLight.AddComponent<Light>();
		carHeadlights = Root("Car Headlights");
		carHeadlights.AddComponent<Light>();

		storm = Root("Storm");
		// The box is centred at y 10 with height 20, so it spans y 0 to 20 and is 8 wide and 8
		// deep.
		tornado = Child("CFXM_Tornado_Big_Looped", storm);
		Box(tornado, new Vector3(0, 10, 0), new Vector3(8, 20, 8));

		gameOverCollision = Root("GameOverCollision");
		Box(gameOverCollision, Vector3.zero, Vector3.one);

		player = Root("Player");
		obstacles = Root("Obstacles");
		gameMap = Root("GameMap");
		vehicleLineup = Root("VehicleLineup");

		gameAudioSource = Root("GameAudioSource");
		gameAudioSource.AddComponent<AudioSource>();

		// These two are made with active false, so they are never registered in roots and remain
		// inactive after Make; GameLogic only receives references to them.
		balloonParticle = Root("BalloonParticle", false);
		balloonParticle.AddComponent<ParticleEmitter>();
		flyOver = Root("FlyOver", false);

		GameObject languages = Root("SmartLanguages");
		smartLanguages = languages.AddComponent<SmartLanguages>();

		localizedLabel = Root("LocalizedLabel");
		localizedLabel.AddComponent<Text>();
		localizedText = localizedLabel.AddComponent<LocalizedText>();
		localizedText.localizedKey = "ZiggyRoad.TapHere";

		GameObject logic = Root("GameLogic");
		gameModels = logic.AddComponent<GameModels>();
		gameLogic = logic.AddComponent<GameLogic>();

		music = Root("Music");
		musicScript = music.AddComponent<MusicScript>();
		musicScript.gameMusicObj = music;
		// Each track is an inactive child with its own AudioSource, so activating the Music root
		// does not switch the tracks on.
		musicScript.musicMenu = Track("MusicMenu", music);
		musicScript.musicGame1 = Track("MusicGame1", music);
		musicScript.musicGame2 = Track("MusicGame2", music);
		musicScript.musicGame3 = Track("MusicGame3", music);

		sounds = Root("Sounds");
		sounds.AddComponent<AudioSource>();
		soundScript = sounds.AddComponent<SoundScript>();
		soundScript.gameSoundsObj = sounds;
		soundScript.audioButtonPositive = Track("Positive", sounds);
		soundScript.audioButtonNegative = Track("Negative", sounds);
		soundScript.audioButtonBack = Track("Back", sounds);
		soundScript.audioLevelSelect = Track("LevelSelect", sounds);
		soundScript.audioCrash = Track("Crash", sounds);
		soundScript.audioAmbientCity = Track("AmbientCity", sounds);
		soundScript.audioRoadworks = Track("Roadworks", sounds);
		soundScript.audioAmbientPeople = Track("AmbientPeople", sounds);
		soundScript.audioNextStage = Track("NextStage", sounds);

		GameObject login = Root("Login");
		loginScript = login.AddComponent<LoginScript>();
		facebookScript = login.AddComponent<FacebookScript>();
		kiiCloudScript = login.AddComponent<KiiCloudScript>();

		GameObject ads = Root("Ads");
		chartboostGameScript = ads.AddComponent<ChartboostGameScript>();
		ageGateScript = ads.AddComponent<AgeGateScript>();

		GameObject gift = Root("Gift");
		giftScript = gift.AddComponent<GiftScript>();
		// Slot is an inactive root, so SlotMachine, though active itself, stays inactive in the
		// hierarchy until Slot is switched on.
		slot = Root("Slot", false);
		slotMachine = Child("SlotMachine", slot);
		sWP_SlotMachine = slotMachine.AddComponent<SWP_SlotMachine>();
		// A fixed reel table of three reels with five entries each.
		sWP_SlotMachine.reels = new int[][] {
			new int[] { 0, 5, 0, 5, 9 },
			new int[] { 5, 0, 9, 0, 5 },
			new int[] { 9, 5, 0, 5, 0 }
		};

		inAppScript = Root("InApp").AddComponent<InAppScript>();
		gameCenterScript = Root("GameCenter").AddComponent<GameCenterScript>();
		socialScript = Root("Social").AddComponent<SocialScript>();
		uniRate = Root("UniRate").AddComponent<UniRate>();
		cFX_SpawnSystem = Root("SpawnSystem").AddComponent<CFX_SpawnSystem>();

		// These links are set only after every component exists, because several pairs point at
		// each other, such as LoginScript and FacebookScript, or ChartboostGameScript and
		// AgeGateScript.
		smartLanguages.gameLogicScript = gameLogic;

		gameLogic.ageGateScript = ageGateScript;
		gameLogic.balloonParticle = balloonParticle;
		gameLogic.gameAudioSource = gameAudioSource;
		gameLogic.flyOver = flyOver;
		gameLogic.giftScript = giftScript;
		gameLogic.gameMap = gameMap;
		gameLogic.player = player;
		gameLogic.obstacles = obstacles;
		gameLogic.gameModels = gameModels;
		gameLogic.smartLanguages = smartLanguages;
		gameLogic.gameOverCollision = gameOverCollision;
		gameLogic.cameraMain = cameraMain;
		gameLogic.mainLight = mainLight;
		gameLogic.vehicleLineup = vehicleLineup;
		gameLogic.particleBonus = Prefab("particleBonus");
		gameLogic.particleGameOver = Prefab("particleGameOver");
		gameLogic.particleZombie = Prefab("particleZombie");
		gameLogic.particleCartoonHit = Prefab("particleCartoonHit");
		gameLogic.particleVirus = Prefab("particleVirus");
		gameLogic.particleFlash = Prefab("particleFlash");
		gameLogic.chartboostGameScript = chartboostGameScript;
		gameLogic.gameCenterScript = gameCenterScript;
		gameLogic.uniRateScript = uniRate;
		gameLogic.socialScript = socialScript;
		gameLogic.inAppScript = inAppScript;
		gameLogic.gameMusicScript = musicScript;
		gameLogic.gameSoundScript = soundScript;
		gameLogic.kiiCloudScript = kiiCloudScript;
		gameLogic.carHeadlights = carHeadlights;
		gameLogic.facebookScript = facebookScript;
		gameLogic.loginScript = loginScript;
		gameLogic.cFX_SpawnSystem = cFX_SpawnSystem;
		gameLogic.storm = storm;

		musicScript.gameLogicObj = gameLogic;
		soundScript.gameLogicObj = gameLogic;

		loginScript.facebookScript = facebookScript;
		loginScript.chartboostGameScript = chartboostGameScript;
		loginScript.inAppScript = inAppScript;
		loginScript.gameLogic = gameLogic;
		facebookScript.loginScript = loginScript;
		kiiCloudScript.loginScript = loginScript;
		kiiCloudScript.gameLogicScript = gameLogic;
		kiiCloudScript.facebookScript = facebookScript;

		chartboostGameScript.gameLogic = gameLogic;
		chartboostGameScript.ageGateScript = ageGateScript;
		ageGateScript.gameLogic = gameLogic;
		ageGateScript.chartboostGameScript = chartboostGameScript;

		giftScript.slot = slot;
		giftScript.slotMachine = slotMachine;
		giftScript.sWP_SlotMachine = sWP_SlotMachine;
		giftScript.gameLogic = gameLogic;

		inAppScript.gameLogicObj = logic;
		inAppScript.gameLogicScriptObj = gameLogic;
		gameCenterScript.loginScript = loginScript;

		// Every public GameObject field of GameModels is overwritten with Prefab(field name),
		// whatever it held before. For example, a field named vehicle_bus would get a 4×2.5×5 box.
		foreach (FieldInfo field in typeof(GameModels).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.FieldType == typeof(GameObject))
			{
				field.SetValue(gameModels, Prefab(field.Name));
			}
		}
		// Fields holding a GameObject or null give null from the MonoBehaviour cast and are
		// skipped. Only Texture2D and AudioClip fields that are still null are filled, so values
		// set above are kept.
		foreach (FieldInfo member in typeof(Scene).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			MonoBehaviour script = member.GetValue(this) as MonoBehaviour;
			if (script == null)
			{
				continue;
			}
			foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if ((field.FieldType == typeof(Texture2D) || field.FieldType == typeof(AudioClip)) && field.GetValue(script) == null)
				{
					field.SetValue(script, Asset(field.Name, field.FieldType));
				}
			}
		}

		foreach (GameObject root in roots)
		{
			root.SetActive(true);
		}
	}

	/// <summary>
	/// Always starts inactive. Only roots asked to be active are registered, and Make switches them
	/// all on together at its end.
	/// </summary>
	private GameObject Root(string name, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		if (active)
		{
			roots.Add(go);
		}
		return go;
	}

	/// <summary>
	/// An active child still counts as inactive in the hierarchy while its parent is off.
	/// </summary>
	private static GameObject Child(string name, GameObject parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	private static GameObject Track(string name, GameObject parent)
	{
		GameObject go = Child(name, parent, false);
		go.AddComponent<AudioSource>();
		return go;
	}

	private static void Box(GameObject go, Vector3 center, Vector3 size)
	{
		Renderer renderer = go.AddComponent<Renderer>();
		renderer.center = center;
		renderer.size = size;
	}

	/// <summary>
	/// A Texture2D request gets a 4×4 texture. Any other type gets an AudioClip of 44100 samples on
	/// one channel at 44100 Hz, that is, one second. The asset is cached by name, so two components
	/// whose fields share a name share one asset.
	/// </summary>
	private UnityEngine.Object Asset(string name, Type type)
	{
		UnityEngine.Object asset;
		if (!placeholders.TryGetValue(name, out asset))
		{
			asset = type == typeof(Texture2D) ? new Texture2D(4, 4) : AudioClip.Create(name, 44100, 1, 44100, false, false);
			asset.name = name;
			placeholders[name] = asset;
		}
		return asset;
	}

	/// <summary>
	/// A name seen before returns the cached object. Otherwise it builds an active child of Assets
	/// and shapes it by name; the first matching test wins, so "particleBonus" gets only a
	/// ParticleEmitter and no box. Boxes mostly sit on y 0: a vehicle_ box centred at 1.25 with
	/// height 2.5 spans 0 to 2.5.
	/// </summary>
	private GameObject Prefab(string name)
	{
		UnityEngine.Object found;
		if (placeholders.TryGetValue(name, out found))
		{
			return (GameObject) found;
		}
		GameObject go = Child(name, assets);
		placeholders[name] = go;
		if (name.StartsWith("vehicle_"))
		{
			Box(go, new Vector3(0, 1.25f, 0), new Vector3(4f, 2.5f, 5f));
		}
		else if (name.StartsWith("obstacle_"))
		{
			Box(go, new Vector3(0, 1.25f, 0), new Vector3(4f, 2.5f, 3f));
		}
		else if (name.StartsWith("people_") || name.StartsWith("zombie_"))
		{
			Box(go, new Vector3(0, 1f, 0), new Vector3(1.2f, 2f, 1.2f));
			go.AddComponent<Animator>();
		}
		else if (name.StartsWith("scenery_"))
		{
			Box(go, new Vector3(0, 3f, 0), new Vector3(6f, 6f, 6f));
		}
		else if (name.StartsWith("prop_Model_bonus"))
		{
			// Centred at y -2 with height 8, this box spans y -6 to 2, so most of it lies below y
			// 0.
			Box(go, new Vector3(0, -2f, 0), new Vector3(2f, 8f, 2f));
			go.AddComponent<CollisionScript>();
		}
		else if (name == "prop_Model_lamp")
		{
			Box(go, new Vector3(0, 3f, 0), new Vector3(0.5f, 6f, 0.5f));
		}
		else if (name == "dust")
		{
			// The object is renamed but stays cached under "dust", so later Prefab("dust") calls
			// still find it.
			go.name = "Dust Storm";
			Box(go, new Vector3(0, 0, 0), new Vector3(10f, 10f, 10f));
			go.AddComponent<ParticleEmitter>();
		}
		else if (name.StartsWith("particle"))
		{
			go.AddComponent<ParticleEmitter>();
		}
		else
		{
			// Any other name gets a 5×5 slab 0.2 thick whose top lies at y 0.
			Box(go, new Vector3(0, -0.1f, 0), new Vector3(5f, 0.2f, 5f));
			if (name.EndsWith("Text"))
			{
				Child("Game3DText", go).AddComponent<TextMesh>();
			}
		}
		return go;
	}

	/// <summary>
	/// Writes one line per Host control: the kind, then x, y, width and height rounded to whole
	/// numbers, then any text. For example, a rect of 10.5, 20.4, 100, 30 gives "11 20 100 30".
	/// Each root with a Text component that is active in the hierarchy then adds "text " and its
	/// string.
	/// </summary>
	public List<string> ScreenLines()
	{
		List<string> lines = new List<string>();
		foreach (GuiControl control in Host.Controls)
		{
			Rect r = control.Rect;
			string line = control.Kind + " " + Round(r.x) + " " + Round(r.y) + " " + Round(r.width) + " " + Round(r.height);
			// CRLF is folded to LF first, so a Windows line break shows as one literal \n, not
			// two.
			string text = control.Text.Replace("\r\n", "\n").Replace("\n", "\\n");
			lines.Add(text.Length == 0 ? line : line + " " + text);
		}
		foreach (GameObject root in roots)
		{
			Text label = root.GetComponent<Text>();
			if (label != null && root.activeInHierarchy)
			{
				lines.Add("text " + label.text);
			}
		}
		return lines;
	}

	/// <summary>
	/// Lists only direct children of Player and Obstacles, each with its name and world position;
	/// deeper descendants are not listed.
	/// </summary>
	public List<string> WorldLines()
	{
		List<string> lines = new List<string>();
		foreach (GameObject root in new GameObject[] { player, obstacles })
		{
			foreach (Transform child in root.transform)
			{
				Vector3 p = child.position;
				lines.Add(child.name + " " + Tenths(p.x) + " " + Tenths(p.y) + " " + Tenths(p.z));
			}
		}
		return lines;
	}

	/// <summary>
	/// Rounds half away from zero, so 2.25 gives "2.3". A value such as -0.04 rounds to negative
	/// zero, which would print "-0.0"; the comparison with 0 swaps it for plain 0, giving "0.0".
	/// </summary>
	private static string Tenths(float value)
	{
		double tenths = Math.Round(value, 1, MidpointRounding.AwayFromZero);
		return (tenths == 0 ? 0 : tenths).ToString("0.0", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Rounds half away from zero, so 2.5 gives 3 and -2.5 gives -3, where banker's rounding would
	/// give 2 and -2.
	/// </summary>
	private static string Round(float value)
	{
		return ((int) Math.Round(value, MidpointRounding.AwayFromZero)).ToString(CultureInfo.InvariantCulture);
	}
}
