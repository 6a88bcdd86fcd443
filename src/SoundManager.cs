/*
 * Keeps a serialized list pairing SoundName ids with AudioSources, and plays, stops or returns
 * sources by id. Awake registers the instance as ProjectManager.MFX and keeps its object across
 * scene loads, so the static helpers reach it from any scene. Each lookup uses List.Find, which
 * returns the first entry with a matching id, or null. StopAllSound and PlayAllSounds mute and
 * unmute globally through AudioListener.volume without touching individual sources.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One inspector entry pairing an AudioSource with its id. With duplicate ids, Find reaches only
/// the first entry.
/// </summary>
[System.Serializable]
public class SoundClass
{
	public AudioSource soundClip;
	public SoundName id;
}

public class SoundManager : MonoBehaviour
{
	[SerializeField]
	private List<SoundClass> Sounds;

	void Awake()
	{
        // Writes 1 to the "SoundVal" preference every time this object wakes.
        PlayerPrefs.SetInt("SoundVal", 1);
        ProjectManager.MFX = this;
		DontDestroyOnLoad(gameObject);
	}

	public void StopAllSound()
	{
		AudioListener.volume = 0f;
	}


    public void PlayAllSounds()
    {
        AudioListener.volume = 1f;
    }

    public void Play(SoundName n, float delayTime, bool isLoop)
    {
        // If no entry has id n, Find returns null and reading soundClip throws a
        // NullReferenceException.
        SoundClass s = Sounds.Find(x => x.id == n);
        s.soundClip.PlayDelayed(delayTime);

        // This only ever sets loop to true, so a source made looping stays looping on later calls
        // of this overload.
        if (isLoop)
        {
            s.soundClip.loop = true;
        }
    }

    //Play() just plays soundClip
    public void Play(SoundName n)
	{
		SoundClass s = Sounds.Find(x => x.id == n);
		s.soundClip.Play();
	}

	//PlayDelayed()
	public void Play(SoundName n, float delayTime)
	{
		SoundClass s = Sounds.Find(x => x.id == n);
		s.soundClip.PlayDelayed(delayTime);
	}

	//Play() overloaded
	public void Play(SoundName n, bool isLoop)
	{
		SoundClass s = Sounds.Find(x => x.id == n);
		if (s.soundClip != null)
			s.soundClip.Play();
		
		if (isLoop)
		{
			s.soundClip.loop = true;
		}
	}

	//PlayDelayed() for an array of sounds
	public void Play(SoundName[] soundNames, bool isLoop, float delayTime)
	{
		foreach(SoundName sn in soundNames)
		{
			SoundClass s = Sounds.Find(x => x.id == sn);
			s.soundClip.PlayDelayed(delayTime);

			if (isLoop)
			{
				s.soundClip.loop = true;
			}
		}
	}

    public void Play(SoundName[] soundNames, float delayTime)
    {
        foreach (SoundName sn in soundNames)
        {
            SoundClass s = Sounds.Find(X => X.id == sn);
            s.soundClip.PlayDelayed(delayTime);
        }
    }

    public void Play(SoundName[] soundNames, bool isLoop = false)
    {
        foreach (SoundName sn in soundNames)
        {
            SoundClass s = Sounds.Find(X => X.id == sn);
            s.soundClip.Play();
            // Unlike the other overloads, this assigns loop directly, so false clears an earlier
            // loop setting.
            s.soundClip.loop = isLoop;
        }
    }

    public void Play(SoundName[] soundNames)
    {
        foreach (SoundName sn in soundNames)
        {
            SoundClass s = Sounds.Find(X => X.id == sn);
            s.soundClip.Play();
        }
    }

	public void PlayInUpdate(SoundName n)
	{
		SoundClass s = Sounds.Find(x => x.id == n);
		// Starts the clip only when it is not already playing, so calling this every frame does
		// not restart it.
		if(!s.soundClip.isPlaying)
		{
			s.soundClip.Play();
		}
	}

	public void Stop(SoundName n)
	{
		SoundClass s = Sounds.Find(x => x.id == n);
		s.soundClip.Stop();
	}

	public void Stop(SoundName[] n)
	{
		foreach(SoundName item in n)
		{
			Sounds.Find(x => x.id == item).soundClip.Stop();	
		}
	}

	//Stop Except n
	public void StopExcept(SoundName n)
	{
		// FindAll already leaves out n, so every source with any other id is stopped, including
		// duplicates.
		List<SoundClass> allExceptN = Sounds.FindAll(x => x.id != n);
		
		foreach(SoundClass s in allExceptN)
		{
			if(s.id == n)
			{
				continue;
			}
			
			s.soundClip.Stop();
		}

	}

	//stopExcept param1 that means stopExcept Array of sounds
	public void StopExcept(SoundName[] soundNames)
	{
		// An id with no entry adds null here. Sources are compared as entries, so only the first
		// entry per listed id keeps playing.
		List<SoundClass> sounds = new List<SoundClass>();
		foreach(SoundName sn in soundNames)
		{
			SoundClass s = Sounds.Find(x => x.id == sn);
			sounds.Add(s);
		}

		foreach(SoundClass s in Sounds)
		{
			if(!sounds.Contains(s))
			{
				s.soundClip.Stop();
			}
		}
	}

	public void StopAll()
	{
		foreach(SoundClass s in Sounds)
		{
			s.soundClip.Stop();
		}
	}

	/// <summary>
	/// Returns the AudioSource itself, so callers can query or change it directly.
	/// </summary>
	public AudioSource GetSound(SoundName n)
	{
		SoundClass s = Sounds.Find(x => x.id == n);
		return s.soundClip;
	}
}
