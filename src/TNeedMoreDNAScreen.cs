/*
 * Overlay that offers ways to get more DNA: back, a shop button and free points through Tapjoy
 * offers. hudEnabled gates the back, shop and Tapjoy handlers, and focused also gates back. While
 * a result message shows on the child message screen both flags are off, and messageFinished turns
 * them on again. A Tapjoy result adds the received points to the saved DNA and asks the owning
 * menu, by method name, to refresh its DNA text. Owners read messageScreenFocused to leave Escape
 * to this overlay.
 */
using UnityEngine;

public class TNeedMoreDNAScreen : MonoBehaviour
{
	protected Vector3 cameraPositionOnBack;
	
	protected GameObject targetObject;
	protected GameObject targetObjectShop;
	
	protected SaveDataManager save;
	
	protected GameObject OverlayScreen;
	protected GameObject BackButtonBuyScreen;
	protected GameObject BuyButton;
	protected GameObject TapjoyButton;
	
	protected TSubMessageScreen messageScreenScript;
	protected tk2dButton BackButtonBuyScreenScript;
	protected tk2dButton BuyButtonScript;
	protected tk2dButton TapjoyButtonScript;
	
	protected string methodName = string.Empty;
	protected string methodNameShop = string.Empty;
	
	protected tk2dTextMesh OverlayText;
	
	protected GameObject processingOverlay;
	
	public bool hudEnabled;
	
	protected GameObject requestTextUpdate;
	
	protected string requestTextUpdateMethodName = string.Empty;
	
	protected bool forcedMute;
	public bool focused = false;
	
	protected TTapjoyManager tapjoy;
	
	void Awake()
	{
		save = SaveDataManager.instance();
		
		processingOverlay = TUtils.findChild(this.gameObject, "ProcessingOverlay");
		OverlayText = TUtils.findChild(this.gameObject, "OverlayMainText").GetComponent<tk2dTextMesh>();
		messageScreenScript = TUtils.findChild(this.gameObject, "MessageScreenNMDNA").GetComponent<TSubMessageScreen>();
		
		OverlayScreen = TUtils.findChild(this.gameObject, "OverlayScreen");
		BuyButton = TUtils.findChild(this.gameObject, "BuyButton");
		BackButtonBuyScreen = TUtils.findChild(this.gameObject, "BackButtonBuyScreen");
		TapjoyButton = TUtils.findChild(this.gameObject, "TapjoyButton");
		
		BuyButtonScript = BuyButton.GetComponent<tk2dButton>();
		BackButtonBuyScreenScript = BackButtonBuyScreen.GetComponent<tk2dButton>();
		TapjoyButtonScript = TapjoyButton.GetComponent<tk2dButton>();
		
		cameraPositionOnBack = Camera.main.transform.position;
		
		processingOverlay.SetActiveRecursively(false);
		
		// The child message screen returns the camera to this overlay's x and y when it closes,
		// and reports back through messageFinished.
		messageScreenScript.setCameraPositionOnBack(this.transform.position.x, this.transform.position.y, Camera.main.transform.position.z);
		messageScreenScript.setCallBack(this.gameObject, "messageFinished");
		
		messageScreenScript.init();
		messageScreenScript.setMessage(string.Empty);
		
		// Starts with hudEnabled on but focused off, so back does nothing until focusScreen is
		// called.
		enableHud(true);
		
		hideMessageScreen();
		
		focused = false;
	}
	
	public void focusScreen()
	{
		Vector3 tmp = Camera.main.transform.position;
		tmp.x = this.transform.position.x;
		tmp.y = this.transform.position.y;
		
		Camera.main.transform.position = tmp;
		focused = true;
		
		enableHud(true);
	}
	
	protected void showMessageScreen(string text)
	{
		messageScreenScript.setCallBack(this.gameObject, "messageFinished");
		
		messageScreenScript.setMessage(text);
		messageScreenScript.gameObject.SetActiveRecursively(true);
		messageScreenScript.focusScreen();
		// Clearing focused and the HUD hands Escape and the buttons to the child message screen
		// until messageFinished runs.
		focused = false;
		
		enableHud(false);
		
	}
	
	protected void hideMessageScreen()
	{
		messageScreenScript.gameObject.SetActiveRecursively(false);
	}
	
	public void setRequestUpdateCallBack(GameObject targetObject, string methodName)
	{
		this.requestTextUpdate = targetObject;
		this.requestTextUpdateMethodName = methodName;
	}
	
	protected void enableHud(bool enabled)
	{
		if(enabled) {
			// Enabled buttons get target scale 1.1 and disabled ones 1.0, but hudEnabled is the
			// flag the handlers actually check.
			BuyButtonScript.targetScale = 1.1f;
			BackButtonBuyScreenScript.targetScale = 1.1f;
			TapjoyButtonScript.targetScale = 1.1f;
		} else {
			BuyButtonScript.targetScale = 1.0f;
			BackButtonBuyScreenScript.targetScale = 1.0f;
			TapjoyButtonScript.targetScale = 1.0f;
		}
		
		hudEnabled = enabled;
	}
	
