using System;
using UnityEngine;

/// <summary>
/// The start: plays the host's part for the start scene. It makes the scene's "Main Camera" and
/// "DataLoader", then steps frames until the game loads another level or quits. While the game waits,
/// each line read from standard input names a button in the scene to click.
/// </summary>
public class Program
{
	public static void Main()
	{
		new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
		new GameObject("DataLoader").AddComponent<TDataLoader>();
		for (int frame = 1; Application.loadedLevelName == "" && !Host.quit; frame++)
		{
			Host.Step(1f / 60f);
			if (frame % 60 == 0 && Application.loadedLevelName == "" && !Host.quit)
			{
				string line = Console.ReadLine();
				if (line == null)
				{
					return;
				}
				GameObject button = GameObject.Find(line.Trim());
				if (button != null && button.GetComponent<tk2dButton>() != null)
				{
					button.GetComponent<tk2dButton>().Click();
				}
			}
		}
		Debug.Log(Host.quit ? "Quit" : "Loaded level: " + Application.loadedLevelName);
	}
}
