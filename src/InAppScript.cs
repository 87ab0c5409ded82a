/*
 * Runs Google Play in-app billing for the game: it subscribes to the billing manager's events,
 * starts the billing library, loads the product inventory, then buys, consumes and grants
 * products. getInAppProducts registers every handler and then calls initGoogleIAB;
 * billingSupportedEvent queries the inventory, and a successful query stores the SKU list in the
 * static products list and sets iapStatus to GOT_IAPS. A purchase records its ID in the static
 * purchaseProductID, is consumed when it succeeds, and only a successful consume grants content
 * through do_purchase_sucessful. Owned vehicles persist as a comma-separated string under the
 * CryptoPlayerPrefs key "purchasedV".
 */
using System.Collections.Generic;
using UnityEngine;

public class InAppScript : MonoBehaviour
{	
	
	/// <summary>
	/// Filled in Start; the index order matters because do_purchase_sucessful and
	/// getInAppProductPrice map each index to specific content.
	/// </summary>
	public string[] productIdentifiers;
	/// <summary>
	/// Static, and set just before each purchase request so purchaseSucceededEvent knows which ID
	/// to consume.
	/// </summary>
	public static string purchaseProductID;
	
	public static List<GooglePurchase> androidPurchases = null;
	/// <summary>
	/// Stays null until queryInventorySucceededEvent fills it; getInAppProductPrice falls back to
	/// wait text while it is null.
	/// </summary>
	public static List<GoogleSkuInfo> products = null;
	
	public GameObject gameLogicObj;
	public GameLogic gameLogicScriptObj;
	
	/// <summary>
	/// Retry budget for failed inventory queries, reset to 5 in Start.
	/// </summary>
	private int trys;
	
	/// <summary>
	/// Tracks the inventory query: INIT_IAPS while waiting, GOT_IAPS once SKUs arrive, NOTGOT_IAPS
	/// after a failure or when billing is unsupported.
	/// </summary>
	public IAP_STATUS iapStatus;
	
	/// <summary>
	/// The static lists are set back to null here, so values left by an earlier instance do not
	/// carry over.
	/// </summary>
	void Start() {
		iapStatus = IAP_STATUS.NONE;
		
		trys = 5;
		
		productIdentifiers = new string[5];
        productIdentifiers[0] = "zkp1a";
		productIdentifiers[1] = "zkp2";
		productIdentifiers[2] = "zkp3";
		productIdentifiers[3] = "zkp4";
		productIdentifiers[4] = "zkp5";
		
		androidPurchases = null;
		products = null;
		
	}
	
	public void initGoogleIAB() {
		
		// Without a network it returns before init, so no billing events follow.
		if(Application.internetReachability == NetworkReachability.NotReachable)
		return;
		
		string pkey = string.Empty;
		
		pkey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		GoogleIAB.enableLogging( false );
	    GoogleIAB.init( pkey );
		
	}
	
	public void getInAppProducts() {
		
		if(Application.internetReachability == NetworkReachability.NotReachable)
		return;
		// Once inventory is loaded, later calls return here and do not subscribe the handlers
		// again.
		if(iapStatus == IAP_STATUS.GOT_IAPS)
		return;
		
		iapStatus = IAP_STATUS.INIT_IAPS;
		
		// Handlers are attached before initGoogleIAB runs, so they are in place when init's result
		// events arrive.
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		
		initGoogleIAB();
		
	}
	
	/// <summary>
	/// The manager's events are static, so handlers are removed here to stop them calling into this
	/// disabled component.
	/// </summary>
	void OnDisable()
    {
        // Remove all event handlers
        GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }
	
	public void makeInAppPurchase( string productID )
	{
		
		if(Application.internetReachability == NetworkReachability.NotReachable)
		return;
		// This starts the inventory flow without waiting for it; the purchase below is requested
		// straight away.
		if(iapStatus != IAP_STATUS.GOT_IAPS)
		getInAppProducts();
		
		
		purchaseProductID = productID;
		GoogleIAB.purchaseProduct( productID );
		
		
    }
	
	
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		
		// Copies the SKUs into a new list owned by this class.
		products = new List<GoogleSkuInfo>(skus);
		
