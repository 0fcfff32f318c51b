/*
 * Serializable record of one unlock flag and three integer levels.
 */
using System;

[Serializable]
public class MonsterSaveData
{
	public bool unlocked;
	public int overdriveDurationLevel;
	public int overdriveSpeedLevel;
	public int lifeLevel;
}
