/*
 * Deactivates its object endTime seconds after each enable, adding Time.deltaTime each frame and
 * resetting the timer on every enable.
 */
using UnityEngine;

public class deactivationAfterTime : MonoBehaviour {
	public float endTime;
	private float time;
	private bool isStart;
	void Start () {

	}
	
	void Update () {
		if (isStart) {
			time += Time.deltaTime;
			if(time >= endTime){
				this.gameObject.SetActive(false);
				time = 0;
				isStart = false;
			}
		}
	}

	void OnEnable() {
		isStart = true;
		time = 0;
	}
}
