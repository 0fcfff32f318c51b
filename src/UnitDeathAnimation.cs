/*
 * Launches a pooled unit with a random spin and velocity through its child FlixelPhysics, then
 * despawns it to "SpawningPool" after timeToKill seconds. OnSpawned clears flying and starts the
 * timer, and the next Update applies the launch once.
 */
using UnityEngine;
using System.Collections;

public class UnitDeathAnimation : MonoBehaviour {
	public float timeToKill = 0.25f;
	protected bool flying = false;
	protected float minAngularVelocity = 5f;
	protected float maxAngularVelocity = 10f;
	protected float minVelocityX = 30f;
	protected float maxVelocityX = 70f;
	protected float minVelocityY = 10f;
	protected float maxVelocityY = 30f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(!flying) {
			sendFlying();
			flying = true;
		}
	}
	
	void OnSpawned() {
		StartCoroutine(delayedKill());
		// Clearing this on each spawn lets a reused instance be launched again.
		this.flying = false;
	}
	
	public void sendFlying(){
		FlixelPhysics flixelPhysics; 
		flixelPhysics = this.GetComponentInChildren<FlixelPhysics>();
		
		flixelPhysics.angularVelocity = Random.Range(minAngularVelocity, maxAngularVelocity);
		flixelPhysics.velocityX = Random.Range(minVelocityX, maxVelocityX);
		flixelPhysics.velocityY = Random.Range(minVelocityY, maxVelocityY);	
		// Turns gravity off and uses a fixed -60 Y acceleration instead. The initial Y speed of
		// 10–30 is pulled down by that.
		flixelPhysics.gravity = 0;
		flixelPhysics.accelerationY = -60;
	}
	
	public IEnumerator delayedKill() {
		yield return new WaitForSeconds(timeToKill);
		PoolManager.Pools["SpawningPool"].Despawn(this.transform);
	}
}
