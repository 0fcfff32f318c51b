using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the host's part for a test: an empty scene with its "Main Camera", a new save folder, the
/// game's singletons as at launch, and the log captured.
/// </summary>
public class Scene : IDisposable
{
	public readonly StringWriter log = new StringWriter();
	public readonly Camera camera;

	public Scene()
	{
		Host.Reset();
		Host.dataPath = Directory.CreateTempSubdirectory().FullName;
		resetGame();
		Console.SetOut(log);
		camera = add<Camera>("Main Camera");
		camera.transform.position = new Vector3(0, 0, -10);
	}

	/// <summary>The game's static state as at launch, as a new run of the game finds it.</summary>
	public static void resetGame()
	{
		foreach (Type type in new[] { typeof(SaveDataManager), typeof(TTapjoyManager), typeof(GlobalData), typeof(SoundManager), typeof(TapjoyPlugin) })
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (!field.IsLiteral && !field.IsInitOnly)
				{
					field.SetValue(null, null);
				}
			}
		}
		typeof(DataGame).GetField("corruptFile", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new bool[1]);
	}

	public static T add<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	public static void step(int frames = 1, float seconds = 0.02f)
	{
		for (int i = 0; i < frames; i++)
		{
			Host.Step(seconds);
		}
	}

	public static void press(KeyCode key)
	{
		Host.HoldKey(key);
		Host.Step(0.02f);
	}

	public static void click(string button)
	{
		GameObject.Find(button).GetComponent<tk2dButton>().Click();
	}

	public static void assertCamera(float x, float y)
	{
		Xunit.Assert.Equal(new Vector3(x, y, -10).ToString(), Camera.main.transform.position.ToString());
	}

	/// <summary>A new save, as the start-up writes it.</summary>
	public static SaveDataManager newSave()
	{
		SaveDataManager save = SaveDataManager.instance();
		save.createNewSaveData();
		return save;
	}

	public static string savePath { get { return DataGame.getSaveGameSlotFilePath(0); } }

	static string key { get { return (string)typeof(DataGame).GetField("key", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null); } }

	public static XmlDocument readSave()
	{
		XmlDocument document = new XmlDocument();
		document.LoadXml(TEncryptor.decryptAndDecodeFromBase64(File.ReadAllText(savePath), key));
		return document;
	}

	public static void writeSave(XmlDocument document)
	{
		File.WriteAllText(savePath, TEncryptor.encryptAndEncodeToBase64(document.OuterXml, key));
	}

	public void Dispose()
	{
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		Directory.Delete(Host.dataPath, true);
		Host.dataPath = null;
	}
}

/// <summary>A scene object that records the messages that the game's callbacks send it.</summary>
public class Receiver : MonoBehaviour
{
	public List<string> calls = new List<string>();

	void onOK() { calls.Add("ok"); }
	void onCancel() { calls.Add("cancel"); }
	void onBack() { calls.Add("back"); }
	void onShop() { calls.Add("shop"); }
}
