/*
 * Monster upgrade menu: Start sets the menu music, hides the three stance objects, shows the one
 * that matches the current character with its display name, and prints the DNA count. Two
 * overlays, the shop and the need-more-DNA screen, are each created on first use and refocused
 * afterwards. The need-more-DNA screen calls back into this object by method name to close, to
 * open the shop or to refresh the DNA text. Escape goes back to character select unless one of the
 * overlays is focused.
 */
using UnityEngine;
using System;

public class TMenuUpgrade : MonoBehaviour
{
	protected GameObject dino;
	protected GameObject fly;
	protected GameObject naga;
	protected tk2dTextMesh monsterName;
	protected tk2dTextMesh currentDna;
	protected SaveDataManager save;
	
	public Vector3 positionCameraUpgradeScreen;
	
	//DinoShopScreen
	public GameObject shopScreenPrefab;
	protected TShopScreen shopScreenScript;
	protected GlobalData data;
	protected TNeedMoreDNAScreen needMoreDNAScreenScript;
	public GameObject needMoreDNAScreenPrefab;
	
	protected TTapjoyManager tapjoy;
	
	// Use this for initialization
	void Start ()
	{
		tapjoy = TTapjoyManager.instance();
		
		try {
			tapjoy.hideAdBannerView();
		} catch( System.Exception e ) {
			Debug.Log("Error hidding tapjoy banner");
		}
		
		SoundManager.instance().setMusicTrack("Prefabs/Music/MenuTheme");
	
		data = GlobalData.instance();
		save = SaveDataManager.instance();
		
		dino = GameObject.Find("DinoStance");
		fly = GameObject.Find("FlyStance");
		naga = GameObject.Find("NagaStance");
		
		currentDna = GameObject.Find("CurrentDNA").GetComponent<tk2dTextMesh>();
		monsterName = GameObject.Find("MonsterName").GetComponent<tk2dTextMesh>();
		
		disableMonsters();
		
		// Any other character value still shows the dino stance, with a generic name.
		switch(data.currentCharacter) {
		case (ECharacter.CHARACTER_DINO) :
			dino.active = true;
			monsterName.text = "WALTER";
			monsterName.Commit();
			break;
		case (ECharacter.CHARACTER_NAGA) :
			naga.active = true;
			monsterName.text = "ARIEL";
			monsterName.Commit();
			break;
		case (ECharacter.CHARACTER_FLY) :
			fly.active = true;
			monsterName.text = "TOMMY";
			monsterName.Commit();
			break;
		default :
			dino.active = true;
			monsterName.text = "MONSTER";
			monsterName.Commit();
			break;
		}
		
		updateCurrentDNA();
	}
	
	public void updateCurrentDNA()
	{
		// Commits only when the text actually changes, because this also runs each time the
		// need-more-DNA screen asks for a refresh.
		if(currentDna.text != "x"+save.dna) {
			currentDna.text = "x"+save.dna;
			currentDna.Commit();
		}
	}
	
	public void disableMonsters()
	{
		dino.active = false;
		fly.active = false;
		naga.active = false;
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape)) {
			// With no overlay open, back runs here only.
			if(shopScreenScript == null && needMoreDNAScreenScript == null) {
				onBackHandler();
				print("Upgrade Monster back: nulls");
			}
			else if(shopScreenScript != null && (shopScreenScript.focused || shopScreenScript.messageScreenFocused)) {
				
			} else if(needMoreDNAScreenScript != null && (needMoreDNAScreenScript.focused || needMoreDNAScreenScript.messageScreenFocused)) {
				
			} else {
				// Reached when an overlay exists but neither it nor its message is focused, so
				// Escape still leaves the scene.
				print("Upgrade Monster back");
				onBackHandler();
			}
		}
	}
	
	void FixedUpdate()
	{
		try {
			tapjoy.hideAdBannerView();
		} catch( System.Exception e ) {
			Debug.Log("Error hidding tapjoy banner");
		}
	}
	
	#region Screen methods
	
	public void onShopHandler()
	{
		createShopScreen();
	}
	
	public void createShopScreen()
	{
		if(shopScreenScript == null) {
			GameObject shopScreenObject = (GameObject)GameObject.Instantiate(shopScreenPrefab);
			shopScreenScript = shopScreenObject.GetComponent<TShopScreen>();
			// Both overlays return the camera to positionCameraUpgradeScreen, not to wherever the
			// camera was when they opened.
			shopScreenScript.setCameraPositionOnBack(positionCameraUpgradeScreen.x, positionCameraUpgradeScreen.y, positionCameraUpgradeScreen.z);
			shopScreenScript.initPayment();
		} 
		shopScreenScript.focusShopScreen();
	}
	
	public void createNeedMoreDNAScreen(string text=null)
	{
		if(needMoreDNAScreenScript == null) {
			GameObject needMoreScreen = (GameObject)GameObject.Instantiate(needMoreDNAScreenPrefab);
			needMoreDNAScreenScript = needMoreScreen.GetComponent<TNeedMoreDNAScreen>();
			needMoreDNAScreenScript.setCameraPositionOnBack(positionCameraUpgradeScreen.x, positionCameraUpgradeScreen.y, positionCameraUpgradeScreen.z);
			// The screen delivers these callbacks with SendMessage by name, so each string must
			// match a public method name on this object.
			needMoreDNAScreenScript.setCallBack(this.gameObject, "backNeedMoreDNA");
			needMoreDNAScreenScript.setShopCallBack(this.gameObject, "createShopScreen");
			needMoreDNAScreenScript.setRequestUpdateCallBack(this.gameObject, "updateCurrentDNA");
			needMoreDNAScreenScript.init();
		} 
		
		// A null text keeps whatever message the screen already shows.
		if(text != null) {
			needMoreDNAScreenScript.setMessage(text);
		}
		
		needMoreDNAScreenScript.focusScreen();
	}
	
	public void onBackHandler()
	{
		Application.LoadLevel("selectCharacterMenu");
	}
	
	public void onStartHandler()
	{
		Application.LoadLevel("LoadingLevel");
	}
	
	public void onApplyHandler()
	{
		print("apply");
	}
	
	public void backNeedMoreDNA()
	{
		// Sent by the need-more-DNA screen when it is closed with back; clears the shared
		// shoppingScreen flag.
		GlobalData.instance().shoppingScreen = false;
	}
	#endregion
}
