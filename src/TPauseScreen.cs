/*
 * Pause overlay: pauseGame stores the current time scale and freezes time. Resume hides the
 * overlay, reactivates the HUD given by setHUD and restores the saved scale. The menu buttons
 * reset time to normal before loading another scene, and a sound button toggles the global
 * listener volume and saves the choice.
 */
using UnityEngine;

public class TPauseScreen : MonoBehaviour
{
	
	protected GlobalData data;
	protected SaveDataManager save;
	
	protected tk2dButton resumeButton;
	protected tk2dButton mainButton;
	protected tk2dButton characterButton;
	protected tk2dButton soundButton;
	
	protected tk2dAnimatedSprite soundButtonGraphic;
	
	protected GameObject HUD;
	
	protected float savedTimeScale;
	
	// Use this for initialization
	void Start ()
	{
		data = GlobalData.instance();
		save = SaveDataManager.instance();
		
		soundButtonGraphic = GameObject.Find("SoundButtonGraphic").GetComponent<tk2dAnimatedSprite>();
		
		soundButton = GameObject.Find("SoundButton").GetComponent<tk2dButton>();
		// Buttons are wired here by message name, so each messageName must match a public method
		// below.
		soundButton.targetObject = this.gameObject;
		soundButton.messageName = "onSoundHandler";
	
		resumeButton = GameObject.Find("ResumeButton").GetComponent<tk2dButton>();
		resumeButton.targetObject = this.gameObject;
		resumeButton.messageName = "resumeButtonHandler";
		
		mainButton = GameObject.Find("MainMenuButton").GetComponent<tk2dButton>();
		mainButton.targetObject = this.gameObject;
		mainButton.messageName = "mainButtonHandler";
		
		characterButton = GameObject.Find("ChangeCharacterButton").GetComponent<tk2dButton>();
		characterButton.targetObject = this.gameObject;
		characterButton.messageName = "characterButtonHandler";
		
		updateSoundButtonGraphic();
		
		savedTimeScale = 1.0f;
	}
	
	public void updateSoundButtonGraphic()
	{
		if(soundButtonGraphic != null) {
			if(AudioListener.volume == 0.0f) {
				soundButtonGraphic.Play("soundoff");
			} else {
				soundButtonGraphic.Play("soundon");
			}
		}
	}
	
	public void onSoundHandler()
	{
		print("sound on / off");
		if(AudioListener.volume == 0.0f) {
			AudioListener.volume = 1.0f;
		} else {
			AudioListener.volume = 0.0f;
		}
		
		updateSoundButtonGraphic();
		
		// soundEnabled is saved as true only when the volume is exactly 1.
		save.soundEnabled = AudioListener.volume == 1.0f;
		save.saveData();
	}
	
	public void pauseGame()
	{
		savedTimeScale = Time.timeScale;
		updateSoundButtonGraphic();
		Time.timeScale = 0.0f;
	}
	
	public void resumeGame()
	{
		this.gameObject.SetActiveRecursively(false);
		// setHUD must be called before this, because HUD is not assigned anywhere else.
		HUD.SetActiveRecursively(true);
		Time.timeScale = savedTimeScale;
	}
	
	public void setHUD(GameObject HUD)
	{
		this.HUD = HUD;
	}
	
	public void resumeButtonHandler()
	{
		resumeGame();
	}
	
	public void mainButtonHandler()
	{
		print("MAIN");
		// Time.timeScale is global and carries over scene loads, so it is reset to 1 before
		// leaving a paused game.
		Time.timeScale = 1.0f;
		Application.LoadLevel("mainMenu");
	}
	
	public void characterButtonHandler()
	{
		print("CHARACTER");
		Time.timeScale = 1.0f;
		Application.LoadLevel("selectCharacterMenu");
	}
	
	
	
	void Update()
	{
		Debug.Log("pause screen: "+this.enabled);
		// Escape resumes, the same as the resume button.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			resumeButtonHandler();
		}
	}
}
