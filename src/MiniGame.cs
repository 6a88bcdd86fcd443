/*
 * Drives a mini-game scene's start and replay flow. Start resets the CCAppController score and
 * state flags and registers itself with DProjectManager. It then either opens the replay dialog
 * when DProjectManager.isReplay is set, clearing that flag, or adjusts the start panels by scene.
 * A loadSceneNumber of Corena chooses miniGameTapOddOne over miniGame. The replay screen can
 * request a rewarded video through the active RewardedVideoCaller object, storing this object's
 * name under ObjectToFind, and VideoWatched reloads the scene named by loadSceneNumber.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MiniGame : MonoBehaviour {
public static int replayTextCount = -1;
	public GameObject miniGame,gamePlayDialog,gameReplayDialog;
	public bool setTargetScore;
	public int targetScore = 500;

	void Start () {
	
		CCAppController.Cscore = 0;
		CCAppController.Ctimeover = false;
		CCAppController.Cbombing = false;
		CCAppController.gameOver = false;
		CCAppController.Ftimeover = false;
		CCAppController.Fscore = 0;

		DProjectManager.miniGame = this;

		if (DProjectManager.isReplay) {
			DProjectManager.isReplay=false;
			
			Replay();
			
		} else {

			if(DProjectManager.loadSceneNumber != "Corena"){

				score300.SetActive(true);
				playGame.SetActive(false);
				
			}else{
				replayTextCount = -1;
			}
			
		}
		// This runs after both branches, so the required score is set on replay as well as on a
		// first start.
		if (setTargetScore) {
			DProjectManager.requiredScore = targetScore;
		}

	}

	public GameObject replayText,replayTextTimes,score300,playGame,miniGameTapOddOne;

	void Update () {
	}
	
	public void StartMiniGame () { 	

		if (DProjectManager.loadSceneNumber != "Corena") {
			miniGame.SetActive(true);
		} else {

			miniGameTapOddOne.SetActive(true);
		}


		gamePlayDialog.SetActive(false);
		gameReplayDialog.SetActive(false);
		
	}
	
	public void Replay () {

		miniGame.SetActive(false);

		miniGameTapOddOne.SetActive(false);
		gamePlayDialog.SetActive(false);
		gameReplayDialog.SetActive(true);

		CheckVid ();

	}
	
	private void CheckVid (){
	}
	
	public void WatchVideoCaller(){

				
				// GameObject.Find returns only active objects, and null when there is none.
				if(GameObject.Find("RewardedVideoCaller") != null && GameObject.Find("RewardedVideoCaller").activeInHierarchy){
					
					PlayerPrefs.SetString ("ObjectToFind", gameObject.name);
					GameObject.Find("RewardedVideoCaller").GetComponent<WatchVideo>().SendMessage("ShowRewardedAd");
					
				}
		
	}
	
	public void VideoWatched(){

		SceneManager.LoadScene (DProjectManager.loadSceneNumber);
	}
	
	public void SceneSelection () {

		SceneManager.LoadScene (3);
	}
	
}
