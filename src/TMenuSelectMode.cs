/*
 * Mode-select menu: keeps the ad banner hidden, stores the chosen play mode in the shared save
 * manager and loads the stage-select scene, while Escape returns to the main menu.
 */
using UnityEngine;
using System;

public class TMenuSelectMode : MonoBehaviour
{
	protected GlobalData data;
	protected SaveDataManager save;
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
		
		data = GlobalData.instance();
		save = SaveDataManager.instance();
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape)) {
			onBackHandler();
		}
	}
	
	/// <summary>
	/// The banner is hidden in Start and again on every physics step, so a banner shown after the
	/// scene starts is hidden on the next step.
	/// </summary>
	void FixedUpdate()
	{
		try {
			tapjoy.hideAdBannerView();
		} catch( System.Exception e ) {
			Debug.Log("Error hidding tapjoy banner");
		}
	}

	public void onCampaingHandler()
	{
		save.currentMode = SaveDataManager.ECurrentMode.NORMAL;
		Application.LoadLevel("selectStageMenu");
	}
	
	public void onSurvivalHandler()
	{
		save.currentMode = SaveDataManager.ECurrentMode.SURVIVAL;
		Application.LoadLevel("selectStageMenu");
	}
	
	public void onChallengeHandler()
	{
	}
	
	public void onBackHandler()
	{
		Application.LoadLevel("mainMenu");
	}
	
}
