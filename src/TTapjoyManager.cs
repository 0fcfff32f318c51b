/*
 * Wraps the Tapjoy plugin as a lazily created singleton that connects, shows the offerwall, and
 * shows or hides a display-ad banner. Each flow subscribes its handlers to the plugin's static
 * events just before the call that raises them, and removes them in both the success and failure
 * handlers, so they fire once per request. When the offerwall or banner closes, the tap-point
 * balance is fetched and, if positive, all of it is spent, and the result goes to that flow's
 * static callback, which is then cleared. Callbacks live in static fields, so a new request made
 * before the last one finishes replaces its callback.
 */
using UnityEngine;

/// <summary>
/// Singleton that handles the offerwall and the ad banner. 
/// </summary>
public class TTapjoyManager {
	/// <summary>
	/// Reason strings passed to the callbacks.
	/// </summary>
	public const string ERROR_API_NOT_INITIALIZED = "Api isn't ready";
	public const string ZERO_POINTS = "no points";
	
	/// <summary>
	/// Assigned only when instance() has to create the "TapJoyManager" object; the flows call the
	/// plugin's static members instead.
	/// </summary>
	protected static TapjoyPlugin tapjoyPlugin;
	/// <summary>
	/// Written by the latest positive balance read in either flow and reported once spending
	/// succeeds.
	/// </summary>
	protected int pointsToSpend;
	public bool initialized;
	protected bool cancelBannerEvent;
	protected TapjoyDisplayAdSize bannerSize;
	
	/// <summary>
	/// Stored so getDisplayAdSucceededHandler can place the banner once the ad has loaded.
	/// </summary>
	protected int positionX;
	protected int positionY;
	
	/// <summary>
	/// Wanted visibility. getDisplayAdSucceededHandler checks it, so a hide requested while the ad
	/// is still loading still takes effect.
	/// </summary>
	public bool adBannerHidden;
	
	protected static TTapjoyManager _instance = null;
	/// <summary>
	/// The first call creates the manager. It also adds a TapjoyPlugin on a new "TapJoyManager"
	/// object unless the scene already has one.
	/// </summary>
	public static TTapjoyManager instance() {
		if(_instance == null) {
			_instance = new TTapjoyManager();
			GameObject obj = GameObject.Find("TapJoyManager");
			if(obj == null) {
				obj = new GameObject("TapJoyManager");
				tapjoyPlugin = obj.AddComponent<TapjoyPlugin>();
			}
		}
		return _instance;
	}
	
	//this is called when init is called
	public delegate void TapjoyInitializedFunc(bool success, string reason);
	public static TapjoyInitializedFunc tapjoyInitializationFinishedCallback;

	/// <summary>
	/// The callback is stored before the check, so a repeat call reports "API already initialized"
	/// through it. The connect result comes later through initializationSucceeded or
	/// initializationFailed.
	/// </summary>
	public void initialize(string appID, string secretKey, TapjoyInitializedFunc callback) {
		
		
		tapjoyInitializationFinishedCallback = callback;

		if (initialized) {
			if(tapjoyInitializationFinishedCallback!=null) {
				tapjoyInitializationFinishedCallback(false, "API already initialized");
				tapjoyInitializationFinishedCallback = null;
			}
			return;
		}
		
		if(Application.platform == RuntimePlatform.Android) {
			// Attaches this thread to the Java VM before the plugin makes JNI calls on Android.
			AndroidJNI.AttachCurrentThread();
		}
		
		TapjoyPlugin.connectCallSucceeded += initializationSucceeded;
		TapjoyPlugin.connectCallFailed += initializationFailed;
		
		TapjoyPlugin.EnableLogging(true);
		TapjoyPlugin.RequestTapjoyConnect(appID, secretKey);
		TapjoyPlugin.SetDisplayAdSize(TapjoyDisplayAdSize.SIZE_320X50);
	}
	
