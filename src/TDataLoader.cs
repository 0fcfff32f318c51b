/*
 * Start builds a hidden quit/OK message screen and loads the save, then either continues to
 * startGame or shows the screen, offering quit for a missing loader and quit or reset for a
 * corrupted save. startGame applies the saved sound and quality, then starts the analytics and ad
 * sessions; the ad service's callback, or an exception from either start, calls changeState.
 * changeState acts once, updates the banner timestamp and first-time flag, and loads SplashScreen.
 */
using UnityEngine;
using System;
public class TDataLoader : MonoBehaviour 
{
	protected TMessageCancelOKScreen messageScreenScript;
	protected SaveDataManager save;
	protected TTapjoyManager tapjoy;
	/// <summary>
	/// Set by the first changeState call so later calls, from the callback or a caught exception,
	/// do nothing.
	/// </summary>
	protected bool stateChanged = false;
	// Use this for initialization
	protected void Start () 
	{
		tapjoy = TTapjoyManager.instance();
        print("Loading data");
        GameObject messageScreen = Resources.Load("Prefabs/Interface/MessageScreenQuitOK") as GameObject;
		messageScreenScript = (GameObject.Instantiate(messageScreen) as GameObject).GetComponent<TMessageCancelOKScreen>();
		messageScreenScript.transform.parent = transform;
		Vector3 pos = messageScreenScript.transform.localPosition;
		pos.x = 0f;
        pos.y = 0f;
        pos.z = pos.z;
		messageScreenScript.transform.localPosition = pos;
		messageScreenScript.setCameraPositionOnBack(transform.position.x, transform.position.y, Camera.main.transform.position.z);
		// Hidden until loadData reports a problem.
		messageScreenScript.gameObject.SetActiveRecursively(false);
		
		TUtils.printDeviceInfo();

        save = SaveDataManager.instance();
        SaveDataManager.ESaveStatus save_status = save.loadData();

        switch (save_status)
        {
			case SaveDataManager.ESaveStatus.SUCCESSFUL_LOADED:
				startGame();
				break;
            case SaveDataManager.ESaveStatus.NEW_SAVE:
                startGame();
                break;
			case SaveDataManager.ESaveStatus.DATA_LOADER_NOT_FOUND:               
                messageScreenScript.gameObject.SetActiveRecursively(true);
                messageScreenScript.setCallBackCancel(gameObject, "messageScreenQuitHandler");
                messageScreenScript.setMessage("Cannot initialize save system");
                messageScreenScript.focusScreen();
                break;
            case SaveDataManager.ESaveStatus.CORRUPTED_FILE:
                messageScreenScript.gameObject.SetActiveRecursively(true);
                messageScreenScript.setCallBackCancel(gameObject, "messageScreenQuitHandler");
				messageScreenScript.setCallBackOK(gameObject, "messageScreenOKHandler");
                messageScreenScript.setMessage("Corrupted save file.\n Reset the save file?");
                messageScreenScript.focusScreen();
                break;
        }
		
	}

    private void messageScreenQuitHandler()
    {
        Application.Quit();
    }
	/// <summary>
	/// Overwrites slot 0 with defaults, then continues as for a new save.
	/// </summary>
	private void messageScreenOKHandler()
	{
		save.createNewSaveData();
		startGame();
	}

	private void startGame()
	{
		if (save.soundEnabled) 
		{
			AudioListener.volume = 1.0f;
		}
		else
		{
			AudioListener.volume = 0.0f;
		}
		
		TUtils.analizeGraphicSettings();
		
		// Caps the saved quality at the level TUtils maps lockedQuality to: if that maps to 2, a
		// saved 4 becomes 0 while a saved 2 is kept.
		if (save.quality > TUtils.getQualityTranslator()[TUtils.lockedQuality])
		{
			save.quality = 0;
		}
		QualitySettings.SetQualityLevel(save.quality);
		Debug.Log("Quality level: " + save.quality);
		
		try
		{
			TFlurryManager.startFlurrySession("YOUR_FLURRY_API_KEY");
		}
		catch(Exception e)
		{     
			Debug.Log("Error initializing flurry api: " + e.Message);
			// An init failure moves straight on so startup never stalls; changeState runs only once,
			// so the ad service's callback then changes nothing.
			changeState();
		}
		
		try
		{
			tapjoy.initialize("YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY", onTapjoyInitializationFinished);
		}
		catch(Exception e)
		{     
			Debug.Log("Error initializing tapjoy api: " + e.Message);
			changeState();
		}
	}
	
	public void onTapjoyInitializationFinished(bool success, string reason)
	{
		if (success)
		{
			Debug.Log("Tapjoy initialized");
		}
		else 
		{
			Debug.Log("Tapjoy failed to initialize: " + reason);
		}
		changeState();
	}
	
	
	/// <summary>
	/// Returns true when more than four hours (4/24 ≈ 0.1667 days) have passed since timeForBanner
	/// or when the stored time is in the future; 5 hours gives 0.208 and true, 3 hours gives 0.125
	/// and false. A true result also moves timeForBanner to now and writes the save, so each call
	/// that returns true starts a new window.
	/// </summary>
	protected bool fourHoursElapsed()
	{
		DateTime currentTime = System.DateTime.Now;
		double timeElapsed = currentTime.Subtract(save.timeForBanner).TotalDays;
		double fourHousAsDays = 0.16666666666666666;
		Debug.Log("TIME: " + fourHousAsDays);
		if ( (timeElapsed > fourHousAsDays)  || (timeElapsed < 0.0) )
		{
			save.timeForBanner = System.DateTime.Now;
            DataGame.writeSaveGame(0);
			return true;				
		}
		return false;
	}
	
	public void changeState()
	{	
		if (stateChanged)
		{
			return;
		}
		stateChanged = true;
		// fourHoursElapsed is evaluated first, so its timestamp update happens even on the first
		// run; on that run the flag is cleared and saved, and either way SplashScreen is loaded.
		if (fourHoursElapsed() && !save.firstTimeBanner)
		{			
			Application.LoadLevel("SplashScreen");
		}
		else
		{
			if (save.firstTimeBanner)
			{
				save.firstTimeBanner = false;
				DataGame.writeSaveGame(0);
			}
			Application.LoadLevel("SplashScreen");
		}	
	}

	// Update is called once per frame
	void Update () 
	{
	}

}
