using UnityEngine;
using SmartLocalization;

using System.Collections.Generic;
#if UNITY_EDITOR
using SmartLocalization.Editor;
#endif				// SmartLocalization

namespace SmartLocalization {
	public class SmartLanguages : MonoBehaviour
	{
		#region Variables

		private Dictionary<string, string> currentLanguageValues = null;
		private List<SmartCultureInfo> availableLanguages = null;
	    private LanguageManager languageManager;

	    public bool showLanguageScreen=false;
	    public string whichLanguage;
	    public GUISkin skin ;
		
		public GameLogic gameLogicScript;
	    public Vector2 scrollPosition = Vector2.zero;

	    public float scrollPosX=0f;
	    public float scrollPosY=0f;
	    public float scrollPosW=0f;
	    public float scrollPosH=0f;
	    public float scrollViewX=0f;
	    public float scrollViewY=0f;
	    public float scrollViewW=0f;
	    public float scrollViewH=0f;
	
	
		#endregion
		
		// Use this for initialization
		void Awake () {
			showLanguageScreen=false;
		}

		private Vector2 valuesScrollPosition = Vector2.zero;
		private Vector2 languagesScrollPosition = Vector2.zero;

		private void Start()
		{
			languageManager = LanguageManager.Instance;
			LanguageManager.Instance.OnChangeLanguage += OnLanguageChanged;

			// Make sure languages exist in database.
			if(languageManager.NumberOfSupportedLanguages > 0)
			{
				currentLanguageValues = languageManager.RawTextDatabase;
				availableLanguages = languageManager.GetSupportedLanguages();
			}
			else
			{
				Debug.LogError("No languages are created!");
			}
			
			whichLanguage="none";
			
			whichLanguage=CryptoPlayerPrefs.GetString("whichLanguage");
			print ("OK: whichLanguage "+whichLanguage);
			if (whichLanguage=="none"||whichLanguage==string.Empty) {
				whichLanguage="en";
				showLanguageScreen=true;
			}
			else {
				showLanguageScreen=false;
			}
			CryptoPlayerPrefs.SetString("whichLanguage",whichLanguage);
			CryptoPlayerPrefs.Save();
			
			languageManager.ChangeLanguage(whichLanguage);	
			// only deal with language on language screen
			if (!showLanguageScreen)
				return;
			
	   }

	   public string getText(string key) {
			return languageManager.GetTextValue(key);
	   }
	
		#region Event Functions
		
		private void OnDestroy() 
		{
			if(LanguageManager.HasInstance)
			{
				LanguageManager.Instance.OnChangeLanguage -= OnLanguageChanged;
			}
		}
		
		private void OnLanguageChanged(LanguageManager languageManager)
		{
			currentLanguageValues = languageManager.RawTextDatabase;
			print ("OK: ChangeLanguage "+languageManager.name);
		}
		
		#endregion
		
		#region GUI
		private void OnGUI()
		{
			// if changing language show GUI
			if (!showLanguageScreen)
				return;
		
			GUI. skin = skin;

	        Vector4 posAnim;
	        var fontSize=50;
        	gameLogicScript.styleButton.fontSize=fontSize;
        	GUI.skin.label.fontSize=GUI.skin.button.fontSize=GUI.skin.box.fontSize=fontSize;
        	fontSize=gameLogicScript.styleButtonEarn.fontSize=fontSize-10;
			
			// 4:3 aspect
			var refWidth = 768f;
			var refHeight = 1024f;
			var actHeight = Screen.height;
			var actWidth = Screen.width;
			var scaleY = actHeight/refHeight;
			var scaleX = actWidth/refWidth;						
			GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (scaleX, scaleY, 1));
		
			gameLogicScript.messAnimPos=1f;
			Vector4 posAnimS = new Vector4(gameLogicScript.rectMessBoxOKS.x,gameLogicScript.rectMessBoxOKS.y,gameLogicScript.rectMessBoxOKS.width,gameLogicScript.rectMessBoxOKS.height);
			Vector4 posAnimE = new Vector4(gameLogicScript.rectMessBoxOK.x,gameLogicScript.rectMessBoxOK.y-(100f),gameLogicScript.rectMessBoxOK.width,gameLogicScript.rectMessBoxOK.height+(320f));
			posAnim=Vector4.Lerp(posAnimS,posAnimE,gameLogicScript.messAnimPos);

			GUI.DrawTexture(new Rect(posAnim.x,posAnim.y,posAnim.z,posAnim.w), gameLogicScript.imageMessageBox);							// image
// title
			if (languageManager.NumberOfSupportedLanguages > 0)
			{
				if (languageManager.CurrentlyLoadedCulture!=null) {
					posAnim=gameLogicScript.animMessageVect(gameLogicScript.rectMessTextS,gameLogicScript.rectMessText);
					gameLogicScript.drawLable(languageManager.CurrentlyLoadedCulture.nativeName.ToString(),50,(int)posAnim.x,(int)posAnim.y,(int)posAnim.z,80,0,gameLogicScript.rcol);
				}

				if (GUI.Button(new Rect(posAnim.x+(100), posAnim.y+560+(25), posAnim.z-(200), 75), getText("ZiggyRoad.Ok"), gameLogicScript.styleButtonEarn)) {
					showLanguageScreen=false;
					CryptoPlayerPrefs.SetString("whichLanguage",whichLanguage);
					CryptoPlayerPrefs.Save();
				}
				
// scroll view section						
		        scrollPosX=100;
		        scrollPosY=150f+(50f)+132f;
		        scrollPosW=600;
		        scrollPosH=400;
		        scrollViewX=0;
		        scrollViewY=0;
		        scrollViewW=500;
		        scrollViewH=(availableLanguages.Count+1)*80;
		        
		        scrollPosition = GUI.BeginScrollView( new Rect( scrollPosX, scrollPosY, scrollPosW, scrollPosH ), scrollPosition, new Rect( scrollViewX, scrollViewY, scrollViewW, scrollViewH ),false, false );

				int countS=1;
				foreach(SmartCultureInfo info in availableLanguages) {
					if(GUI.Button(new Rect(100,0+(countS*80),350,75), info.nativeName,gameLogicScript.styleButtonEarn)) {
						print ("OK: ChangeLanguage "+info.languageCode);
						whichLanguage=info.languageCode;
						languageManager.ChangeLanguage(info.languageCode);
					}
					countS++;
				}
		        GUI.EndScrollView();
			}
			
	   }
		
		#endregion
	}
}
