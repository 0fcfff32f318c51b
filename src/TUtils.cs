using UnityEngine;

/// <summary>
/// Device and scene helpers shared by the scripts.
/// </summary>
public class TUtils
{
	/// <summary>
	/// The highest quality tier that this device may use (0 low, 1 medium, 2 high), set by
	/// analizeGraphicSettings.
	/// </summary>
	public static int lockedQuality = 0;
	
	public static void analizeGraphicSettings()
	{
		if (SystemInfo.processorCount >= 4 && SystemInfo.systemMemorySize >= 2048)
		{
			lockedQuality = 2;
		}
		else if (SystemInfo.processorCount >= 2 && SystemInfo.systemMemorySize >= 1024)
		{
			lockedQuality = 1;
		}
		else
		{
			lockedQuality = 0;
		}
		Debug.Log("Locked quality: " + lockedQuality);
	}
	
	/// <summary>
	/// The QualitySettings level of each tier: Fastest, Simple and Good.
	/// </summary>
	public static int[] getQualityTranslator()
	{
		return new int[] { 0, 2, 3 };
	}
	
	public static void setGraphicSettings()
	{
		QualitySettings.SetQualityLevel(getQualityTranslator()[lockedQuality]);
	}
	
	public static void printDeviceInfo()
	{
		Debug.Log("Device: " + SystemInfo.deviceModel + ", " + SystemInfo.operatingSystem + ", processors: " + SystemInfo.processorCount + ", memory: " + SystemInfo.systemMemorySize + " MB");
	}
	
	/// <summary>
	/// The descendant of parent with that name, inactive ones included, or null.
	/// </summary>
	public static GameObject findChild(GameObject parent, string name)
	{
		for (int i = 0; i < parent.transform.childCount; i++)
		{
			GameObject child = parent.transform.GetChild(i).gameObject;
			if (child.name == name)
			{
				return child;
			}
			GameObject found = findChild(child, name);
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}
}
