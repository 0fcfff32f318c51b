// Plain stand-in for the analytics service's SDK (a remote service, not rebuilt): it logs the session and
// each event with its parameters.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class FlurryAgent
{
	public static void StartSession(string apiKey)
	{
		Debug.Log("Analytics session started: " + apiKey);
	}

	public static void LogEvent(string eventName, Dictionary<string, string> parameters)
	{
		Debug.Log("Analytics event: " + eventName + " " + string.Join(", ", parameters.Select(pair => pair.Key + "=" + pair.Value)));
	}
}
