/*
 * Shows a modal parental check in which the player must press three distinct digit buttons, from 0
 * to 3, in the order printed in the window. startAgeGate picks the sequence and resets progress,
 * OnGUI draws the window each frame while activeAgeGate is set, and LayoutAgeGate checks each
 * press and advances the step. Passing reports success to Chartboost and can restore a pending
 * message number on gameLogic, while a wrong press or the X button goes through failAgeGate.
 */
using UnityEngine;

public class AgeGateScript : MonoBehaviour
{
		public GameLogic gameLogic;
		private bool autocache = true;
		private int BANNER_HEIGHT = 110;
		public ChartboostGameScript chartboostGameScript;

		public GUISkin skin;
	
		public float boxX;
		public float boxY;
		
		public float boxW;
		public float boxH;

		bool ageGate;
		public bool activeAgeGate;

		Rect scrollRect = new Rect();
		Rect scrollArea = new Rect();
		Vector3 guiScale = new Vector3();
		float scale;

	
		public bool orderOk;

		public int buttonNo1;
		public int buttonNo2;
		public int buttonNo3;

		public int nextBut;
		public int seqIndex;
		public int seqStatus;
		public int butPress;

		public int ageMessOnNum;

		void OnEnable()
		{
	

		}
 
		void Start ()
		{
				boxX = 32;
				boxY = 168;
		
				boxW = 700;
				boxH = 700;

				ageGate = true;
				// ageGate is set to true just before this call, so Chartboost is told to pause
				// clicks for confirmation.
				ChartboostSDK.Chartboost.setShouldPauseClickForConfirmation (ageGate);
	
		}
    
		
		void OnGUI ()
		{				
			
				GUI.skin = skin;
	
				float refHeight = 1024.0f;
				float refWidth = 768.0f;
			
				float actHeight = Screen.height;
				float actWidth = Screen.width;
			
				float scaleY = actHeight / refHeight;
				float scaleX = actWidth / refWidth;

				// The layout is written for a 768 by 1024 reference screen, with each axis scaled
				// separately; a 1536 by 2048 screen doubles every rect.
				GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (scaleX, scaleY, 1.0f));

	
				if (activeAgeGate) {
						GUI.ModalWindow (1, new Rect (boxX, boxY, boxW, boxH), LayoutAgeGate, "Parental Permission Required");
				}

		}

		
		public void startAgeGate (int messOnNum = -1)
		{

				// A second call while the window is showing is ignored, so the sequence and the
				// stored message number stay unchanged.
				if (activeAgeGate) {
						return;
				}
		
				print ("startAgeGate " + messOnNum);

				// The integer Random.Range excludes its upper bound, so values are 0 to 3, and
				// these loops redraw until all three differ.
				buttonNo1 = Random.Range (0, 4);

				buttonNo2 = buttonNo1;
				while (buttonNo2 == buttonNo1) {
						buttonNo2 = Random.Range (0, 4);
				}

				buttonNo3 = buttonNo1;
				while ((buttonNo3 == buttonNo1) || (buttonNo3 == buttonNo2)) {
						buttonNo3 = Random.Range (0, 4);
				}
				
				// The default of -1 means no message is set on gameLogic when the gate is passed.
				ageMessOnNum = messOnNum;

				seqIndex = 0;
				nextBut = 0;
				butPress = 0;
				seqStatus = 0;

				activeAgeGate = true;

		}
		

		
		void LayoutAgeGate (int windowID)
		{
				GUILayout.Space (150);
				GUILayout.Label (gameLogic.smartLanguages.getText ("ZiggyRoad.AgeGate") + ": ");
				GUILayout.Space (5);


				GUILayout.BeginHorizontal (GUILayout.Width (boxW));
				GUILayout.FlexibleSpace ();
				GUILayout.Label (buttonNo1 + " " + buttonNo2 + " " + buttonNo3);
				GUILayout.FlexibleSpace ();
				GUILayout.EndHorizontal ();
				
				GUILayout.Space (5);
				
				GUILayout.BeginHorizontal (GUILayout.Width (boxW));

				if (seqIndex == 0) {
						nextBut = buttonNo1;		
				}

				if (seqIndex == 1) {
						nextBut = buttonNo2;		
				}

				if (seqIndex == 2) {
						nextBut = buttonNo3;		
				}

				// A correct click only sets seqStatus, and seqIndex advances on a later pass with
				// no click. With buttonNo1 at 2, clicking [ 2 ] sets seqStatus to 1, and the next
				// quiet pass moves seqIndex to 1.
				butPress = 0;

				if (GUILayout.Button ("[ 0 ]")) {
						butPress = 1;

						if (nextBut == 0) {
								seqStatus = 1;
						} else {

								failAgeGate ();
								return;
						}
				}

				if (GUILayout.Button ("[ 1 ]")) {

						butPress = 1;

						if (nextBut == 1) {
								seqStatus = 1;
						} else {

								failAgeGate ();
								return;
						}

				}		


				if (GUILayout.Button ("[ 2 ]")) {
						butPress = 1;

						if (nextBut == 2) {
								seqStatus = 1;
						} else {

								failAgeGate ();
								return;
						}

				}	

				
				if (GUILayout.Button ("[ 3 ]")) {
						butPress = 1;

						if (nextBut == 3) {
								seqStatus = 1;
						} else {
								failAgeGate ();
								return;
						}

				}	

				if (seqStatus == 1 && butPress == 0) {
						seqStatus = 0;
			
						seqIndex = seqIndex + 1;
				}

				// After the third correct step the gate closes and reports success.
				if (seqIndex >= 3) {
						if (ageMessOnNum != -1) {
								gameLogic.messOn = ageMessOnNum;
						}

						ChartboostSDK.Chartboost.didPassAgeGate (true);
						activeAgeGate = false;
				}


				
				GUILayout.EndHorizontal ();
				
				GUILayout.Space (5);


				GUILayout.BeginHorizontal (GUILayout.Width (100));
				
				if (GUILayout.Button ("  X  ")) {
						
						failAgeGate ();

						return;
				}


				GUILayout.EndHorizontal ();

		}
		
		
		void failAgeGate ()
		{
     
				ChartboostSDK.Chartboost.didPassAgeGate (false);
				// Failure clears any pending message and sets gameLogic.purchaseTap to 9.
				gameLogic.messOn = -1;
				gameLogic.purchaseTap = 9;
				activeAgeGate = false;
		}
}
