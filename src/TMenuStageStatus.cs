/*
 * Stage status screen for the level stored in the shared global data. Start picks the save records
 * and level properties for the current play mode, names the level and shows only that level's
 * image. It then calls destructionStatus, which lights one of four status frames, scales the
 * progress bar and writes the score text. Both arrays are indexed by the current level, so that
 * index must be in range for both. A shop overlay is created on demand and takes over Escape while
 * it or its message is focused.
 */
using UnityEngine;
using System;


public class TMenuStageStatus : MonoBehaviour
{
	protected GlobalData data;
	protected LevelPropertiesManager levelData;
	protected GameObject StageButton;
	protected GameObject[] centerImage;
	protected GameObject[] statusFrame;
	protected tk2dTextMesh LevelName;
	protected tk2dTextMesh StatusPoints;
	protected GameObject statusBar;
	protected float scoreCheck;
	protected int count;
	protected int i;
	protected float scaleBarAt;
	public Vector3 positionFGStage;
	public Vector3 scaleFGStage;
	public Vector3 scaleStatusBarFull;

	
	//DinoShopScreen
	public GameObject shopScreenPrefab;
	protected TShopScreen shopScreenScript;
	protected Vector3 savedCameraPosition;
	
	protected SaveDataManager save;
	
	public CommonSaveData[] saveDatas;
	public CommonProperties[] dataProperties;
	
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
		
		
		StageButton = GameObject.Find("StageButton");
		data = GlobalData.instance();
		save = SaveDataManager.instance();
		
		// Reads the LevelPropertiesManager component straight from the prefab asset without
		// instantiating it.
		levelData = (((GameObject)Resources.Load( "Prefabs/Globals/LevelDataManager") as GameObject)).GetComponent<LevelPropertiesManager>();
		
		
		// Captured before any overlay moves the camera, then passed to the shop as the position to
		// return to.
		savedCameraPosition = Camera.main.transform.position;
		
		count = 0;
	
		// A mode outside these three leaves both arrays as they were, including any values
		// assigned to the public fields.
		switch(save.currentMode) {
		case (SaveDataManager.ECurrentMode.NORMAL) :
			saveDatas = save.datasNormal;
			dataProperties = levelData.levelsNormal;
			break;
		case (SaveDataManager.ECurrentMode.SURVIVAL) :
			saveDatas = save.datasSurvival;
			dataProperties = levelData.levelsSurvival;
			break;
		case (SaveDataManager.ECurrentMode.CHALLENGE) :
			saveDatas = save.datasChallenge;
			dataProperties = levelData.worldsChallenge;
			break;
		}
	
		centerImage = new GameObject[dataProperties.Length];
		statusFrame = new GameObject[4];
		
		
		statusFrame[0] = GameObject.Find("StatusFrame0");
		statusFrame[1] = GameObject.Find("StatusFrame1");
		statusFrame[2] = GameObject.Find("StatusFrame2");
		statusFrame[3] = GameObject.Find("StatusFrame3");

		
		
		LevelName = GameObject.Find("LevelName").GetComponent<tk2dTextMesh>();
		StatusPoints = GameObject.Find("StatusPoints").GetComponent<tk2dTextMesh>();
		
		// An empty name falls back to a 1-based label, so currentLevel 2 shows "City 3".
		if(dataProperties[data.currentLevel].name == string.Empty) {
			LevelName.text = "City "+(data.currentLevel+1);
			LevelName.Commit();
		} else {
			LevelName.text = ""+dataProperties[data.currentLevel].name;
			LevelName.Commit();
		}
		
		statusBar = GameObject.Find("StatusBar");
	

		// Frames 1 to 3 start hidden, frame 0 is left as it is, and destructionStatus then enables
		// the frame that applies.
		for(i = 1; i < 4; i++) {
			statusFrame[i].renderer.enabled = false;
		}

		// One image is instantiated for every level, but only the current level's image is
		// visible, moved to positionFGStage and scaled to scaleFGStage.
		for(i = 0; i < dataProperties.Length; i ++) {
			if(data.currentLevel == i) {
				centerImage[i] = (GameObject)GameObject.Instantiate(dataProperties[i].worldImage);
				centerImage[i].renderer.enabled = true;
				centerImage[i].transform.position = positionFGStage;
				centerImage[i].transform.localScale = scaleFGStage;
			} else {
				centerImage[i] = (GameObject)GameObject.Instantiate(dataProperties[i].worldImage);
				centerImage[i].renderer.enabled = false;
			}
		}
		
