/*
 * One second after start, unless RemoveAds is 1, picks either the in-scene promotion banner (shown
 * a further second later, with AdMob hidden) or an AdMob banner, and shows moreGames on scene
 * index 1 when CanshowPromotionIcons is YES.
 */
using UnityEngine;

public class CheckLink : MonoBehaviour {

	public GameObject moreGames,promotionBanner;
	
	void Start () {
		
		if (PlayerPrefs.GetInt ("RemoveAds") != 1) {
			Invoke("CheckNow",1f);
		}
	}
	
	private void CheckNow(){

		if (PlayerPrefs.GetInt ("RemoveAds") != 1) {
			if(PlayerPrefs.GetString("CanShowPromotionBanner")=="YES"){
				
				AdMob.HideBanner();
				
				Invoke("ShowPromotionBanner",1f);
				
			}else{
				
				AdMob.RequestBanner();
				promotionBanner.SetActive(false);
			}
			
			if(PlayerPrefs.GetString("CanshowPromotionIcons")=="YES"&&Application.loadedLevel==1){
				
				moreGames.SetActive(true);
			}
		}
	}
	
	private void ShowPromotionBanner(){
		promotionBanner.SetActive(true);
	}
	void Update () {
		
	}
}
