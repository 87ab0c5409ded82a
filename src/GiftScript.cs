/*
 * Runs a reward slot machine that is shown only while the game is on the main menu or the
 * finished-game screen. startGift loads a number of spins, raises the machine and sets
 * gameLogic.messOn to 15, and OnGUI then draws the panel matching messOn. The slot machine's
 * events feed back in: OnMiddleMatch awards coins or a vehicle, saves the result through
 * CryptoPlayerPrefs and switches messOn to 16 or 17. Continue closes the panel through stopGift
 * and stores the current UTC time.
 */
using UnityEngine;

public class GiftScript : MonoBehaviour {

	public GameObject slot;
	public SWP_SlotMachine sWP_SlotMachine;

	public GameLogic gameLogic;

	public GameObject slotMachine;
	/// <summary>
	/// Spins left. Each Spin press takes one, and at zero the button turns into Continue.
	/// </summary>
	private int turns;
	private bool isSpinning;
	/// <summary>
	/// Last coin prize, shown by the messOn 16 panel.
	/// </summary>
	private int wonCoins;
	
	//crore play buttons pos and scale
	public Rect rectWelcBoxS;
	public Rect rectWelcBox;
	public Rect rectGiftS;
	public Rect rectGift;
	public Rect rectSelectS;
	public Rect rectSelect;
	public Rect rectStopS;
	public Rect rectStop;
	public Rect rectWonS;
	public Rect rectWon;

	void Start () {
		//Subscribe to slot events
		sWP_SlotMachine.OnMiddleMatch += OnMiddleMatch;
		sWP_SlotMachine.OnReelsFinished += OnReelsFinished;

		// Each S rect is passed as the first argument to gameLogic.animMessageVect and its
		// unsuffixed partner as the second. All rects are in the 768 by 1024 reference space set
		// up in OnGUI.
		rectWelcBoxS = new Rect(0,-400,768,160);
		rectWelcBox = new Rect(0,783,768,160);
		rectGiftS = new Rect(-91,-80,128,128);
		rectGift = new Rect(-91,448,128,128);
		rectSelectS = new Rect(320,-80,128,128);
		rectSelect = new Rect(320,448,128,128);
		rectStopS = new Rect(234,1024,300,80);
		rectStop = new Rect(234,823,300,80);
		rectWonS = new Rect(0,-80,768,80);
		rectWon = new Rect(0,50,768,80);

	}

	/// <summary>
	/// Ignored outside the menu and finished-game states. The machine is placed 3 units above the
	/// height Update moves it toward, so at 0.1 per frame it slides down over 30 frames.
	/// </summary>
	public void startGift (int turn) {
		print("start Gift 1");
		if (gameLogic.gameStatus != GAMEMODE.MAIN_MENU && gameLogic.gameStatus != GAMEMODE.FINISHED_GAME) {
			return;
		}
		print("start Gift 2");
		isSpinning = false;
		turns = turn;
		gameLogic.messOn = 15;
		sWP_SlotMachine.transform.localPosition = new Vector3 (-5.15f, 22.27f, -4.4f);
		slot.SetActive(true);
		gameLogic.cameraOverlayStatus = CAMERA.OVERLAY_OFF;


	}
	
	public void stopGift() {
		// -1 matches none of OnGUI's branches, so the panel disappears.
		gameLogic.messOn = -1;
		slot.SetActive(false);
		gameLogic.cameraOverlayStatus = CAMERA.OVERLAY_ON;
	}

	/// <summary>
	/// Stores the current UTC time as text under dateTimeStr. It is written only from a Continue
	/// press, right after stopGift.
	/// </summary>
	void startGiftTimer () {
		System.DateTime dateTimeNow = System.DateTime.UtcNow;
		CryptoPlayerPrefs.SetString("dateTimeStr", dateTimeNow.ToString());
		CryptoPlayerPrefs.Save();
	}
	
