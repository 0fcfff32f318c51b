using UnityEngine;
using System.Collections;

public class TimerKiller : MonoBehaviour {
	public float timeToKill = 0.25f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// PoolManager sends this on every spawn, so each reuse gets a fresh timer back to
	/// "SpawningPool".
	/// </summary>
	void OnSpawned(){
		StartCoroutine(delayedKill());
	}
	
	public IEnumerator delayedKill() {
		yield return new WaitForSeconds(timeToKill);
		PoolManager.Pools["SpawningPool"].Despawn(this.transform);
	}
}
