/*
 * Caches the save instance on start and, whenever xOfferFinished is called with any result, logs
 * it and loads the SplashScreen scene.
 */
using UnityEngine;

public class T6WavesDailyOffer : MonoBehaviour {
	
	protected SaveDataManager save;
	protected TTapjoyManager tapjoy;
	
	// Use this for initialization
	protected void Start () 
	{
		save = SaveDataManager.instance();		
        print("Daily Offer");
	}
	
	public void xOfferFinished(bool success, string reason)
	{
		print ("x Offer Finished: " + success + " reason: " + reason);
		startGame();		
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	
	private void startGame()
	{
				
		Application.LoadLevel("SplashScreen");
	}
}
