using UnityEngine;

public class SoundPlayer : MonoBehaviour {

	public Select Select;
	// Use this for initialization
	void Start () {
		// Silences every clip from the previous scene before this scene's track starts.
		ProjectManager.MFX.StopAll();
		// Any Select value other than mainmenu or selection gets the gameplay track.
		if(Select.ToString() == "mainmenu")
		{
			ProjectManager.PlaySound(SoundName.mainmenu, false, 0);
		}
		else if(Select.ToString() == "selection")
		{
			ProjectManager.PlaySound(SoundName.selection, false, 0);
		}
		else
		{
			ProjectManager.PlaySound(SoundName.gameplay, false, 0);
		}

	}

	// Update is called once per frame
	void Update () {

	}
}
