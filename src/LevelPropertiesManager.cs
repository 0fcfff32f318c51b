using UnityEngine;

/// <summary>
/// The level catalog, held by the Prefabs/Globals/LevelDataManager prefab.
/// </summary>
public class LevelPropertiesManager : MonoBehaviour
{
	public LevelProperties[] levelsNormal;
	public LevelProperties[] levelsSurvival;
	public WorldProperties[] worldsChallenge;
}
