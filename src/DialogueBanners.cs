/*
 * Downloads a banner image whose URL is stored in PlayerPrefs under a Dialog plus itemNumber key,
 * displays it on myBanner, and opens the matching store URL when clicked. When that slot's store
 * URL equals AdsIds.appId, the image and store URL of slot 7 are used instead. Nothing is
 * downloaded when RemoveAds is 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DialogueBanners : MonoBehaviour {

	public int itemNumber;
	bool same;
	public Image myBanner;
	WWW www;
	
	void Awake () {
		
	}
	void Start () {
		if (PlayerPrefs.GetInt ("RemoveAds") != 1) {
			ChangeIcon();
		}
	}
	
	void Update () {
		
	}
	
	void ChangeIcon () {

		if (PlayerPrefs.GetInt ("RemoveAds") != 1) {
			same = false;
			if(PlayerPrefs.GetString("Dialog"+itemNumber+"BannerStoreUrl") == AdsIds.appId ){
				same = true;
			}
			if(same == false){
				StartCoroutine(downloadImg(PlayerPrefs.GetString("Dialog"+itemNumber+"BannerImageUrl")));
			}else{
				StartCoroutine(downloadImg(PlayerPrefs.GetString("Dialog7BannerImageUrl")));
			}
		}
	}
	
	public void ImageClicked () {
		if(!same){
			Application.OpenURL (PlayerPrefs.GetString("Dialog"+itemNumber+"BannerStoreUrl"));
		}else{
			Application.OpenURL (PlayerPrefs.GetString("Dialog7BannerStoreUrl"));
		}
	}
	IEnumerator downloadImg (string url) {
		if (PlayerPrefs.GetInt ("RemoveAds") != 1) {
			Texture2D texture = new Texture2D(1,1);
			WWW www = new WWW(url);
			yield return www;
			www.LoadImageIntoTexture (texture);
		
			// The sprite covers the whole downloaded texture, with its pivot centred.
			Sprite image = Sprite.Create(texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f,0.5f));
			myBanner.overrideSprite = image;
			
		}
	}
}
