/*
 * Keeps at most one music object alive through a lazily created instance whose state is static.
 * setMusicTrack loads a prefab from Resources and instantiates it, and destroys the previous track
 * only after both steps succeed, so a bad path leaves the current music in place. Play, stop and
 * mute act on the current track's audio source and do nothing without one.
 */
using UnityEngine;

public class SoundManager
{
	protected static string currentPath;
	protected static GameObject currentTrack;
	
    private SoundManager()
	{
	}

	protected static SoundManager _instance = null;
	
	public static SoundManager instance()
	{	
		if (_instance == null) 
		{
			_instance = new SoundManager();
			currentPath = string.Empty;
			currentTrack = null;
		}
		return _instance;
	}
	
	public void setMusicTrack(string path)
	{
		// Asking for the path already loaded returns early, so the track is not restarted.
		if ( currentPath == path)
		{
			Debug.Log("Error in sound manager: Same path: " + path);
			return;
		}
		GameObject original = (Resources.Load(path) as GameObject);
		if (original == null)
		{
			Debug.Log("Error in sound manager: Invalid Prefab: " + path);
			return;
		}
		GameObject temp = GameObject.Instantiate(original) as GameObject;
		if (temp == null)
		{
			Debug.Log("Error in sound manager: Invalid Track: " + path);
			return;
		}
		
		destroyOldTrack();
		currentTrack = temp;
		currentPath = path;
	}
	
	public void destroyOldTrack()
	{
		if (currentTrack != null)
        {
			GameObject.Destroy(currentTrack);
        }
		currentPath = string.Empty;
	}
	
	public void playMusic()
	{
		if (currentTrack != null)
        {
			currentTrack.audio.Play();
        }
	}
	
	public void stopMusic()
	{
		if (currentTrack != null)
        {
			currentTrack.audio.Stop();
        }
	}
	
	public bool muteMusic
	{
		set
		{
			if (currentTrack != null)
        	{
				currentTrack.audio.mute = value;
        	}
		}
		get
		{
			if (currentTrack != null)
        	{
				return currentTrack.audio.mute;
        	}
			return false;
		}
	}
}
