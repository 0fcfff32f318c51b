using UnityEngine;

public class Test : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Only fires for moves made through a CharacterController.
	/// </summary>
	void OnControllerColliderHit(ControllerColliderHit hit){
		print ("hit");
	}
	
	void OnCollisionEnter(Collision collision){
		print ("hit 2");
	}
	
	void OnCollisionStay(Collision collisionInfo) {
		print ("hit stay");
	}
}
