/*
 * Shows a sound-on or sound-off icon based on WatchVideo.soundval, and ClickSound flips that value
 * and the global AudioListener volume. In the scene with build index 1, it also plays the logo
 * sound every five seconds, starting after one second.
 */
using UnityEngine;

public class SoundMainMenu : MonoBehaviour {

	public Sprite[] SoundOnOff;
    void Start()
    {
		
		// Start only picks the icon and leaves AudioListener.volume as it is. A value of 1 selects
		// SoundOnOff[0], and any other value selects SoundOnOff[1].
		if (WatchVideo.soundval == 1)
			GetComponent<SpriteRenderer> ().sprite = SoundOnOff [0];
		else
            GetComponent<SpriteRenderer>().sprite = SoundOnOff[1];

        if (Application.loadedLevel == 1)
            InvokeRepeating("Logo",1,5);
    }
	void Logo()
    {
        ProjectManager.PlaySound(SoundName.logo);
    }
    void ClickSound()
	{		
		// A value of 0 becomes 1 (on), and any other value is treated as on and becomes 0.
		if(WatchVideo.soundval == 0)
        {
            WatchVideo.soundval = 1;
            SoundOn();
        }
        else
			{
            WatchVideo.soundval = 0;
            SoundOff();

        }
    }
	void SoundOn()
	{
		GetComponent<SpriteRenderer> ().sprite = SoundOnOff [0];
		AudioListener.volume = 1f;
    }
	void SoundOff()
	{
		GetComponent<SpriteRenderer> ().sprite = SoundOnOff [1];
		AudioListener.volume = 0f;
    }

}
