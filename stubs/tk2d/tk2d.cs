// Small replacement for the 2D Toolkit plug-in (not served by any registry), with only what the game calls:
// sprites keep their color, text meshes log what they draw, buttons send their message when the host clicks.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";

	/// <summary>Draws the text: here, logs the object's name and its text.</summary>
	public void Commit()
	{
		Debug.Log(name + ": " + text);
	}
}

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName = "";
	public float targetScale = 1.1f;

	/// <summary>Host-side: the player's click, which sends messageName to targetObject.</summary>
	public void Click()
	{
		if (gameObject.activeInHierarchy && targetObject != null && messageName != "")
		{
			targetObject.SendMessage(messageName);
		}
	}
}

public class tk2dAnimatedSprite : MonoBehaviour
{
	public string CurrentClipName;

	public void Play(string name)
	{
		CurrentClipName = name;
	}
}
