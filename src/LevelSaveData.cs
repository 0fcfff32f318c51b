/*
 * Serializable CommonSaveData subclass that adds one flag, perfect, to its record.
 */
using System;

[Serializable]
public class LevelSaveData : CommonSaveData
{
	public bool perfect;
}
