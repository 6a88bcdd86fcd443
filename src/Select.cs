/// <summary>
/// Set on SoundPlayer.Select; its three names repeat SoundName's last three members.
/// </summary>
public enum Select
{
	mainmenu,
	selection,
	gameplay
}
