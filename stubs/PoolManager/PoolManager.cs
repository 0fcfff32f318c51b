// Small replacement for the PoolManager plug-in (not served by any registry). A SpawnPool is made by its
// scene and registers under its poolName; it hands back despawned instances before making new ones.
using System.Collections.Generic;
using UnityEngine;

public static class PoolManager
{
	public static Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
}

public class SpawnPool : MonoBehaviour
{
	public string poolName = "";
	Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();
	List<Transform> despawned = new List<Transform>();

	void Awake()
	{
		PoolManager.Pools[poolName] = this;
	}

	void OnDestroy()
	{
		PoolManager.Pools.Remove(poolName);
	}

	/// <summary>Takes back a despawned instance of the prefab, or instantiates one; activates it and sends OnSpawned.</summary>
	public Transform Spawn(Transform prefab)
	{
		Transform instance = despawned.Find(candidate => prefabOf[candidate] == prefab);
		if (instance == null)
		{
			instance = (Transform)Instantiate(prefab);
			instance.parent = transform;
			prefabOf[instance] = prefab;
		}
		despawned.Remove(instance);
		instance.gameObject.SetActiveRecursively(true);
		instance.gameObject.SendMessage("OnSpawned");
		return instance;
	}

	/// <summary>Sends OnDespawned and deactivates the instance until it is spawned again.</summary>
	public void Despawn(Transform instance)
	{
		instance.gameObject.SendMessage("OnDespawned");
		instance.gameObject.SetActiveRecursively(false);
		despawned.Add(instance);
	}
}