		gameLogicScriptObj.chartboostGameScript.cacheAdd();
		iapStatus = IAP_STATUS.GOT_IAPS;
	}
	
	
	void billingSupportedEvent()
	{
		
		GoogleIAB.queryInventory( productIdentifiers );
		
	}
	
	void billingNotSupportedEvent( string error )
	{
		iapStatus = IAP_STATUS.NOTGOT_IAPS;
	}
	
	void queryInventoryFailedEvent( string error )
	{
		// trys starts at 5, so the first failure leaves 4 and queries again; the fifth failure
		// leaves 0 and stops, giving at most four retries. The status becomes NOTGOT_IAPS even
		// while a retry is pending, and a later success resets it to GOT_IAPS.
		trys--;
		if(trys > 0) {
			GoogleIAB.queryInventory(productIdentifiers);
		}
		iapStatus = IAP_STATUS.NOTGOT_IAPS;
	}
	
	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
	
	}
	
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		// Consumes by the stored ID rather than by purchase.productId, and content is granted only
		// when the consume succeeds.
		GoogleIAB.consumeProduct(purchaseProductID);
	}
	
	
	void purchaseFailedEvent( string error, int i )
	{
		do_purchase_unsucessful(error);
	}
	
	void consumePurchaseFailedEvent( string error )
	{
		do_purchase_unsucessful(error);
		
	}
	
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		do_purchase_sucessful(purchase);
	}
	
	public void inAppRestore() {
		
		
    }
	
	/*==="BUY STUFF"=================================================================*/
	public void do_purchase_sucessful( GooglePurchase purchase ) 
	{
		
	  // Index 0 unlocks vehicles 1–4, index 1 vehicles 5–17, index 2 vehicle 18, index 3 turns ads
	  // off, and index 4 does all four. messOn is set to 1 even when no identifier matches.
	  if(purchase.productId == productIdentifiers[0])
      unlockIAP1();
	  else if(purchase.productId == productIdentifiers[1])
      unlockIAP2();
	  else if(purchase.productId == productIdentifiers[2])
      unlockIAP3();
	  else if(purchase.productId == productIdentifiers[3])
      unlockIAP4();
	  else if(purchase.productId == productIdentifiers[4]) {
	  	unlockIAP1();
		unlockIAP2();
		unlockIAP3();
		unlockIAP4();		 
	  }
	  
	  // messOn codes used here: 1 success, 2 cancelled, 3 purchase or consume failed, 5 restore
	  // failed.
	  gameLogicScriptObj.messOn = 1;
	}
	
	public void unlockIAP1() 
	{
		
		 // Each ID is checked first so a vehicle is never appended twice.
		 if(!gameLogicScriptObj.checkIfPurchased("1")) {
			addVehicle(",1");
		 }
		 if(!gameLogicScriptObj.checkIfPurchased("2")) {
			addVehicle(",2");
		 }
		 if(!gameLogicScriptObj.checkIfPurchased("3")) {
			addVehicle(",3");
		 }
		 if(!gameLogicScriptObj.checkIfPurchased("4")) {
			addVehicle(",4");
		 }

		gameLogicScriptObj.cameraOverlayStatus = CAMERA.OVERLAY_OFF;

	}
	
	public void addVehicle(string ve)
	{		
		// Re-reads the saved string before appending, so the stored value is what grows; a saved
		// ",1" followed by addVehicle(",2") becomes ",1,2".
		gameLogicScriptObj.purchasedVehicles = CryptoPlayerPrefs.GetString("purchasedV");
        gameLogicScriptObj.purchasedVehicles += ve;
		CryptoPlayerPrefs.SetString("purchasedV",gameLogicScriptObj.purchasedVehicles);
        CryptoPlayerPrefs.Save();		
	}
	

	
	public void unlockIAP2() 
	{
		 
		 if(!gameLogicScriptObj.checkIfPurchased("5")) {
			addVehicle(",5");
		 }
		 if(!gameLogicScriptObj.checkIfPurchased("6")) {
			addVehicle(",6");
		 }
		 if(!gameLogicScriptObj.checkIfPurchased("7")) {
			addVehicle(",7");
		 }
		 if(!gameLogicScriptObj.checkIfPurchased("8")) {
			addVehicle(",8");
		 }
		 if(!gameLogicScriptObj.checkIfPurchased("9")) {
			addVehicle(",9");
		 }
		 if(!gameLogicScriptObj.checkIfPurchased("10")) {
			addVehicle(",10");
		 }
		 if(!gameLogicScriptObj.checkIfPurchased("11")) {
			addVehicle(",11");
		 }
		 if(!gameLogicScriptObj.checkIfPurchased("12")) {
			addVehicle(",12");
		 }
		 if(!gameLogicScriptObj.checkIfPurchased("13")) {
			addVehicle(",13");
		 }
		 if(!gameLogicScriptObj.checkIfPurchased("14")) {
			addVehicle(",14");
		 }
		 if(!gameLogicScriptObj.checkIfPurchased("15")) {
			addVehicle(",15");
		 } 
		 if(!gameLogicScriptObj.checkIfPurchased("16")) {
			addVehicle(",16");
		 }
		 if(!gameLogicScriptObj.checkIfPurchased("17")) {
			addVehicle(",17");
		 } 

		 gameLogicScriptObj.cameraOverlayStatus = CAMERA.OVERLAY_OFF;
	}
	
	
	public void unlockIAP3() 
	{
		
		 if(!gameLogicScriptObj.checkIfPurchased("18")) {
			addVehicle(",18");
		 }


       gameLogicScriptObj.cameraOverlayStatus = CAMERA.OVERLAY_OFF;
	}

	public void unlockIAP4()
	{
	  // 0 turns ads off, and it is saved so the setting survives a restart.
	  gameLogicScriptObj.adsIsOn = 0;
	  CryptoPlayerPrefs.SetInt("adsIsOn", gameLogicScriptObj.adsIsOn);
      CryptoPlayerPrefs.Save();
	  gameLogicScriptObj.cameraOverlayStatus = CAMERA.OVERLAY_OFF;
	}
	
	public void do_restore_finished() {
       gameLogicScriptObj.cameraOverlayStatus = CAMERA.OVERLAY_OFF;
    }
	
	public void do_purchase_unsucessful(string info) {
	   gameLogicScriptObj.messOn = 3;
    }
	
	public void do_restore_unsucessful(string info) {
	   gameLogicScriptObj.messOn = 5;
    }
	
	public void do_purchase_cancelled(string info) {
	   gameLogicScriptObj.messOn = 2;
    }
	
	public string getInAppProductPrice(int which) {
		
		// which must be 0 to 4; the search returns the first SKU whose productId matches that
		// identifier.
		if(products != null && products.Count>=1) {
			foreach(GoogleSkuInfo item in products) {
				if(item.productId == productIdentifiers[which] )
				return item.price;
			}
		}
		
		// Falls back to localized wait text while products are not loaded or when no SKU matches.
		return gameLogicScriptObj.smartLanguages.getText("ZiggyRoad.PleaseWait");
		
	}
}
