/*
 * Keeps this object across scene loads only when WatchVideo.ForMainMenuAdsData is set, clearing
 * the flag, and destroys it otherwise. It stores TopGames and BannerBase statically so the static
 * methods can deactivate them.
 */
using UnityEngine;

public class DontDestroyObjectOnLoad : MonoBehaviour {
	public GameObject TopGames,BannerBase;

	static GameObject topgames,bannerbase;
	void Awake () 
	{
		if(WatchVideo.ForMainMenuAdsData)
		{
			WatchVideo.ForMainMenuAdsData = false;
			
		}else{
			Destroy(this.gameObject);
			return;
		}


		if(BannerBase){
			bannerbase=BannerBase;
		}

		if (TopGames) {
			topgames=TopGames;
		}
		DontDestroyOnLoad (this.gameObject);
	}


	public static void DestroyBannerBase()
	{
		bannerbase.SetActive (false);
	}

	public static void DestroyTopGames()
	{
		topgames.SetActive (false);
	}
}
