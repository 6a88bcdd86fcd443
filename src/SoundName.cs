/// <summary>
/// Names each sound; Program gives every member its own AudioSource in SoundManager.
/// </summary>
public enum SoundName
{
	btnpress,
	dragdrop,
	wrong,
	logo,
	mainmenu,
	selection,
	gameplay
}
