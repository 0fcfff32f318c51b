using System;

/// <summary>
/// Saved progress of one stage: the best score of each monster and its flags.
/// </summary>
[Serializable]
public class CommonSaveData
{
	public int scoreDino;
	public int scoreNaga;
	public int scoreFly;
	public int scoreBear;
	public int scoreHydra;
	public bool completed;
	public bool locked;
	public bool viewed;
	
	/// <summary>
	/// The best of the five monsters' scores; it is not saved.
	/// </summary>
	public int highScore
	{
		get
		{
			return Math.Max(Math.Max(Math.Max(scoreDino, scoreNaga), Math.Max(scoreFly, scoreBear)), scoreHydra);
		}
	}
}
