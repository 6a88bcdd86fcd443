public class AdsIds
{
	/// <summary>
	/// This app's own store link, a placeholder.
	/// </summary>
	public static string appId = "market://details?id=com.example.eyedoctor";
}