	public void initializationSucceeded() {
		
		TapjoyPlugin.connectCallSucceeded -= initializationSucceeded;
		TapjoyPlugin.connectCallFailed -= initializationFailed;
		
		// Makes isApiAvailable true, which showOffers requires. The banner methods do not check
		// it.
		initialized = true;
		if(tapjoyInitializationFinishedCallback!=null) {
			tapjoyInitializationFinishedCallback(true, "Succeess");
			tapjoyInitializationFinishedCallback = null;
		}
	}
	
	public void initializationFailed() {
		
		TapjoyPlugin.connectCallSucceeded       -= initializationSucceeded;
		TapjoyPlugin.connectCallFailed		-= initializationFailed;
		
		if(tapjoyInitializationFinishedCallback!=null) {
			tapjoyInitializationFinishedCallback(false, "Failed Initialization");
			tapjoyInitializationFinishedCallback = null;
		}
	}
	
	//1. Offerwall check
	public delegate void TapjoyOfferwallFunc(bool success, int points, string reason);
	public static TapjoyOfferwallFunc tapjoyOfferwallFinishedCallback;
	
	/// <summary>
	/// Chain: ShowOffers, then viewClosed, then GetTapPoints, then SpendTapPoints, then the
	/// callback. Each failure ends the chain with success false and 0 points.
	/// </summary>
	public void showOffers(TapjoyOfferwallFunc callback) {
		
		tapjoyOfferwallFinishedCallback = callback;
		if(!isApiAvailable()) {
			if(tapjoyOfferwallFinishedCallback!=null) {
				tapjoyOfferwallFinishedCallback(false, 0, ERROR_API_NOT_INITIALIZED);
				tapjoyOfferwallFinishedCallback = null;
			}
			return;
		}
		
		TapjoyPlugin.viewClosed += offerwallClosedHandler;	
		TapjoyPlugin.ShowOffers();
	}
	
	/// <summary>
	/// The view type is ignored, so any view closing while this handler is subscribed continues the
	/// chain.
	/// </summary>
	public void offerwallClosedHandler(TapjoyViewType viewType) {
		TapjoyPlugin.viewClosed -= offerwallClosedHandler;
		
		TapjoyPlugin.getTapPointsSucceeded += getOfferwallTapPointsSucceededHandler;
		TapjoyPlugin.getTapPointsFailed += getOfferwallTapPointsFailedHandler;
		
		TapjoyPlugin.GetTapPoints();
	}
	
	private void getOfferwallTapPointsSucceededHandler(int points) {
		
		TapjoyPlugin.getTapPointsSucceeded -= getOfferwallTapPointsSucceededHandler;
		TapjoyPlugin.getTapPointsFailed -= getOfferwallTapPointsFailedHandler;
		
		// Example: a balance of 25 spends 25 and later reports (true, 25, "Success"). A balance of
		// 0 spends nothing and reports (false, 0, "no points").
		if(points>0) {
			pointsToSpend = points;
			TapjoyPlugin.spendTapPointsSucceeded += spendOfferwallTapPointsSucceededHandler;
			TapjoyPlugin.spendTapPointsFailed += spendOfferwallTapPointsFailedHandler;
			TapjoyPlugin.SpendTapPoints(pointsToSpend);
		} else {
			if(tapjoyOfferwallFinishedCallback!=null) {
				tapjoyOfferwallFinishedCallback(false, 0, ZERO_POINTS);
				tapjoyOfferwallFinishedCallback = null;
			}
		}
	}
	
	public void getOfferwallTapPointsFailedHandler() {
		
		TapjoyPlugin.getTapPointsSucceeded -= getOfferwallTapPointsSucceededHandler;
		TapjoyPlugin.getTapPointsFailed -= getOfferwallTapPointsFailedHandler;
		
		if(tapjoyOfferwallFinishedCallback!=null) {
			tapjoyOfferwallFinishedCallback(false, 0, "Cannot get tappoints");
			tapjoyOfferwallFinishedCallback = null;
		}
	}
	
