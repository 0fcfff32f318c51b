/*
 * Fades the "MeldazoImg" sprite in from transparent, holds it, fades it out, then loads the
 * "SplashScreen" scene. iTween runs each fade and calls oneColorUpdate and a completion method by
 * name on this object, so those method names must match the strings in the hashes.
 */
using UnityEngine;
using System.Collections;

public class MeldazoScene : MonoBehaviour {
	
	private Color alphaZero = new Color(1, 1, 1, 0);
	private Color alphaOne = new Color(1, 1, 1, 1);
	/// <summary>
	/// Each fade takes 0.8 s and the hold takes 0.8 × 2.5 = 2 s, so the sequence lasts about 3.6 s.
	/// </summary>
	private float fadeInOutDuration = 0.8f;
	private tk2dSprite logo;
	
	// Use this for initialization
	void Start () {
		// The scene must contain "MeldazoImg" with a tk2dSprite.
		logo  = GameObject.Find ("MeldazoImg").GetComponent<tk2dSprite> ();
		// Starts invisible so the logo shows no opaque frame before the first tween update.
		logo.color = alphaZero;
		iTween.ValueTo(logo.gameObject, iTween.Hash("from", alphaZero, "to", alphaOne, 
			                                        "time", fadeInOutDuration, "onupdatetarget", this.gameObject, 
			                                        "onupdate", "oneColorUpdate", "oncompletetarget", this.gameObject, 
			                                        "oncomplete", "oneColorOneComplete"));
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	public void oneColorUpdate(Color value){
		logo.color = value;
	}
	
	public void oneColorOneComplete() {
		// Sets full opacity directly instead of keeping the last interpolated value.
		logo.color = alphaOne;
		StartCoroutine (oneWait ());
	}
	
	IEnumerator oneWait(){
		yield return new WaitForSeconds(fadeInOutDuration * 2.5f);
		iTween.ValueTo(logo.gameObject, iTween.Hash("from", alphaOne, "to", alphaZero, 
			                                        "time", fadeInOutDuration, "onupdatetarget", this.gameObject, 
			                                        "onupdate", "oneColorUpdate", "oncompletetarget", this.gameObject, 
			                                        "oncomplete", "oneColorZeroComplete"));
	}
	
	public void oneColorZeroComplete() {
		// Runs only after the fade-out tween completes.
		Application.LoadLevel("SplashScreen");
	}
}
