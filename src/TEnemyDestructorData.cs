/*
 * Holds per-enemy destruction settings as public fields with defaults: prefab references, point
 * and combo values, min/max angular and X/Y velocity pairs, an explosion offset, death and
 * explosion types and a mana drop. [Serializable] lets Unity store and edit an instance inline as
 * a field of a component.
 */
using UnityEngine;
using System;

[Serializable]
public class TEnemyDestructorData
{
	public GameObject scorePrefab;
	public GameObject crystalPrefab;
	
	public GameObject explosionPrefab;
	public GameObject explosionAtomicPrefab;
	public GameObject explosionBombPrefab;
	
	public AudioSource explosionBombSoundPrefab;
	
	public GameObject explosionParticlePrefab;
	
	public int points = 100;
	public int comboIncrement = 1;
	public int comboPoints = 10;
	
	public Vector3 explosionAtomicOffset = new Vector3(0, 0.75f, 0);
	
	public float minAngularVelocity = 5.0f;
	public float maxAngularVelocity = 10.0f;
	
	public float minVelocityX = 20.0f;
	public float maxVelocityX = 40.0f;
	
	public float minVelocityY = 15.0f;
	public float maxVelocityY = 30.0f;
	
	public EDeathType deathType = EDeathType.DEATH_TYPE_NORMAL;
	
	public TEnemyDestructor.EExplosionType explosionType = TEnemyDestructor.EExplosionType.EXPLOSION_TYPE_FLYING;
	
	public float manaDrop = 10.0f;
}