	private void spendOfferwallTapPointsSucceededHandler(int points) {
		
		TapjoyPlugin.spendTapPointsSucceeded -= spendOfferwallTapPointsSucceededHandler;
		TapjoyPlugin.spendTapPointsFailed -= spendOfferwallTapPointsFailedHandler;
		
		if(tapjoyOfferwallFinishedCallback!=null) {
			// Reports the amount requested, stored in pointsToSpend, not the handler's points
			// argument.
			tapjoyOfferwallFinishedCallback(true, pointsToSpend, "Success");
			tapjoyOfferwallFinishedCallback = null;
		}
	}
	
	public void spendOfferwallTapPointsFailedHandler() {

		TapjoyPlugin.spendTapPointsSucceeded -= spendOfferwallTapPointsSucceededHandler;
		TapjoyPlugin.spendTapPointsFailed -= spendOfferwallTapPointsFailedHandler;
		
		if(tapjoyOfferwallFinishedCallback!=null) {
			tapjoyOfferwallFinishedCallback(false, 0, "Cannot spend tappoints");
			tapjoyOfferwallFinishedCallback = null;
		}
	}
	
	/// Offerwall Check End	
	
	/// Ad Banner Check Start
	
	//2. Ad Banner Check
	
	public delegate void TapjoyBannerFunc(bool success, int points, string reason);
	public static TapjoyBannerFunc tapjoyAdBannerFinishedCallback;
	/// <summary>
	/// Becomes true only after an ad loads. After that, show calls take the re-show branch instead
	/// of requesting again.
	/// </summary>
	public bool bannerAdded = false;

	//Shows the banner with the default size; the overload below takes the size to use
	public void showAdBannerView(TapjoyBannerFunc callback, int posX, int posY) {
		// Uses the same 320x50 size that initialize sets.
		this.showAdBannerView(callback,posX,posY, TapjoyDisplayAdSize.SIZE_320X50);
	}
	
	/// <summary>
	/// With a banner already loaded, this acts only if the banner is hidden. Otherwise it stores
	/// the position and size and requests an ad.
	/// </summary>
	public void showAdBannerView(TapjoyBannerFunc callback, int posX, int posY, TapjoyDisplayAdSize size) {
		
		tapjoyAdBannerFinishedCallback = callback;
		
		if(this.bannerAdded) {
			if(adBannerHidden) {
				TapjoyPlugin.ShowDisplayAd();
				TapjoyPlugin.MoveDisplayAd(posX, posY);
				TapjoyPlugin.SetDisplayAdSize(size);
				this.adBannerHidden = false;
				// Subscribes again because hideAdBannerView removed the handler.
				TapjoyPlugin.BannerClosedCallback += adBannerClosedHandler;
			}
		} else {
			
			this.positionX = posX;
			this.positionY = posY;
			this.bannerSize = size;
			
			TapjoyPlugin.getDisplayAdSucceeded += getDisplayAdSucceededHandler;	
			TapjoyPlugin.getDisplayAdFailed += getDisplayAdFailedHandler;
			
			// Set before the request so a hide issued during loading can override it.
			this.adBannerHidden = false;
			TapjoyPlugin.GetDisplayAd();
		}
	}
		
	public void hideAdBannerView() {

		if(!adBannerHidden) {
			TapjoyPlugin.HideDisplayAd();
			
			this.adBannerHidden = true;
			TapjoyPlugin.BannerClosedCallback -= adBannerClosedHandler;
		}
	}
	
	//6 in chronological order
	protected void getDisplayAdSucceededHandler() {
		
		TapjoyPlugin.getDisplayAdSucceeded -= getDisplayAdSucceededHandler;	
		TapjoyPlugin.getDisplayAdFailed -= getDisplayAdFailedHandler;
		
		// Applies the position and size stored by showAdBannerView.
		TapjoyPlugin.MoveDisplayAd(this.positionX, this.positionY);
		TapjoyPlugin.SetDisplayAdSize(this.bannerSize);
		
		if(!this.adBannerHidden) {
			TapjoyPlugin.ShowDisplayAd();
			TapjoyPlugin.BannerClosedCallback += adBannerClosedHandler;
		} else {
			TapjoyPlugin.HideDisplayAd();
			TapjoyPlugin.BannerClosedCallback -= adBannerClosedHandler;
		}
		
		bannerAdded = true;
	}
	
