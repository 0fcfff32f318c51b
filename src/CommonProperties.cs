using UnityEngine;
using System;

/// <summary>
/// Catalog entry of one stage: its name, image, medal scores and the medals it asks for.
/// </summary>
[Serializable]
public class CommonProperties
{
	public string name = string.Empty;
	public GameObject worldImage;
	
	public int scoreBronze;
	public int scoreSilver;
	public int scoreGold;
	public int scoreDeveloper;
	
	public int bronzeMedalsRequired;
	public int silverMedalsRequired;
	public int goldMedalsRequired;
	
	/// <summary>
	/// The medals asked for, in the unit of SaveDataManager.totalMedalsAsOneType: a gold run counts
	/// three medals and a silver run two.
	/// </summary>
	public int getMedalRequirementAsOne()
	{
		return bronzeMedalsRequired + silverMedalsRequired * 2 + goldMedalsRequired * 3;
	}
}
