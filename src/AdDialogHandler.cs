/*
 * Shows and hides an ad dialog while switching input off and on for a set of button objects, and
 * swaps between an in-scene promotion banner and an AdMob banner. ShowAdDialogHelper disables the
 * buttons' colliders and click components, waits one second, then opens the dialog and hides the
 * banner. HideAdDialogHelper re-enables input, shrinks the dialog's first child over half a
 * second, then deactivates the dialog and restores the banner. The PlayerPrefs key
 * CanShowPromotionBanner set to YES selects the promotion banner over AdMob in both directions.
 */
using UnityEngine;
using System.Collections;

public class AdDialogHandler : MonoBehaviour {

	public GameObject[] Buttons;
	public GameObject mainBanner;
	public GameObject adDialog;

	/// <summary>
	/// Only the components actually present on each button are touched, and every Buttons entry
	/// must be non-null.
	/// </summary>
	public void DisableAllButtons()
	{
		Debug.LogError ("make Sound And play button disbale");
		for (int i = 0; i < Buttons.Length; i++) {

			if(Buttons[i].GetComponent<BoxCollider2D>())
			{
				Buttons[i].GetComponent<BoxCollider2D>().enabled = false;
			}

			if(Buttons[i].GetComponent<ClickedDetactorAds>())
			{
				Buttons[i].GetComponent<ClickedDetactorAds>().enabled = false;
			}
			
			if(Buttons[i].GetComponent<ButtonClicked>())
			{
				Buttons[i].GetComponent<ButtonClicked>().enabled = false;
			}
		}
	}

	public void EnableAllButons()
	{
		Debug.LogError ("make Sound And play button enable");
		for (int i = 0; i < Buttons.Length; i++) {
			
			if(Buttons[i].GetComponent<BoxCollider2D>())
			{
				Buttons[i].GetComponent<BoxCollider2D>().enabled = true;
			}
			
			if(Buttons[i].GetComponent<ClickedDetactorAds>())
			{
				Buttons[i].GetComponent<ClickedDetactorAds>().enabled = true;
			}
			
			if(Buttons[i].GetComponent<ButtonClicked>())
			{
				Buttons[i].GetComponent<ButtonClicked>().enabled = true;
			}
		}
	}
	




	private void DestroyBanner()
	{
		if(PlayerPrefs.GetString("CanShowPromotionBanner")=="YES"){
			Debug.Log("cross");
			mainBanner.SetActive(false);
		}else{
			
			AdMob.HideBanner();
		}
	}

	private void ShowBanner()
	{
		// A RemoveAds value of 1 stops either banner from being shown, while hiding in
		// DestroyBanner runs regardless.
		if (PlayerPrefs.GetInt ("RemoveAds") != 1) {
			if(PlayerPrefs.GetString("CanShowPromotionBanner")=="YES"){
				mainBanner.SetActive(true);
			}else{
				AdMob.RequestBanner();
			}
		}
		
	}


	public IEnumerator ShowAdDialog()
	{
		DisableAllButtons ();
		yield return new WaitForSeconds(1f);
		adDialog.SetActive (true);
		DestroyBanner ();
	}

	public void ShowAdDialogHelper()
	{
		
		StartCoroutine (ShowAdDialog ());
	}

	public IEnumerator HideAdDialog()
	{
		EnableAllButons ();
		iTween.ScaleTo(adDialog.transform.GetChild(0).gameObject,iTween.Hash("x",0,"y",0,"z",1,"time",0.5,"easetype", iTween.EaseType.linear,"delay",0,"looptype",iTween.LoopType.none));
		// This wait matches the 0.5 second tween, so the dialog is deactivated only after the
		// shrink finishes.
		yield return new WaitForSeconds(0.5f);
		adDialog.SetActive (false);
		ShowBanner ();
	}
	
	public void HideAdDialogHelper()
	{
		
		StartCoroutine (HideAdDialog ());
	}
}
