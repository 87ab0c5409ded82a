/*
 * Holds the shared state of the game controller and sets it up when the object loads. The fields
 * are scene references, constants for the track and lanes, colours, textures and many on-screen
 * rectangles. Awake turns off the camera's grayscale and overlay effects and builds five matching
 * camera positions and rotations. It puts the camera at the first one, loads each saved setting
 * from CryptoPlayerPrefs and stores a default for any that is missing. It then sets the frame rate
 * and screen sleep, and resets the mode, message, login and swipe state before other code runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


using SmartLocalization;


using ZKWCryptoPlayerPrefs;

public partial class GameLogic : MonoBehaviour
{
	public AgeGateScript ageGateScript;

	public Vector3 cameraVelocity = Vector3.zero;
	public Vector3 cameraRotVelocity = Vector3.zero;

	/// <summary>
	/// one_click, timer_running and timer_for_double_click are private and are not set in Awake, so
	/// they start at false, false and 0.
	/// </summary>
	private bool one_click;
	private bool timer_running;
	private float timer_for_double_click;
	private int balloonTotal;
	private int balloonStart;
	public GameObject balloonParticle;

	public GameObject gameAudioSource;
	public GameObject flyOver;

	public float testScale;
	public bool testOn;

	private static readonly float SPEEDx = 60;

	/// <summary>
	/// The map grid is 9 wide and 22 deep, and the depth also feeds startZPos on the next line.
	/// </summary>
	private static readonly int MAX_WIDTH_X_MAP = 9;
	private static readonly int MAX_DEPTH_Y_MAP = 22;
	/// <summary>
	/// Static initializers run before instance ones, so MAX_DEPTH_Y_MAP is already 22 here and
	/// startZPos starts at -(5.0 * 22) = -110.
	/// </summary>
	private float startZPos = -(5.0f * MAX_DEPTH_Y_MAP);

	/// <summary>
	/// RIGHT_POS_X is negative and LEFT_POS_X is positive, so the right-hand position lies on the
	/// negative side of the x axis.
	/// </summary>
	private static readonly float RIGHT_POS_X = -4.8f;
	/// <summary>
	/// LEFT_POS_X and DEPTH_POS are public readonly, so other classes can read them, but they can
	/// only be assigned in an initializer or a constructor.
	/// </summary>
	public readonly float LEFT_POS_X = 3.4f;

	public readonly float DEPTH_POS = -11.2f;

	private static readonly float SCENERY_X = 17.0f;

	private static readonly int JUNCTION_LEFT = 4;
	private static readonly int JUNCTION_RIGHT = 14;
	private static readonly int JUNCTION_BOTH = 10;


	private static readonly int BONUS_PLAYS1 = 200;
	private static readonly int BONUS_PLAYS2 = 600;
	private static readonly int BONUS_PLAYS3 = 1000;

	private static readonly float FLOOR_TILE_DEPTH = -4.97f;
	private static readonly int LATER_STAGE_SPLIT = 15;

	/// <summary>
	/// Awake does not allocate mapData, and Unity does not serialize two-dimensional arrays, so it
	/// stays null until code builds the grid.
	/// </summary>
	public MapClass[,] mapData;
	private int skipOut = 0;

	private bool hasCont;

	public int testStars;

	public bool messOff;
	private int messIndex;
	public int messOn;

	public GiftScript giftScript;
	public GIFT giftStatus;
	public int giftUpdateMinutes;

	public float PLAYER_ROTX;
	public float PLAYER_ROTY;

	public CAMERA cameraBWStatus;
    public CAMERA cameraOverlayStatus;

    private bool doOverlayOff;
    private bool doOverlayOn;
    private bool doBWOff;
    private bool doBWOn;

	public Vector3 cameraStartPosV;
	public Vector3 cameraStartRotV;

	private Vector3 cameraEndPosV;
	private Vector3 cameraEndRotV;

 	private Vector3[] cameraPosV;
    private Vector3[] cameraRotV;

	private int cameraViewCount;

	private GrayscaleEffect bwToColourScript;

	private ScreenOverlay screenOverlayScript;

	public int testScenery;

	/// <summary>
	/// Unity Color channels are floats from 0 to 1, so 0 to 255 values are divided by 255. For
	/// example, bcol is (12, 173, 242) on the byte scale, which is about (0.047, 0.678, 0.949).
	/// </summary>
	private Color bcol = new Color(12.0f/255.0f, (173.0f/255.0f), (242.0f/255.0f));
	private Color bcold= new Color((107.0f/255.0f), (153.0f/255.0f), (174.0f/255.0f));

	#region Good
	private Color bcol2= new Color(1,1,1);
	#endregion

	/// <summary>
	/// rcol is public and serialized, so a value saved on the scene object replaces this
	/// initializer when the scene loads.
	/// </summary>
	public Color rcol = new Color((240.0f/255.0f), (89.0f/255.0f), (60.0f/255.0f));
	private Color rcoll= new Color(91.0f/255.0f, 165.0f/255.0f, 159.0f/255.0f);

	private Color wcoll= new Color(1,1,1);
	private Color colWhite = new Color(1, 1, 1);
	/// <summary>
	/// colWhiteGreen holds pure green, (0, 1, 0).
	/// </summary>
	private Color colWhiteGreen = new Color(0.0f, 1.0f, 0.0f);
	/// <summary>
	/// colYellow is (255, 213, 15) on the byte scale, so its red channel is exactly 1.
	/// </summary>
	private Color colYellow = new Color(255.0f/255.0f, 213.0f/255.0f, 15.0f/255.0f);
	private Color colBlack = new Color(0.0f, 0.0f, 0.0f);

	private static readonly float MID_POS_X;

	public GUISkin skin;

	public GAMEMODE gameStatus;
    public GAMETYPE gameType;

	public Model3DClass[] model3D;

	public GameObject gameMap;

	public GameObject player;
	public GameObject obstacles;

	public float offset;

	public GameModels gameModels;

	public SmartLanguages smartLanguages;

	public Model3DClass player_modelObj;
	public Vector3 targetPlayerPos;
	private Vector3 targetPlayerRot;
	public float playerSpeed;
	private float playerSpeedPos;
	private float oldMaxSpeed;

	public bool doTouch;
	public int purchaseTap;

	public GameObject gameOverCollision;
	GameObject lastCollision;

  	public GameObject cameraMain;
  	public GameObject mainLight;

	private float obsticleInterval;
	private float obsticleFrame;

	public List<GameObject> obstacleList;
	public List<GameObject> bonusList;
	private int bonusInterval;

	public List<GameObject> pavementList;
	public List<GameObject> sceneryList;
    public List<GameObject> propsList;

	private int askedFacebook;

    private int timesPlayed;

    private int bestScore;
	public int score;
	public int bonusScore;
    public int missedBonus;


	private int stage;
	public int lives;
	public int tyres;

	private float hudAnimPos;
	public float messAnimPos;

	public static readonly float SELECT_GAP = 20.0f;

	public GUIStyle styleButton;
	public GUIStyle styleButtonEarn;
	public GUIStyle styleButtonClaim;

	/// <summary>
	/// From here on, most screen rectangles are declared in pairs: one name ends in S and the other
	/// is the same name without it.
	/// </summary>
	public Rect rectWelcBoxS;
	public Rect rectWelcBox;

	public Rect rectWelcBox2S;
	public Rect rectWelcBox2;

	public Rect rectWelcWelcS;
	public Rect rectWelcWelc;

	public Rect rectWelcNameS;
	public Rect rectWelcName;

	public Rect rectWelcEditS;
	public Rect rectWelcEdit;

	public Rect rectWelcCustomS;
	public Rect rectWelcCustom;

	public Rect rectWelcServerS;
	public Rect rectWelcServer;

	public Rect rectWelcGiftS;
	public Rect rectWelcGift;

	public Rect rectWelcClaimS;
	public Rect rectWelcClaim;

	public Rect rectWelcContS;
	public Rect rectWelcCont;

	public Rect rectMessBoxOKS;
	public Rect rectMessBoxOK;

	public Rect rectMessTitleS;
	public Rect rectMessTitle;
	public Rect rectMessTextS;
	public Rect rectMessText;

    public Rect rectMessButtonS;
	public Rect rectMessButton;

    public Rect rectMessCancelS;
	public Rect rectMessCancel;

	public Rect rectMessPurchaseS;
	public Rect rectMessPurchase;

	public Rect rectMessPurchasePopupS;
	public Rect rectMessPurchasePopup;

	public Rect rectCoinsS;
	public Rect rectCoins;

	public Rect rectCoinsLabelS;
	public Rect rectCoinsLabel;

	public Rect rectLogoS;
	public Rect rectLogo;

	public Rect rectMenuBoxS;
	public Rect rectMenuBox;

	public Rect rectMenuBox2S;
	public Rect rectMenuBox2;

	public Rect rectMenuBox3S;
	public Rect rectMenuBox3;

	public Rect rectTap2PlayS;
	public Rect rectTap2Play;

	public Rect rectBestScoreLabelS;
	public Rect rectBestScoreLabel;

	public Rect rectBestScoreS;
	public Rect rectBestScore;

	public Rect rectTimesPlayedLabelS;
	public Rect rectTimesPlayedLabel;

	public Rect rectTimesPlayedS;
	public Rect rectTimesPlayed;

	public Texture2D imageBalloon;

	public Texture2D imageCoins;

	public Texture2D imageLogo;
	public Texture2D imageSound;
	public Texture2D imageNoSound;
	public Texture2D imageMusic;
	public Texture2D imageNoMusic;
	public Texture2D imageAbout;

	public Texture2D imageNoAds;
	public Texture2D imageNoNoAds;

	public Texture2D imageEarn;
	public Texture2D imagePurchase;

	public Texture2D imageGameCenter;
	public Texture2D imageGameAchievements;

    public Texture2D imageIconPlay;

    public Texture2D imageMessageBoxGreen;
    public Texture2D imageMessageBox;
    public Texture2D imageMessageBoxO;
    public Texture2D imageMessageBoxOrange;
    public Texture2D imageMessageBoxBlue;
    public Texture2D imageMessageBoxPurple;
    public Texture2D imageMessageBoxRed;

	public Texture2D imageFacebook;

	public Texture2D imageSB;

	public Texture2D imageGameOver;
	public Texture2D imageGoldStar;
	public Texture2D imagePadlock;
    public Texture2D imageMessagePurchase;

	public Texture2D imageLeftArrow;
	public Texture2D imageRightArrow;
	public Texture2D imageHome;

    public Texture2D imageTap2Play;

    public Texture2D imageHeart;
    public Texture2D imageTyre;
    public Texture2D imageRestore;

	public Rect rectSoundS;
	public Rect rectSound;

	public Rect rectMusicS;
	public Rect rectMusic;

	public Rect rectAboutS;
	public Rect rectAbout;

	public Rect rectNoAdsS;
	public Rect rectNoAds;

	public Rect rectEarnS;
	public Rect rectEarn;

	public Rect rectPurchaseS;
	public Rect rectPurchase;

	public Rect rectGameCenterS;
	public Rect rectGameCenter;

	public Rect rectGameAchievementsS;
	public Rect rectGameAchievements;

	public Rect rectGameScoreS;
	public Rect rectGameScore;
	public Rect rectGameBonusS;
	public Rect rectGameBonus;
	public Rect rectGameHeartS;
	public Rect rectGameHeart;
	public Rect rectGameTyreS;
	public Rect rectGameTyre;

	public Rect rectNormGame1S;
	public Rect rectNormGame1;
	public Rect rectNormGame2S;
	public Rect rectNormGame2;

	public Rect rectBonusGame1S;
	public Rect rectBonusGame1;
	public Rect rectBonusGame2S;
	public Rect rectBonusGame2;
	public Rect rectBonusGame3S;
	public Rect rectBonusGame3;

	public Rect rectNormGameText1S;
	public Rect rectNormGameText1;
	public Rect rectNormGameText2S;
	public Rect rectNormGameText2;

	public Rect rectBonusGameText1S;
	public Rect rectBonusGameText1;
	public Rect rectBonusGameText2S;
	public Rect rectBonusGameText2;
	public Rect rectBonusGameText3S;
	public Rect rectBonusGameText3;

	public Rect rectGameOverS;
	public Rect rectGameOver;

	public Rect rectGameOverBoxS;
	public Rect rectGameOverBox;

	public Rect rectGameOverScoreBoxS;
	public Rect rectGameOverScoreBox;
	public Rect rectGameOverScoreLabelS;
	public Rect rectGameOverScoreLabel;
	public Rect rectGameOverScoreS;
	public Rect rectGameOverScore;

	public Rect rectGameOverBestScoreBoxS;
	public Rect rectGameOverBestScoreBox;
	public Rect rectGameOverBestScoreLabelS;
	public Rect rectGameOverBestScoreLabel;
	public Rect rectGameOverBestScoreS;
	public Rect rectGameOverBestScore;

	public Rect rectGameOverGoldStarS;
	public Rect rectGameOverGoldStar;

	public Rect rectGameOverRetryBoxS;
	public Rect rectGameOverRetryBox;
	public Rect rectGameOverRetryS;
	public Rect rectGameOverRetry;

	public Rect rectGameOverShareBoxS;
	public Rect rectGameOverShareBox;
	public Rect rectGameOverShareS;
	public Rect rectGameOverShare;

	public Rect rectGameOverMenuBoxS;
	public Rect rectGameOverMenuBox;
	public Rect rectGameOverMenuS;
	public Rect rectGameOverMenu;

	public Rect rectPurchasePopupExitS;
	public Rect rectPurchasePopupExit;

	public Rect rectPurchasePopupBoxS;
	public Rect rectPurchasePopupBox;

	public Rect rectPurchasePopupRestoreS;
	public Rect rectPurchasePopupRestore;

	public Rect rectPurchasePopupBuy1S;
	public Rect rectPurchasePopupBuy1;
	public Rect rectPurchasePopupBuy2S;
	public Rect rectPurchasePopupBuy2;
	public Rect rectPurchasePopupBuy3S;
	public Rect rectPurchasePopupBuy3;
	public Rect rectPurchasePopupBuy4S;
	public Rect rectPurchasePopupBuy4;
	public Rect rectPurchasePopupBuy5S;
	public Rect rectPurchasePopupBuy5;

	public Rect rectEarnBoxS;
	public Rect rectEarnBox;
	public Rect rectEarnTitleS;
	public Rect rectEarnTitle;
	public Rect rectEarnCoinsS;
	public Rect rectEarnCoins;
	public Rect rectEarnCoinsLabelS;
	public Rect rectEarnCoinsLabel;
	public Rect rectEarnCoins1S;
	public Rect rectEarnCoins1;
	public Rect rectEarnCoins2S;
	public Rect rectEarnCoins2;
	public Rect rectEarnCoins3S;
	public Rect rectEarnCoins3;
	public Rect rectEarnCoins4S;
	public Rect rectEarnCoins4;
	public Rect rectEarnCoins5S;
	public Rect rectEarnCoins5;
	public Rect rectEarnCoins6S;
	public Rect rectEarnCoins6;
	public Rect rectEarnCoins7S;
	public Rect rectEarnCoins7;
	public Rect rectEarnCoins8S;
	public Rect rectEarnCoins8;
	public Rect rectEarnCoins9S;
	public Rect rectEarnCoins9;
	public Rect rectEarnPlaysS;
	public Rect rectEarnPlays;
	public Rect rectEarnPlaysBS;
	public Rect rectEarnPlaysB;
	public Rect rectEarnVideoS;
	public Rect rectEarnVideo;
	public Rect rectEarnVideoBS;
	public Rect rectEarnVideoB;
	public Rect rectEarnReferS;
	public Rect rectEarnRefer;
	public Rect rectEarnReferBS;
	public Rect rectEarnReferB;
	public Rect rectEarnShareS;
	public Rect rectEarnShare;
	public Rect rectEarnShareBS;
	public Rect rectEarnShareB;
	public Rect rectEarnRateS;
	public Rect rectEarnRate;
	public Rect rectEarnRateBS;
	public Rect rectEarnRateB;
	public Rect rectEarnBuy100S;
	public Rect rectEarnBuy100;
	public Rect rectEarnBuy100BS;
	public Rect rectEarnBuy100B;
	public Rect rectEarnBuy200S;
	public Rect rectEarnBuy200;
	public Rect rectEarnBuy200BS;
	public Rect rectEarnBuy200B;
	public Rect rectEarnBuy500S;
	public Rect rectEarnBuy500;
	public Rect rectEarnBuy500BS;
	public Rect rectEarnBuy500B;
	public Rect rectEarnBuy1500S;
	public Rect rectEarnBuy1500;
	public Rect rectEarnBuyS1500S;
	public Rect rectEarnBuyS1500;
	public Rect rectEarnBuy1500BS;
	public Rect rectEarnBuy1500B;
	public Rect rectEarnMenuBS;
	public Rect rectEarnMenuB;

	public Rect rectAboutBoxS;
	public Rect rectAboutBox;
	public Rect rectAboutLabelS;
	public Rect rectAboutLabel;

	public Rect rectPurchaseTitleBoxS;
	public Rect rectPurchaseTitleBox;
	public Rect rectPurchasePadlockS;
	public Rect rectPurchasePadlock;
	public Rect rectPurchaseLeftArrowS;
	public Rect rectPurchaseLeftArrow;
	public Rect rectPurchaseRightArrowS;
	public Rect rectPurchaseRightArrow;
	public Rect rectPurchaseExitS;
	public Rect rectPurchaseExit;
	public Rect rectPurchaseRestoreS;
	public Rect rectPurchaseRestore;
	public Rect rectPurchaseCoinsS;
	public Rect rectPurchaseCoins;
	public Rect rectPurchaseCoinsCostS;
	public Rect rectPurchaseCoinsCost;
	public Rect rectPurchaseHeartsS;
	public Rect rectPurchaseHearts;
	public Rect rectPurchaseSpeedS;
	public Rect rectPurchaseSpeed;
	public Rect rectPurchaseBoxS;
	public Rect rectPurchaseBox;
	public Rect rectPurchaseBox2S;
	public Rect rectPurchaseBox2;

	public Rect rectFriendImageS;
	public Rect rectFriendImage;
	public Rect rectFriendNameS;
	public Rect rectFriendName;
	public Rect rectFriendReferBS;
	public Rect rectFriendReferB;

	public Rect rectVehicleSelectS;
	public Rect rectVehicleSelect;
	public Rect rectVehicleSelectBuyS;
	public Rect rectVehicleSelectBuy;

	/// <summary>
	/// selectedVehicle is loaded in Awake and is 0 on a first run, the same as the first entry of
	/// the stored purchase list.
	/// </summary>
	public int selectedVehicle;
	public int oldSelectedVehicle;

	public GameObject vehicleLineup;
	public List<GameObject> selectList;

	/// <summary>
	/// purchasedVehicles is kept as a string, not a number, and Awake stores "0" in it when nothing
	/// was saved.
	/// </summary>
	public string purchasedVehicles;
	public int purchasedVehiclesAll;

	
	public bool waitUp;
	
	public int junction;
	private int junctionCount;
	private int junctionLR;
	private int junctionDoTurn;

	private int lampCount;

	private int propsCount;
	private int peopleCount;

	public GameObject particleBonus;
	public GameObject particleGameOver;
	public GameObject particleZombie;
	public GameObject particleCartoonHit;
	public GameObject particleVirus;
	public GameObject particleFlash;

	/// <summary>
	/// soundIsOn, musicIsOn and adsIsOn are int flags, not bools, because they are saved with
	/// SetInt. Each is 1 on a first run, while the three bonus flags are 0.
	/// </summary>
	public int soundIsOn;
	public int musicIsOn;
	public int adsIsOn;

	private int bonus1IsOn;
	private int bonus2IsOn;
	private int bonus3IsOn;

	/// <summary>
	/// coins and coinsEarned are both saved, and each starts at 0 when no value was stored.
	/// </summary>
	public int coins;
	private int coinsEarned;

	private static readonly int BONUS_GAME_COINS = 200;
	private static readonly int PURCHASE_VEHICLE_COINS = 300;
	
	private static readonly int TEST_VEHICLE_COINS = 2;
	private static readonly int TEST_BONUS_COINS = 6;

	public ChartboostGameScript chartboostGameScript;
	public GameCenterScript gameCenterScript;
	public UniRate uniRateScript;

	public SocialScript socialScript;
	public InAppScript inAppScript;

	public MusicScript gameMusicScript;
	public SoundScript gameSoundScript;

	public bool hasBeenNoTouch;

	public Texture userTexture;

	public Vector3 vehicleLineupPos;

	public KiiCloudScript kiiCloudScript;

	public Texture2D shareTexture;
	public Texture2D shareTextureAdvert;

	public GameObject carHeadlights;

	public FacebookScript facebookScript;

	public Rect scrollPos;
	public Rect scrollView;

	private int randSignProp;

    public LoginScript loginScript;

    private string userName;
	private string firstPlay;
    
    private int takingScreenShot;

    public int messAnimType;

	public Vector2 scrollPosition = Vector2.zero;

	private int showStage;
	private int stageScene;

	private GameObject gameOverParticleObj;

	private int isRoadWorks;
	private GameObject roadWorksObj;

  	public CFX_SpawnSystem cFX_SpawnSystem;
  
	public bool isKillerZombie;
	public int  countParticleZombie;
	public bool zombieKilledPlayer;
	public bool playerKilledZombie;

	private int zombieCounter;

	private int smokeCount;

	private int crashCount;

	private float fingerStartTime;
	private Vector2 fingerStartPos;
	private bool isSwipe;
	private float minSwipeDist;
	private float maxSwipeTime;

	public bool isTestDrive;

	private bool showGameSelect;

	public GameObject storm;
	public Vector3 stormPos;

	private bool firstUpdate;
	private int exitWait;

	/// <summary>
	/// Unity calls Awake once when the object loads, before any Start, so the references and values
	/// set here are ready before any Start method runs.
	/// </summary>
	void Awake ()
	{
		// GetComponent returns null if cameraMain has no GrayscaleEffect, and the next line would
		// then throw. Both effects start off, so the first frames render in colour with no
		// overlay.
		bwToColourScript = cameraMain.GetComponent<GrayscaleEffect>();
		bwToColourScript.enabled = false;

		screenOverlayScript = cameraMain.GetComponent<ScreenOverlay>();
		screenOverlayScript.enabled = false;

		// The five positions form two pairs and a centre view. Index 0 and 1 share x = -5.6 at
		// heights 20.5 and 28.5, index 2 and 3 share x = 2.33 at heights 28.5 and 20.5, and index
		// 4 sits at x = 0, height 18.7.
		cameraPosV = new Vector3[] {
			                            new Vector3(-5.6f, 20.50f, -2.9f), 
										new Vector3(-5.6f, 28.50f, -2.9f),

										new Vector3(2.33f, 28.50f, -2.9f),
										new Vector3(2.33f, 20.50f, -2.9f),
			                            
			                            new Vector3(0.0f, 18.7f, 0.0f)

																					  }; 
 		// cameraRotV lines up with cameraPosV index by index. The first pair turns to yaw 164, the
 		// second to yaw 187, and the centre view uses pitch 45, yaw 180 and a 1 degree roll.
 		cameraRotV = new Vector3[] {
											new Vector3(48.0f, 164.0f, 0.0f),
											new Vector3(48.0f, 164.0f, 0.0f),

											new Vector3(48.0f, 187.0f, 0.0f),
											new Vector3(48.0f, 187.0f, 0.0f),

											new Vector3(45.0f, 180.0f, 1.0f)

  																					  }; 

		// cameraStartPosV and cameraStartRotV are public, but they are overwritten here, so
		// inspector values for them do not survive Awake. The end view is index 1, which differs
		// from the start only in height, from 20.5 to 28.5.
		cameraStartPosV = cameraPosV[0];
		cameraStartRotV = cameraRotV[0];

		cameraEndPosV = cameraPosV[1];
		cameraEndRotV = cameraRotV[1];

		cameraViewCount = 20;

		// The position is set relative to the camera's parent, while the rotation is set in world
		// space.
		cameraMain.transform.localPosition = cameraStartPosV;
		cameraMain.transform.eulerAngles = cameraStartRotV;

		// giftUpdateMinutes is public, but this line replaces any inspector value with 120.
		giftUpdateMinutes = 120;
	
		// The salt is set before the first Get or Set call so that every read and write in this
		// method uses the same salt.
		CryptoPlayerPrefs.setSalt(56755);

		// Each setting uses a marker default that a real value should not have. On a first run,
		// GetInt returns -2, soundIsOn becomes 1 and that 1 is saved. On later runs the saved
		// value is used as read, but a saved -2 would also be treated as missing.
		soundIsOn = CryptoPlayerPrefs.GetInt("soundIsOn", -2);
		if (soundIsOn == -2)
		{
			soundIsOn = 1;
			CryptoPlayerPrefs.SetInt("soundIsOn", soundIsOn);
		}
		
		musicIsOn = CryptoPlayerPrefs.GetInt("musicIsOn", -2);
		if (musicIsOn == -2)
		{
			musicIsOn = 1;
			CryptoPlayerPrefs.SetInt("musicIsOn", musicIsOn);
		}

		adsIsOn = CryptoPlayerPrefs.GetInt("adsIsOn", -2);
		if (adsIsOn == -2)
		{
			adsIsOn = 1;
			CryptoPlayerPrefs.SetInt("adsIsOn", adsIsOn);
		}

		coins = CryptoPlayerPrefs.GetInt("coins", -2);
		if (coins == -2)
		{
			coins = 0;
			CryptoPlayerPrefs.SetInt("coins", coins);
		}

		coinsEarned = CryptoPlayerPrefs.GetInt("coinsEarned", -2);
		if (coinsEarned == -2)
		{
			coinsEarned = 0;
			CryptoPlayerPrefs.SetInt("coinsEarned", coinsEarned);
		}

		// The bonus flags default to 0. After the branch, each flag is written back with the value
		// just read, whether it came from storage or from the default.
		bonus1IsOn = CryptoPlayerPrefs.GetInt("bonus1IsOn", -2);
		if (bonus1IsOn == -2)
		{
			bonus1IsOn = 0;
			CryptoPlayerPrefs.SetInt("bonus1IsOn", bonus1IsOn);
		}
		CryptoPlayerPrefs.SetInt("bonus1IsOn", bonus1IsOn);


		bonus2IsOn = CryptoPlayerPrefs.GetInt("bonus2IsOn", -2);
		if (bonus2IsOn == -2)
		{
			bonus2IsOn = 0;
			CryptoPlayerPrefs.SetInt("bonus2IsOn", bonus2IsOn);
		}
		CryptoPlayerPrefs.SetInt("bonus2IsOn", bonus2IsOn);
	

		bonus3IsOn = CryptoPlayerPrefs.GetInt("bonus3IsOn", -2);
		if (bonus3IsOn == -2)
		{
			bonus3IsOn = 0;
			CryptoPlayerPrefs.SetInt("bonus3IsOn", bonus3IsOn);
		}
		CryptoPlayerPrefs.SetInt("bonus3IsOn", bonus3IsOn);

        // timesPlayed is read here with -2 as its missing marker. It is read again below with -1,
        // by which time a first run has already saved 0.
        timesPlayed = CryptoPlayerPrefs.GetInt("timesPlayed", -2);
        if (timesPlayed == -2)
        {
            timesPlayed = 0;
            CryptoPlayerPrefs.SetInt("timesPlayed", timesPlayed);
        }


		purchasedVehicles = string.Empty;
		// An empty string from GetString is treated as no saved list, and "0" is saved in its
		// place.
		purchasedVehicles = CryptoPlayerPrefs.GetString("purchasedV");
		if (purchasedVehicles == string.Empty)
		{
			purchasedVehicles = "0";
			CryptoPlayerPrefs.SetString("purchasedV", purchasedVehicles);
		}
		
		// purchasedVehiclesAll follows the same pattern with -2 as its marker and 0 as its
		// default.
		purchasedVehiclesAll = CryptoPlayerPrefs.GetInt("purchasedVehiclesAll", -2);
		if (purchasedVehiclesAll == -2)
		{
			purchasedVehiclesAll = 0;
			CryptoPlayerPrefs.SetInt("purchasedVehiclesAll", purchasedVehiclesAll);
		}


		// selectedVehicle defaults to 0, so a first run selects the first vehicle.
		selectedVehicle = CryptoPlayerPrefs.GetInt("selectedVehicle", -2);
		if (selectedVehicle == -2)
		{
			selectedVehicle = 0;
			CryptoPlayerPrefs.SetInt("selectedVehicle", selectedVehicle);
		}

        // bestScore uses -1 as its missing marker, so any score of 0 or more is kept, and only a
        // missing or -1 value becomes 0.
        bestScore = CryptoPlayerPrefs.GetInt("bestScore", -1);
        if (bestScore == -1)
        {
            bestScore = 0;
            CryptoPlayerPrefs.SetInt("bestScore", bestScore);
        }

        timesPlayed = CryptoPlayerPrefs.GetInt("timesPlayed", -1);
        if (timesPlayed == -1)
        {
            timesPlayed = 0;
            CryptoPlayerPrefs.SetInt("timesPlayed", timesPlayed);
        }

        askedFacebook = CryptoPlayerPrefs.GetInt("askedFacebook", -1);
        if (askedFacebook == -1)
        {
            askedFacebook = 0;
            CryptoPlayerPrefs.SetInt("askedFacebook", askedFacebook);
        }
        // Whatever was stored, askedFacebook ends up as 1 and is saved that way.
        askedFacebook = 1;
        CryptoPlayerPrefs.SetInt("askedFacebook", askedFacebook);

        // firstPlay and userName are read as strings. When empty, an empty string is written back
        // so the key exists in storage.
        firstPlay = string.Empty;
        firstPlay = CryptoPlayerPrefs.GetString("firstPlay");
        if (firstPlay == string.Empty)
        {
            firstPlay = string.Empty;
            CryptoPlayerPrefs.SetString("firstPlay", firstPlay);
        }

        userName = string.Empty;
        userName = CryptoPlayerPrefs.GetString("userName");
        if (userName == string.Empty)
        {
            userName = string.Empty;
            CryptoPlayerPrefs.SetString("userName", userName);
        }


        // One Save call at the end writes all the defaults set above to storage together, rather
        // than saving after each key.
        CryptoPlayerPrefs.Save();

        // The game asks for 60 frames per second, and NeverSleep keeps the device screen from
        // dimming or locking while the game runs.
        Application.targetFrameRate = 60;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

    	randSignProp = 0;

        // Both camera effect states and gameStatus start at NONE and messOn at -1.
        // setGameType(NORMAL, false) then runs after all saved values have been loaded.
        cameraBWStatus = CAMERA.NONE;
        cameraOverlayStatus = CAMERA.NONE;
        messOn = -1;
		gameStatus = GAMEMODE.NONE;

		setGameType(GAMETYPE.NORMAL, false);

     	// loginScript must be assigned in the inspector, or these lines throw a
     	// NullReferenceException. Both the Facebook and Kii login states start at NONE.
     	loginScript.loginStatusFB = LOGIN_FB.NONE;
     	loginScript.loginStatusKII = LOGIN_KII.NONE;

		// gameOverParticleObj is cleared so that no object from an earlier run is referenced.
		gameOverParticleObj = null;

		// minSwipeDist and maxSwipeTime are private and not serialized, so the values 50 and 0.5
		// set here are the only source for them.
		minSwipeDist = 50.0f;
		maxSwipeTime = 0.5f;

	}

}
