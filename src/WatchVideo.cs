using UnityEngine;

/// <summary>
/// Sits on the object "RewardedVideoCaller" and holds the settings shared across scenes.
/// </summary>
public class WatchVideo : MonoBehaviour
{
	/// <summary>
	/// 1 means sound on.
	/// </summary>
	public static int soundval = 1;
	/// <summary>
	/// True until the first ads object has been kept across scene loads.
	/// </summary>
	public static bool ForMainMenuAdsData = true;

	/// <summary>
	/// On the reward, VideoWatched goes to the object named by "ObjectToFind".
	/// </summary>
	public void ShowRewardedAd()
	{
		AdMob.ShowRewardedVideo(() => GameObject.Find(PlayerPrefs.GetString("ObjectToFind")).SendMessage("VideoWatched"));
	}
}
