/*
 * Adds a BoxCollider2D on enable if none exists, then sends SendMessageToTraget to TragetObject
 * whenever Utility reports a touch beginning that hits that collider.
 */
using UnityEngine;

public class ClickedDetactorAds : MonoBehaviour {
	public GameObject TragetObject;
	public string SendMessageToTraget;
	
	void OnEnable ()
	{
		if (!this.gameObject.GetComponent<BoxCollider2D> ()) {
			this.gameObject.AddComponent<BoxCollider2D>();
		}
	}
	
	void Update () {
		if (Utility.getTouched_Phase2D (0)==TouchPhase.Began) {
			if(Utility.isClicked_2D(GetComponent<BoxCollider2D>())){
				if(TragetObject!=null){
					TragetObject.SendMessage(SendMessageToTraget);
				}
			}
		}
	}
}
