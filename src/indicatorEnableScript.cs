/*
 * One second after each enable, turns on the SpriteRenderer, then the Animator if b_animator is
 * set, or else iTweenMoveHelper if b_itween is set.
 */
using UnityEngine;

public class indicatorEnableScript : MonoBehaviour {

	public bool b_animator,b_itween;
	void OnEnable()
	{
		Invoke ("ActiveOther",1f);

	}

	void ActiveOther()
	{
		
		this.gameObject.GetComponent<SpriteRenderer>().enabled = true;
		if(b_animator)
		{
			this.gameObject.GetComponent<Animator>().enabled=true;
		}
		else if(b_itween)
		{
			this.gameObject.GetComponent<iTweenMoveHelper>().enabled=true;
		}
	}

}