	// Update is called once per frame
	void Update () {
		// Outside the menu states the slot is hidden and camera follow is restored every frame, so
		// leaving the menu also closes an open gift panel.
		if (gameLogic.gameStatus != GAMEMODE.MAIN_MENU && gameLogic.gameStatus != GAMEMODE.FINISHED_GAME) {
			slot.SetActive(false);
			gameLogic.cameraMain.GetComponent<SmoothFollow>().enabled = true;
			return;
		}
		gameLogic.cameraMain.GetComponent<SmoothFollow>().enabled = false;
		gameLogic.cameraMain.transform.localPosition = gameLogic.cameraStartPosV;
		gameLogic.cameraMain.transform.eulerAngles = gameLogic.cameraStartRotV;
		Vector3 vSlot = new Vector3 (-5.15f, 19.27f, -4.4f);
		sWP_SlotMachine.transform.localPosition = Vector3.MoveTowards(sWP_SlotMachine.transform.localPosition,vSlot, 0.1f);


	}
	
	void OnGUI() {
		if (gameLogic.gameStatus != GAMEMODE.MAIN_MENU && gameLogic.gameStatus != GAMEMODE.FINISHED_GAME) {
			return;
		}

		GUI.skin = gameLogic.skin;
		//the UI will now scale fine
		float refHeight = 1024;
		float refWidth = 768;
		float actHeight = Screen.height;
		float actWidth = Screen.width;
		
		// Maps the 768 by 1024 layout onto the screen. On a 1536 by 2048 screen both scales are 2,
		// so every rect below doubles in size.
		float scaleY = actHeight / refHeight;
		float scaleX = actWidth / refWidth;
		
		//change Matrix
		GUI.matrix = (Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(scaleX, scaleY, 1))); 
		gameLogic.styleButtonEarn.fontSize = 70;
		Vector4 vAnim;
		if (gameLogic.messOn == 15) { // spin slot

			vAnim = gameLogic.animMessageVect(rectWelcBoxS, rectWelcBox);
			GUI.DrawTexture(new Rect(vAnim.x, vAnim.y, vAnim.z, vAnim.w), gameLogic.imageMessageBox);

			vAnim = gameLogic.animMessageVect(rectStopS, rectStop);
			// No button is drawn while the reels turn, which blocks a second spin until
			// OnMiddleMatch or OnReelsFinished clears isSpinning.
			if (!isSpinning) {
				if (turns > 0) {
					if (GUI.Button (new Rect (vAnim.x, vAnim.y, vAnim.z, vAnim.w), gameLogic.smartLanguages.getText ("ZiggyRoad.Spin") + " " + turns.ToString (),
				            gameLogic.styleButtonEarn)) {
						gameLogic.gameSoundScript.playStopSound ( gameLogic.gameSoundScript.audioButtonPositive, true, 0f);
						// Example: startGift(3) shows Spin 3, this press leaves turns at 2, and
						// the new count appears once the reels stop.
						turns -= 1;
						if (gameLogic.soundIsOn == 1) {
							sWP_SlotMachine.EnableSound = true;
						} else {
							sWP_SlotMachine.EnableSound = false;
						}
						sWP_SlotMachine.StartStopReels(); //Required method
						isSpinning = true;
					}
				} else if (GUI.Button (new Rect (vAnim.x, vAnim.y, vAnim.z, vAnim.w), gameLogic.smartLanguages.getText ("ZiggyRoad.Continue"),
				                 gameLogic.styleButtonEarn)) {
					gameLogic.gameSoundScript.playStopSound ( gameLogic.gameSoundScript.audioButtonPositive, true, 0f);
					stopGift();
					startGiftTimer();
				}
			}
		} else if (gameLogic.messOn == 16) { // Coins
			vAnim = gameLogic.animMessageVect(rectWelcBoxS, rectWelcBox);
			GUI.DrawTexture(new Rect(vAnim.x, vAnim.y, vAnim.z, vAnim.w), gameLogic.imageMessageBox);

			vAnim = gameLogic.animMessageVect(rectWonS, rectWon);
			// Drawn as a button only to display the prize; clicking it does nothing.
			if (GUI.Button (new Rect (vAnim.x, vAnim.y, vAnim.z, vAnim.w), gameLogic.smartLanguages.getText ("ZiggyRoad.WonCoins") + " " + wonCoins.ToString(),
			                gameLogic.styleButtonEarn)) {
			}

			vAnim = gameLogic.animMessageVect(rectStopS, rectStop);
			if (GUI.Button (new Rect (vAnim.x, vAnim.y, vAnim.z, vAnim.w), gameLogic.smartLanguages.getText ("ZiggyRoad.Continue"),
			                gameLogic.styleButtonEarn)) {
				gameLogic.gameSoundScript.playStopSound ( gameLogic.gameSoundScript.audioButtonPositive, true, 0f);
				stopGift();
				startGiftTimer();
			}
		} else if (gameLogic.messOn == 17) { // Car
			vAnim = gameLogic.animMessageVect(rectWelcBoxS, rectWelcBox);
			GUI.DrawTexture(new Rect(vAnim.x, vAnim.y, vAnim.z, vAnim.w), gameLogic.imageMessageBox);

			vAnim = gameLogic.animMessageVect(rectWonS, rectWon);
			if (GUI.Button (new Rect (vAnim.x, vAnim.y, vAnim.z, vAnim.w), gameLogic.smartLanguages.getText ("ZiggyRoad.WonCar"),
			                gameLogic.styleButtonEarn)) {
			}

			vAnim = gameLogic.animMessageVect(rectStopS, rectStop);
			if (GUI.Button (new Rect (vAnim.x, vAnim.y, vAnim.z, vAnim.w), gameLogic.smartLanguages.getText ("ZiggyRoad.Continue"),
			                gameLogic.styleButtonEarn)) {
				gameLogic.gameSoundScript.playStopSound ( gameLogic.gameSoundScript.audioButtonPositive, true, 0f);
				stopGift();
				startGiftTimer();
				gameLogic.setGameStatus(GAMEMODE.PURCHASE_VEHICLE);
			}
		} else if (gameLogic.messOn == 18) { // Lost
			vAnim = gameLogic.animMessageVect(rectWelcBoxS, rectWelcBox);
			GUI.DrawTexture(new Rect(vAnim.x, vAnim.y, vAnim.z, vAnim.w), gameLogic.imageMessageBox);
			if (GUI.Button (new Rect (vAnim.x, vAnim.y, vAnim.z, vAnim.w), gameLogic.smartLanguages.getText ("ZiggyRoad.Lost"),
			                gameLogic.styleButtonEarn)) {
				gameLogic.gameSoundScript.playStopSound ( gameLogic.gameSoundScript.audioButtonPositive, true, 0f);
			}
		}	
	}
	
	//Fired when the middle reels of the slot machine match
	void OnMiddleMatch(GameObject go) {
		//Here the middle reels were matched up, let's get the middle reels

		string middle=sWP_SlotMachine.DisplayMiddleReelValues(); //Method to get the middle reels

		string[] words = middle.Split(',');  //To split in to array of words.

		// The first three comma-separated values are parsed as integers. Fewer parts throw
		// IndexOutOfRangeException and non-numeric text throws FormatException; only a decides the
		// prize.
		int a = int.Parse(words[0]);
		int b = int.Parse(words[1]);
		int c = int.Parse(words[2]);
		isSpinning = false;
		if (a == 0) {
			// The int overload of Random.Range excludes its maximum, so the prize is 25 to 225
			// coins in steps of 25.
			wonCoins = Random.Range(1,10)*25;
			gameLogic.coins +=wonCoins;
			CryptoPlayerPrefs.SetInt("coins", gameLogic.coins);
			CryptoPlayerPrefs.Save();
			gameLogic.messOn = 16;
		} else {
			// A nonzero first value is taken as a vehicle number. It is appended to the
			// comma-separated purchased list only if not already there, and the list is saved
			// either way.
			gameLogic.selectedVehicle = a;
			if (!gameLogic.checkIfPurchased(gameLogic.selectedVehicle.ToString())) {
				gameLogic.purchasedVehicles = gameLogic.purchasedVehicles + "," + gameLogic.selectedVehicle.ToString();
			}
			CryptoPlayerPrefs.SetString("purchasedV", gameLogic.purchasedVehicles);
			CryptoPlayerPrefs.Save();
			gameLogic.messOn = 17;
		}
	}
	
	//Fired when a slot machine has finished spinning
	void OnReelsFinished(GameObject go) {
		// Clearing isSpinning re-enables the spin or Continue button when a spin ends without a match.
		isSpinning = false;
	}
}