	public void setCallBack(GameObject targetObject, string methodName)
	{
		this.targetObject = targetObject;
		this.methodName = methodName;
	}
	
	public void setShopCallBack(GameObject targetObject, string methodName)
	{
		this.targetObjectShop = targetObject;
		this.methodNameShop = methodName;
	}

	public void init()
	{
		print("init");
	}
	
	public void setCameraPositionOnBack(float x, float y, float z)
	{
		cameraPositionOnBack.x = x;
		cameraPositionOnBack.y = y;
		cameraPositionOnBack.z = z;
	}
	
	public void setMessage(string text)
	{
		if(OverlayText.text != text) {
			OverlayText.text = text;
			OverlayText.Commit();
		}
	}
	
	void OnDestroy()
	{
		print("destroyad");
	}
	
	void onBackHandler()
	{
		// Back needs both flags, so it is ignored during a Tapjoy request, while a message shows,
		// and after the shop was opened from here.
		if(!hudEnabled || !focused) {
			return;
		}
		
		Camera.main.transform.position = cameraPositionOnBack;
		
		if(targetObject != null && methodName != string.Empty) {
			targetObject.SendMessage(methodName);	
		}
		
		focused = false;
		print("BACK NEED MORE DNA: "+cameraPositionOnBack+" target: "+targetObject);
		
	}
	
	void onTapjoyHandler()
	{
		if(!hudEnabled) {
			return;
		}
		
		// The HUD stays off and the processing overlay stays visible until onTapjoyFinished runs.
		enableHud(false);
		processingOverlay.SetActiveRecursively(true);
		
		if(tapjoy == null) {
			tapjoy = TTapjoyManager.instance();
		}
		
		Debug.Log("!!!!!!! Show offers");
		tapjoy.showOffers(onTapjoyFinished);
	}
	
	public void onTapjoyFinished(bool success, int points, string reason)
	{
		Debug.Log("!!!!!!!!!!!! tapjoy finished: "+success+" p: "+points+" reason: "+reason);
		
		// Restores full volume only when forcedMute is set, and clears the flag so this happens
		// once.
		if(forcedMute) {
			forcedMute = false;
			AudioListener.volume = 1.0f;
		}
		
		if(success) {
			// A positive award, say 50 points, adds 50 to save.dna, saves, records the event and
			// shows "Received 50 DNA"; the HUD comes back only when that message closes. Zero
			// points just re-enables the HUD.
			if(points > 0) {
				save.dna += points;
				save.saveData();
				Debug.Log("received "+points+" dna");
				
				System.Collections.Generic.Dictionary<string, string> flurryParameters = new System.Collections.Generic.Dictionary<string, string>();
				flurryParameters.Add("points", ""+points);
				TFlurryManager.recordEvent("BTN_FREE_DNA_OBTAINED", flurryParameters);
				
				showMessageScreen("Received "+points+" DNA");
			} else {
				enableHud(true);
			}
			
		} else {
			// Only this exact reason text gets a message; any other failure is logged and the HUD
			// is re-enabled.
			if(reason == "Api isn't ready") {
				showMessageScreen("Please, connect to internet and\nrestart the application for\naccess to free points");
			} else {
				Debug.Log("tapjoy failed: "+reason);
				enableHud(true);
			}
		}
		
		// The processing overlay is hidden on every outcome.
		processingOverlay.SetActiveRecursively(false);
		
	}
	
	protected void messageFinished()
	{
		Debug.Log("!!!!!!!!!!! message finished");
		
		// Asks the owner, such as the upgrade menu, to redraw its DNA count now that save.dna may
		// have changed.
		if(requestTextUpdate != null && requestTextUpdateMethodName != string.Empty) {
			requestTextUpdate.SendMessage(requestTextUpdateMethodName);	
		}
		
		hideMessageScreen();
		enableHud(true);
		focused = true;
	}
	
	public bool messageScreenFocused {
		get {
			return messageScreenScript != null && messageScreenScript.focused;
		}
	}
	
	void onShopHandler()
	{
		if(!hudEnabled) {
			return;
		}
		
		// Both flags stay off after opening the shop, so this overlay ignores input until
		// focusScreen runs again.
		hudEnabled = false;
		focused = false;
		
		if(targetObjectShop != null && methodNameShop != string.Empty) {
			targetObjectShop.SendMessage(methodNameShop);	
		}
	}
	
	void Update()
	{
		// Escape is ignored while the child message screen holds focus.
		if(Input.GetKeyDown(KeyCode.Escape) && hudEnabled && !messageScreenScript.focused) {
			onBackHandler();
		}
	}
	
}
