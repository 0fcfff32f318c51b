// Stand-ins for Unity's static services (Unity is not here and is not rebuilt): Input, Time, Random, Debug,
// Application, AndroidJNI, QualitySettings, AudioListener and SystemInfo, for the calls the game makes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public static class Input
	{
		internal static List<KeyCode> down = new List<KeyCode>();

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		/// <summary>Under the user's local application data (XDG_DATA_HOME, else HOME's); Host.dataPath overrides it.</summary>
		public static string persistentDataPath
		{
			get { return Host.dataPath ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity3d", "Game"); }
		}

		public static bool isWebPlayer { get { return false; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>The level is loaded at the end of the frame (see Host.Step).</summary>
		public static void LoadLevel(string name)
		{
			Host.levelToLoad = name;
		}

		public static void Quit()
		{
			Host.quit = true;
		}
	}

	public static class AndroidJNI
	{
		public static int AttachCurrentThread()
		{
			return 0;
		}
	}

	public static class QualitySettings
	{
		public static readonly string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		internal static int level = names.Length - 1;

		public static int GetQualityLevel()
		{
			return level;
		}

		public static void SetQualityLevel(int index)
		{
			level = Math.Clamp(index, 0, names.Length - 1);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	/// <summary>This machine's figures.</summary>
	public static class SystemInfo
	{
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
		public static string deviceModel { get { return RuntimeInformation.OSArchitecture + " " + Environment.MachineName; } }
		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
	}
}
