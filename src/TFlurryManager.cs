using System.Collections.Generic;

/// <summary>
/// The game's wrapper of the analytics service.
/// </summary>
public class TFlurryManager
{
	public static void startFlurrySession(string apiKey)
	{
		FlurryAgent.StartSession(apiKey);
	}
	
	public static void recordEvent(string eventName, Dictionary<string, string> parameters)
	{
		FlurryAgent.LogEvent(eventName, parameters);
	}
}
