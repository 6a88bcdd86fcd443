using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class AdMiniGameTests
{
	[Fact]
	public void AdDialogLocksTheButtonsThenShrinksAwayAndBringsTheBannerBack()
	{
		Scene.New();
		AdMob.bannerShown = true;
		var play = Scene.Make("Play");
		play.AddComponent<BoxCollider2D>();
		play.AddComponent<ButtonClicked>();
		var more = Scene.Add<ClickedDetactorAds>("More", 2, 0).gameObject;
		var handler = Scene.Add<AdDialogHandler>("Handler");
		handler.Buttons = new[] { play, more };
		handler.adDialog = Scene.Make("Dialog", active: false);
		var panel = Scene.Make("Panel");
		panel.transform.parent = handler.adDialog.transform;
		handler.mainBanner = Scene.Make("Banner");
		Scene.Start();

		handler.ShowAdDialogHelper();
		Assert.False(play.GetComponent<BoxCollider2D>().enabled || play.GetComponent<ButtonClicked>().enabled);
		Assert.False(more.GetComponent<BoxCollider2D>().enabled || more.GetComponent<ClickedDetactorAds>().enabled);
		// The test expects no button sound from a tap on the locked Play button.
		Scene.Tap(0);
		Assert.False(Scene.Playing(SoundName.btnpress));
		// Run rounds to whole 0.02 s frames: at 0.9 s (45 frames) the dialog is still hidden. Ten
		// frames later, at 1.1 s, it shows, with the ad banner hidden and mainBanner active.
		Host.Run(0.9f);
		Assert.False(handler.adDialog.activeSelf);
		Host.Run(0.2f);
		Assert.True(handler.adDialog.activeSelf);
		Assert.False(AdMob.bannerShown);
		Assert.True(handler.mainBanner.activeSelf);

		handler.HideAdDialogHelper();
		Assert.True(play.GetComponent<BoxCollider2D>().enabled && play.GetComponent<ButtonClicked>().enabled && more.GetComponent<ClickedDetactorAds>().enabled);
		// After hiding, the dialog stays for 20 frames (0.4 s). By 26 frames (0.52 s) the panel's
		// x scale is 0 to two decimals, the dialog is off and the ad banner is back.
		Host.Run(0.4f);
		Assert.True(handler.adDialog.activeSelf);
		Host.Run(0.12f);
		Assert.Equal(0, panel.transform.localScale.x, 2);
		Assert.False(handler.adDialog.activeSelf);
		Assert.True(AdMob.bannerShown);

		// With the promotion banner allowed and RemoveAds set, mainBanner is expected to stay off
		// both while the dialog shows and after it hides.
		PlayerPrefs.SetString("CanShowPromotionBanner", "YES");
		PlayerPrefs.SetInt("RemoveAds", 1);
		handler.ShowAdDialogHelper();
		Host.Run(1.1f);
		Assert.False(handler.mainBanner.activeSelf);
		handler.HideAdDialogHelper();
		Host.Run(0.6f);
		Assert.False(handler.mainBanner.activeSelf);
	}

	[Fact]
	public void PromotionBannerReplacesTheAdBannerAndMoreGamesShowsInSceneOne()
	{
		Scene.New();
		CheckLink link = null;
		// Builds one CheckLink per load, whose promotion banner starts active in every scene but
		// 1.
		Host.SceneBuilder = index =>
		{
			link = new GameObject("Link").AddComponent<CheckLink>();
			link.moreGames = new GameObject("MoreGames");
			link.moreGames.SetActive(false);
			link.promotionBanner = new GameObject("Promotion");
			link.promotionBanner.SetActive(index != 1);
		};
		PlayerPrefs.SetString("CanShowPromotionBanner", "YES");
		PlayerPrefs.SetString("CanshowPromotionIcons", "YES");
		AdMob.bannerShown = true;
		SceneManager.LoadScene(1);
		// In scene 1 the ad banner goes and MoreGames appears between 0.9 and 1.1 s after the
		// load; the promotion banner is off then and back by 2.1 s.
		Host.Run(0.9f);
		Assert.True(AdMob.bannerShown);
		Assert.False(link.moreGames.activeSelf);
		Host.Run(0.2f);
		Assert.False(AdMob.bannerShown);
		Assert.True(link.moreGames.activeSelf);
		Assert.False(link.promotionBanner.activeSelf);
		Host.Run(1);
		Assert.True(link.promotionBanner.activeSelf);

		PlayerPrefs.SetString("CanShowPromotionBanner", "NO");
		SceneManager.LoadScene(2);
		Host.Run(1.2f);
		Assert.True(AdMob.bannerShown);
		Assert.False(link.promotionBanner.activeSelf);
		Assert.False(link.moreGames.activeSelf);

		// With RemoveAds, the ad banner stays off, and the promotion banner, active from the
		// builder, is still active at 2.2 s.
		PlayerPrefs.SetInt("RemoveAds", 1);
		AdMob.bannerShown = false;
		SceneManager.LoadScene(2);
		Host.Run(2.2f);
		Assert.False(AdMob.bannerShown);
		Assert.True(link.promotionBanner.activeSelf);
	}

	static string Png(int width, int height)
	{
		var path = Path.Combine(Path.GetTempPath(), $"banner{width}x{height}.png");
		var header = new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, (byte)(width >> 8), (byte)width, 0, 0, (byte)(height >> 8), (byte)height, 8, 6, 0, 0, 0 };
		File.WriteAllBytes(path, header);
		return "file://" + path;
	}

	/// <summary>
	/// Makes a banner slot with an Image and runs Start, then one more frame so a coroutine waiting
	/// on its download can resume. It then clicks the slot and returns the image.
	/// </summary>
	static Image Banner(int itemNumber)
	{
		var banner = Scene.Add<DialogueBanners>("Banner" + itemNumber);
		banner.itemNumber = itemNumber;
		banner.myBanner = banner.gameObject.AddComponent<Image>();
		Scene.Start();
		Host.Frame();
		banner.ImageClicked();
		return banner.myBanner;
	}

	[Fact]
	public void DialogBannerShowsItsDownloadedImageOrSlotSevensForThisApp()
	{
		Scene.New();
		PlayerPrefs.SetString("Dialog2BannerImageUrl", Png(300, 120));
		PlayerPrefs.SetString("Dialog2BannerStoreUrl", "market://details?id=com.example.other");
		PlayerPrefs.SetString("Dialog3BannerImageUrl", Png(300, 120));
		// Slot 3 points at this app's own store link, so the test expects slot 7's 64-wide image
		// and link in its place.
		PlayerPrefs.SetString("Dialog3BannerStoreUrl", AdsIds.appId);
		PlayerPrefs.SetString("Dialog7BannerImageUrl", Png(64, 32));
		PlayerPrefs.SetString("Dialog7BannerStoreUrl", "market://details?id=com.example.seven");
		var image = Banner(2);
		Assert.Equal(300, image.overrideSprite.texture.width);
		Assert.Equal(120, image.overrideSprite.texture.height);
		Assert.Equal("market://details?id=com.example.other", Host.OpenedUrl);

		image = Banner(3);
		Assert.Equal(64, image.overrideSprite.texture.width);
		Assert.Equal("market://details?id=com.example.seven", Host.OpenedUrl);

		PlayerPrefs.SetInt("RemoveAds", 1);
		// With RemoveAds set, no sprite is expected on the image.
		Assert.Null(Banner(2).overrideSprite);
	}

	[Fact]
	public void FirstAdsObjectIsKeptAcrossScenesAndTopGamesHidesPastSceneOne()
	{
		Scene.New();
		// Reset here because the static flag outlives each test.
		WatchVideo.ForMainMenuAdsData = true;
		var made = new List<DontDestroyObjectOnLoad>();
		Host.SceneBuilder = index =>
		{
			var ads = new GameObject("Ads");
			// Built inactive so both fields are set before Awake and OnEnable run on activation.
			ads.SetActive(false);
			var keep = ads.AddComponent<DontDestroyObjectOnLoad>();
			keep.TopGames = new GameObject("TopGames") { transform = { parent = ads.transform } };
			keep.BannerBase = new GameObject("BannerBase") { transform = { parent = ads.transform } };
			ads.AddComponent<ActiveThisInScene>().TopGames = keep.TopGames;
			ads.SetActive(true);
			made.Add(keep);
		};
		SceneManager.LoadScene(0);
		// The load happens at the end of the first frame, and the second frame runs Start on the
		// new objects.
		Host.Frame();
		Host.Frame();
		Assert.False(WatchVideo.ForMainMenuAdsData);
		DontDestroyObjectOnLoad.DestroyBannerBase();
		DontDestroyObjectOnLoad.DestroyTopGames();
		Assert.False(made[0].BannerBase.activeSelf || made[0].TopGames.activeSelf);
		made[0].TopGames.SetActive(true);

		SceneManager.LoadScene(1);
		Host.Run(0.1f);
		// The first Ads object survives the load into scene 1, while the one built for scene 1 is
		// destroyed.
		Assert.True(made[0] && made[0].TopGames.activeSelf);
		Assert.False(made[1]);
		made[0].BannerBase.SetActive(true);
		DontDestroyObjectOnLoad.DestroyBannerBase();
		Assert.False(made[0].BannerBase.activeSelf);
		SceneManager.LoadScene(2);
		Host.Run(0.1f);
		// Past scene 1, TopGames is hidden after the load, and hidden again within one frame when
		// switched back on.
		Assert.False(made[0].TopGames.activeSelf);
		made[0].TopGames.SetActive(true);
		Host.Frame();
		Assert.False(made[0].TopGames.activeSelf);
	}

	/// <summary>
	/// Fills the private serialized parts through Host.Set, as a scene load would. score300 starts
	/// hidden and the target is 700.
	/// </summary>
	static MiniGame BuildMiniGame()
	{
		new GameObject("RewardedVideoCaller").AddComponent<WatchVideo>();
		var game = new GameObject("MiniGameController").AddComponent<MiniGame>();
		foreach (var part in new[] { "miniGame", "gamePlayDialog", "gameReplayDialog", "score300", "playGame", "miniGameTapOddOne" })
			Host.Set(game, part, new GameObject(part));
		game.score300.SetActive(false);
		game.setTargetScore = true;
		game.targetScore = 700;
		return game;
	}

	[Fact]
	public void MiniGameOpensFirstPlayOrReplayAndReloadsAfterTheRewardedVideo()
	{
		Scene.New();
		Host.Scenes = new[] { "Menu", "Main", "Play", "Selection", "Corena", "Balloons" };
		MiniGame game = null;
		int built = -1;
		// Records which scene index was built and the fresh MiniGame from that build.
		Host.SceneBuilder = index => (built, game) = (index, BuildMiniGame());
		DProjectManager.loadSceneNumber = "Balloons";
		DProjectManager.isReplay = false;
		// These stale scores and flags are expected to be reset by the first load.
		CCAppController.Cscore = CCAppController.Fscore = 5;
		CCAppController.gameOver = CCAppController.Ctimeover = true;
		SceneManager.LoadScene("Balloons");
		Host.Run(0.1f);
		Assert.Equal(0, CCAppController.Cscore + CCAppController.Fscore);
		Assert.False(CCAppController.gameOver || CCAppController.Ctimeover);
		Assert.Same(game, DProjectManager.miniGame);
		Assert.Equal(700, DProjectManager.requiredScore);
		Assert.True(game.score300.activeSelf);
		Assert.False(game.playGame.activeSelf);
		game.StartMiniGame();
		Assert.True(game.miniGame.activeSelf);
		Assert.False(game.gamePlayDialog.activeSelf || game.gameReplayDialog.activeSelf);

		DProjectManager.isReplay = true;
		var played = game;
		game.WatchVideoCaller();
		Assert.Equal("MiniGameController", PlayerPrefs.GetString("ObjectToFind"));
		Host.Run(0.1f);
		Assert.False(played);
		Assert.Equal(5, built);
		Assert.False(DProjectManager.isReplay);
		Assert.True(game.gameReplayDialog.activeSelf);
		Assert.False(game.miniGame.activeSelf || game.miniGameTapOddOne.activeSelf || game.gamePlayDialog.activeSelf);

		DProjectManager.loadSceneNumber = "Corena";
		// A load of Corena is expected to drop replayTextCount from 3 to -1 and leave score300
		// hidden.
		MiniGame.replayTextCount = 3;
		SceneManager.LoadScene("Corena");
		Host.Run(0.1f);
		Assert.Equal(-1, MiniGame.replayTextCount);
		Assert.False(game.score300.activeSelf);
		game.miniGameTapOddOne.SetActive(false);
		game.StartMiniGame();
		Assert.True(game.miniGameTapOddOne.activeSelf);
		// Selection is index 3 in Host.Scenes, and it is built at the end of the next frame.
		game.SceneSelection();
		Host.Frame();
		Assert.Equal(3, built);
	}
}
