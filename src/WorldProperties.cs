/*
 * Serializable CommonProperties entry that also holds an array of LevelProperties.
 */
using System;

[Serializable]
public class WorldProperties : CommonProperties
{
	public LevelProperties[] levels;
}