	/// <summary>
	/// Leaves bannerAdded false, so the next show call requests the ad again.
	/// </summary>
	protected void getDisplayAdFailedHandler() {
		TapjoyPlugin.getDisplayAdSucceeded -= getDisplayAdSucceededHandler;	
		TapjoyPlugin.getDisplayAdFailed -= getDisplayAdFailedHandler;
	}
	
	//7 in chrono
	public void adBannerClosedHandler() {
		
		TapjoyPlugin.getTapPointsSucceeded += getAdBannerTapPointsSucceededHandler;
		TapjoyPlugin.getTapPointsFailed += getAdBannerTapPointsFailedHandler;
		
		TapjoyPlugin.GetTapPoints();
	}
	
	//8 in chrono
	private void getAdBannerTapPointsSucceededHandler(int points) {
		
		TapjoyPlugin.getTapPointsSucceeded -= getAdBannerTapPointsSucceededHandler;
		TapjoyPlugin.getTapPointsFailed -= getAdBannerTapPointsFailedHandler;
		
		if(points>0) {
			
			this.pointsToSpend = points;		
			TapjoyPlugin.spendTapPointsSucceeded += spendAdBannerTapPointsSucceededHandler;
			TapjoyPlugin.spendTapPointsFailed += spendAdBannerTapPointsFailedHandler;
			
			TapjoyPlugin.SpendTapPoints(pointsToSpend);
		} else {
			if(tapjoyAdBannerFinishedCallback!=null) {
				tapjoyAdBannerFinishedCallback(false, 0, ZERO_POINTS);
				tapjoyAdBannerFinishedCallback = null;
			}
		}
	}
	
	public void getAdBannerTapPointsFailedHandler() {
		
		TapjoyPlugin.getTapPointsSucceeded -= getAdBannerTapPointsSucceededHandler;
		TapjoyPlugin.getTapPointsFailed -= getAdBannerTapPointsFailedHandler;
		
		if(tapjoyAdBannerFinishedCallback!=null) {
			tapjoyAdBannerFinishedCallback(false, 0, "Cannot get tappoints");
			tapjoyAdBannerFinishedCallback = null;
		}
	}
	
	//9 in chrono
	private void spendAdBannerTapPointsSucceededHandler(int points) {

		TapjoyPlugin.spendTapPointsSucceeded -= spendAdBannerTapPointsSucceededHandler;
		TapjoyPlugin.spendTapPointsFailed -= spendAdBannerTapPointsFailedHandler;
		
		if(tapjoyAdBannerFinishedCallback!=null) {
			tapjoyAdBannerFinishedCallback(true, pointsToSpend, "Success");
			tapjoyAdBannerFinishedCallback = null;
		}
	}
	
	public void spendAdBannerTapPointsFailedHandler() {

		TapjoyPlugin.spendTapPointsSucceeded -= spendAdBannerTapPointsSucceededHandler;
		TapjoyPlugin.spendTapPointsFailed -= spendAdBannerTapPointsFailedHandler;
		
		if(tapjoyAdBannerFinishedCallback!=null) {
			tapjoyAdBannerFinishedCallback(false, 0, "Cannot spend tappoints");
			tapjoyAdBannerFinishedCallback = null;
		}
	}
	
	/// Ad Banner Check End
	
	public void sendPPAAction(string actionID) {
		// Example of a PPA action
		// All availabe action ids are included under action tab in all apps preset from account
		TapjoyPlugin.ActionComplete(actionID);
	}
	
	public bool isApiAvailable() {
		if(!initialized) return false;
		return true;
	}
	
}
