/*
 * Each frame, hides TopGames whenever the loaded scene's build index exceeds 1.
 */
using UnityEngine;

public class ActiveThisInScene : MonoBehaviour {
	public GameObject TopGames;
	void Start () {
		
	}
	
	void Update () {
		if (Application.loadedLevel > 1) {
			TopGames.SetActive (false);		
		}
	}
}
