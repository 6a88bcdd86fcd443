/// <summary>
/// Mini game state shared across scene loads.
/// </summary>
public class DProjectManager
{
	public static MiniGame miniGame;
	public static bool isReplay;
	/// <summary>
	/// The scene name of the mini game being played.
	/// </summary>
	public static string loadSceneNumber;
	public static int requiredScore;
}