		destructionStatus();
	}
	
	protected void loadIcons()
	{
		
	}
	
	void Update()
	{
		
		// With no shop open this calls onBackHandler once; while the shop or its message is focused,
		// Escape is left to the shop.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			if(shopScreenScript == null) {
				onBackHandler();
				print("Stage status back: nulls");
			} else if(shopScreenScript != null && (shopScreenScript.focused || shopScreenScript.messageScreenFocused)) {
				
			} else {
				print("Stage status back");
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
	
	/// <summary>
	/// Thresholds are quarters of scoreGold: below 25% shows frame 0, 25–50% frame 1, 50% up to
	/// scoreGold frame 2, and scoreGold or more frame 3. With scoreGold 1000, scoreCheck is 250, so
	/// a high score of 600 passes 250 and 500 but not 750 and lights frame 2.
	/// </summary>
	public void destructionStatus()
	{
		scoreCheck = dataProperties[data.currentLevel].scoreGold*.25f;
		if(saveDatas[data.currentLevel].highScore >= scoreCheck) {
			if(saveDatas[data.currentLevel].highScore >= scoreCheck*2) {
				if(saveDatas[data.currentLevel].highScore >= scoreCheck*3) {
					if(saveDatas[data.currentLevel].highScore >= scoreCheck*4) {
						statusFrame[3].renderer.enabled = true;
					} else {
						statusFrame[2].renderer.enabled = true;
					}
				} else {
					statusFrame[2].renderer.enabled = true;
				}
			} else {
				statusFrame[1].renderer.enabled = true;
			}
		} else {
			statusFrame[0].renderer.enabled = true;
		}
		
		scaleStatusBar();
	}
	
	public void clearFrames()
	{
		
		for(i = 1; i < 4; i++) {
			statusFrame[i].renderer.enabled = false;
		}
	}
	
	/// <summary>
	/// Bar width is the high score as a fraction of scoreGold, capped at 1: a high score of 300 out
	/// of 1000 gives 30, then 0.3. The x of scaleStatusBarFull is multiplied in place, so the field
	/// holds the scaled width after the call.
	/// </summary>
	public void scaleStatusBar()
	{
		scaleBarAt = (saveDatas[data.currentLevel].highScore*100f)/dataProperties[data.currentLevel].scoreGold;
		if(scaleBarAt >= 100) {
			scaleBarAt = 1;
		} else {
			scaleBarAt = scaleBarAt/100;
		}
		scaleStatusBarFull.x = scaleStatusBarFull.x*scaleBarAt;
		statusBar.transform.localScale = scaleStatusBarFull;
		updateStatusPoints();
	}
	
	
	
	public void updateStatusPoints()
	{
		// Scores above 99999999 are shown as 99999999, so the number before the slash never
		// exceeds eight digits.
		if(saveDatas[data.currentLevel].highScore > 99999999) {
			StatusPoints.text = "99999999/"+dataProperties[data.currentLevel].scoreGold;
			StatusPoints.Commit();
		} else {
			StatusPoints.text = ""+saveDatas[data.currentLevel].highScore+"/"+dataProperties[data.currentLevel].scoreGold;
			StatusPoints.Commit();
		}

	}
	
	#region Screen Methods
	public void onShopHandler()
	{
		createShopScreen();
	}
	
	public void createShopScreen()
	{
		// The shop is instantiated once and reused, and later calls only refocus it.
		if(shopScreenScript == null) {
			GameObject shopScreenObject = (GameObject)GameObject.Instantiate(shopScreenPrefab);
			shopScreenScript = shopScreenObject.GetComponent<TShopScreen>();
			shopScreenScript.setCameraPositionOnBack(savedCameraPosition.x, savedCameraPosition.y, savedCameraPosition.z);
			shopScreenScript.initPayment();
		} 
		shopScreenScript.focusShopScreen();
		
	}
	
	public void onBackHandler()
	{
		Application.LoadLevel("selectStageMenu");
	}
	
	public void onStartHandler()
	{
		Application.LoadLevel("selectCharacterMenu");
	}
	#endregion
	
}
