/*
 * Plays its chosen sound once on Start and offers play and StopSound for later use. StopSound
 * calls MFX directly, so unlike the other calls it needs a registered SoundManager.
 */
using UnityEngine;

public class SoundPlay : MonoBehaviour {

    public SoundName Sound;
    void Start()
    {
        ProjectManager.PlaySound(Sound,false,0f);
    }

    void play()
    {
        ProjectManager.PlaySound(Sound, false, 0f);
    }
    void StopSound()
    {
        ProjectManager.MFX.Stop(Sound);
    }
}
