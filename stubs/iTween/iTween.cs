// Small replacement for the iTween plug-in (not served by any registry), with only ValueTo between two
// Colors: each frame it sends "onupdate" to "onupdatetarget" with the value reached, and at "time" seconds
// "oncomplete" to "oncompletetarget".
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	float elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		target.AddComponent<iTween>().args = args;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = Math.Min(elapsed / Convert.ToSingle(args["time"]), 1f);
		((GameObject)args["onupdatetarget"]).SendMessage((string)args["onupdate"], Color.Lerp((Color)args["from"], (Color)args["to"], t));
		if (t >= 1f)
		{
			Destroy(this);
			((GameObject)args["oncompletetarget"]).SendMessage((string)args["oncomplete"]);
		}
	}
}
