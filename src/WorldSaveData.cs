/*
 * Serializable CommonSaveData record that also holds an array of LevelSaveData.
 */
using System;

[Serializable]
public class WorldSaveData : CommonSaveData
{
	public LevelSaveData[] datas;
}
