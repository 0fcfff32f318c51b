// The host's part of the engine stand-in (Unity is not here and is not rebuilt): what Unity's player does
// around the scripts. The start (example/) and the tests call it: they step frames, hold keys and reset.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		internal static int frame;
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static string levelToLoad;
		static List<KeyCode> held = new List<KeyCode>();

		/// <summary>Host-side: set by Application.Quit.</summary>
		public static bool quit;

		/// <summary>Host-side setting: where Application.persistentDataPath points; null for the default.</summary>
		public static string dataPath;

		/// <summary>Host-side: the key reads as pressed (Input.GetKeyDown) during the next frame.</summary>
		public static void HoldKey(KeyCode key)
		{
			held.Add(key);
		}

		/// <summary>
		/// Host-side: plays one frame of the given length. Start runs before a script's first update, then
		/// FixedUpdate and Update reach every enabled script of the active scene objects, then the
		/// coroutines go on; a level asked for is loaded at the end, destroying every scene object that
		/// DontDestroyOnLoad does not keep.
		/// </summary>
		public static void Step(float seconds)
		{
			frame++;
			Input.down = held;
			held = new List<KeyCode>();
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<Component> scripts = new List<Component>();
			foreach (GameObject gameObject in GameObject.scene)
			{
				scripts.AddRange(gameObject.components);
			}
			foreach (string message in new[] { "Start", "FixedUpdate", "Update" })
			{
				foreach (Component script in scripts)
				{
					Behaviour behaviour = script as Behaviour;
					if (script.destroyed || !script.gameObject.activeInHierarchy || behaviour != null && !behaviour.enabled || script.started != (message != "Start"))
					{
						continue;
					}
					script.started = true;
					GameObject.call(script, message, null);
				}
			}
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				if (coroutine.owner == null || !coroutine.owner.gameObject.activeInHierarchy || coroutine.due && !coroutine.advance())
				{
					coroutines.Remove(coroutine);
				}
			}
			if (levelToLoad != null)
			{
				destroyScene(false);
				Application.loadedLevelName = levelToLoad;
				levelToLoad = null;
			}
			Input.down.Clear();
		}

		/// <summary>Host-side, for tests: an empty scene and the engine's settings as at launch.</summary>
		public static void Reset()
		{
			destroyScene(true);
			coroutines.Clear();
			held.Clear();
			levelToLoad = null;
			quit = false;
			Application.loadedLevelName = "";
			Time.timeScale = 1f;
			Time.time = 0f;
			AudioListener.volume = 1f;
			QualitySettings.level = QualitySettings.names.Length - 1;
		}

		static void destroyScene(bool all)
		{
			foreach (GameObject gameObject in GameObject.scene.ToArray())
			{
				if (gameObject.transform.parent == null && (all || !gameObject.kept))
				{
					Object.Destroy(gameObject);
				}
			}
		}
	}
}
