/*
 * Plays its sound through ProjectManager after delay each time the object is enabled, if
 * PlaySoundOnStart is set, and stops that sound on disable or when StopSound is called.
 */
using UnityEngine;

public class PlaySoundofObject : MonoBehaviour
{
	public SoundName name;
	public bool PlaySoundOnStart = false;
	public float delay = 0f;

	void OnEnable()
	{
		if (PlaySoundOnStart)
		{
			Invoke("SoundOfObject", delay);
		}
	}

	void SoundOfObject()
	{
		ProjectManager.PlaySound(name, false, 0f);
	}

	public void StopSound()
	{
		ProjectManager.StopSound(name);
	}

	void OnDisable()
	{
		ProjectManager.StopSound(name);
	}

}
